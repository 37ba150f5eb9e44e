namespace ASAP2Generator
{
    partial class ProjectSettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionEdit = new DevExpress.XtraEditors.TextEdit();
            this.moduleNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.moduleNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.moduleDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.moduleDescriptionEdit = new DevExpress.XtraEditors.TextEdit();
            this.byteOrderLabel = new DevExpress.XtraEditors.LabelControl();
            this.byteOrderEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.globalOffsetLabel = new DevExpress.XtraEditors.LabelControl();
            this.globalOffsetEdit = new DevExpress.XtraEditors.TextEdit();
            this.defaultDataTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.defaultDataTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.defaultFormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.defaultFormatEdit = new DevExpress.XtraEditors.TextEdit();
            this.defaultFloatLabel = new DevExpress.XtraEditors.LabelControl();
            this.defaultFloatEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.defaultIndexModeLabel = new DevExpress.XtraEditors.LabelControl();
            this.defaultIndexModeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.nameTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.defaultConversionLabel = new DevExpress.XtraEditors.LabelControl();
            this.defaultConversionEdit = new DevExpress.XtraEditors.TextEdit();
            this.protocolLabel = new DevExpress.XtraEditors.LabelControl();
            this.protocolEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.croLabel = new DevExpress.XtraEditors.LabelControl();
            this.croEdit = new DevExpress.XtraEditors.TextEdit();
            this.dtoLabel = new DevExpress.XtraEditors.LabelControl();
            this.dtoEdit = new DevExpress.XtraEditors.TextEdit();
            this.stationAddressLabel = new DevExpress.XtraEditors.LabelControl();
            this.stationAddressEdit = new DevExpress.XtraEditors.TextEdit();
            this.calSecurityLabel = new DevExpress.XtraEditors.LabelControl();
            this.calSecurityEdit = new DevExpress.XtraEditors.TextEdit();
            this.daqSecurityLabel = new DevExpress.XtraEditors.LabelControl();
            this.daqSecurityEdit = new DevExpress.XtraEditors.TextEdit();
            this.pgmSecurityLabel = new DevExpress.XtraEditors.LabelControl();
            this.pgmSecurityEdit = new DevExpress.XtraEditors.TextEdit();
            this.daqTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.daqTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.a2mlLabel = new DevExpress.XtraEditors.LabelControl();
            this.a2mlEdit = new DevExpress.XtraEditors.MemoEdit();
            this.eventsLabel = new DevExpress.XtraEditors.LabelControl();
            this.eventsGrid = new DevExpress.XtraGrid.GridControl();
            this.eventsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.eventNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.shortNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.eventNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.periodColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sampleRateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.removeEventButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Project name:";
            // 
            // nameEdit
            // 
            this.nameEdit.Location = new System.Drawing.Point(142, 12);
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(12, 41);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Text = "Project description:";
            // 
            // descriptionEdit
            // 
            this.descriptionEdit.Location = new System.Drawing.Point(142, 38);
            this.descriptionEdit.Name = "descriptionEdit";
            this.descriptionEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // moduleNameLabel
            // 
            this.moduleNameLabel.Location = new System.Drawing.Point(12, 67);
            this.moduleNameLabel.Name = "moduleNameLabel";
            this.moduleNameLabel.Text = "Module name:";
            // 
            // moduleNameEdit
            // 
            this.moduleNameEdit.Location = new System.Drawing.Point(142, 64);
            this.moduleNameEdit.Name = "moduleNameEdit";
            this.moduleNameEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // moduleDescriptionLabel
            // 
            this.moduleDescriptionLabel.Location = new System.Drawing.Point(12, 93);
            this.moduleDescriptionLabel.Name = "moduleDescriptionLabel";
            this.moduleDescriptionLabel.Text = "Module description:";
            // 
            // moduleDescriptionEdit
            // 
            this.moduleDescriptionEdit.Location = new System.Drawing.Point(142, 90);
            this.moduleDescriptionEdit.Name = "moduleDescriptionEdit";
            this.moduleDescriptionEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // byteOrderLabel
            // 
            this.byteOrderLabel.Location = new System.Drawing.Point(12, 119);
            this.byteOrderLabel.Name = "byteOrderLabel";
            this.byteOrderLabel.Text = "Byte order:";
            // 
            // byteOrderEdit
            // 
            this.byteOrderEdit.Location = new System.Drawing.Point(142, 116);
            this.byteOrderEdit.Name = "byteOrderEdit";
            this.byteOrderEdit.Size = new System.Drawing.Size(200, 20);
            this.byteOrderEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // globalOffsetLabel
            // 
            this.globalOffsetLabel.Location = new System.Drawing.Point(12, 145);
            this.globalOffsetLabel.Name = "globalOffsetLabel";
            this.globalOffsetLabel.Text = "Global offset address:";
            // 
            // globalOffsetEdit
            // 
            this.globalOffsetEdit.Location = new System.Drawing.Point(142, 142);
            this.globalOffsetEdit.Name = "globalOffsetEdit";
            this.globalOffsetEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // defaultDataTypeLabel
            // 
            this.defaultDataTypeLabel.Location = new System.Drawing.Point(12, 171);
            this.defaultDataTypeLabel.Name = "defaultDataTypeLabel";
            this.defaultDataTypeLabel.Text = "Default data type:";
            // 
            // defaultDataTypeEdit
            // 
            this.defaultDataTypeEdit.Location = new System.Drawing.Point(142, 168);
            this.defaultDataTypeEdit.Name = "defaultDataTypeEdit";
            this.defaultDataTypeEdit.Size = new System.Drawing.Size(200, 20);
            this.defaultDataTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // defaultFormatLabel
            // 
            this.defaultFormatLabel.Location = new System.Drawing.Point(12, 197);
            this.defaultFormatLabel.Name = "defaultFormatLabel";
            this.defaultFormatLabel.Text = "Default format:";
            // 
            // defaultFormatEdit
            // 
            this.defaultFormatEdit.Location = new System.Drawing.Point(142, 194);
            this.defaultFormatEdit.Name = "defaultFormatEdit";
            this.defaultFormatEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // defaultFloatLabel
            // 
            this.defaultFloatLabel.Location = new System.Drawing.Point(12, 223);
            this.defaultFloatLabel.Name = "defaultFloatLabel";
            this.defaultFloatLabel.Text = "Default float:";
            // 
            // defaultFloatEdit
            // 
            this.defaultFloatEdit.Location = new System.Drawing.Point(142, 220);
            this.defaultFloatEdit.Name = "defaultFloatEdit";
            this.defaultFloatEdit.Size = new System.Drawing.Size(200, 20);
            this.defaultFloatEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // defaultIndexModeLabel
            // 
            this.defaultIndexModeLabel.Location = new System.Drawing.Point(12, 249);
            this.defaultIndexModeLabel.Name = "defaultIndexModeLabel";
            this.defaultIndexModeLabel.Text = "Default index mode:";
            // 
            // defaultIndexModeEdit
            // 
            this.defaultIndexModeEdit.Location = new System.Drawing.Point(142, 246);
            this.defaultIndexModeEdit.Name = "defaultIndexModeEdit";
            this.defaultIndexModeEdit.Size = new System.Drawing.Size(200, 20);
            this.defaultIndexModeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // nameTypeLabel
            // 
            this.nameTypeLabel.Location = new System.Drawing.Point(12, 275);
            this.nameTypeLabel.Name = "nameTypeLabel";
            this.nameTypeLabel.Text = "Name type:";
            // 
            // nameTypeEdit
            // 
            this.nameTypeEdit.Location = new System.Drawing.Point(142, 272);
            this.nameTypeEdit.Name = "nameTypeEdit";
            this.nameTypeEdit.Size = new System.Drawing.Size(200, 20);
            this.nameTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // defaultConversionLabel
            // 
            this.defaultConversionLabel.Location = new System.Drawing.Point(12, 301);
            this.defaultConversionLabel.Name = "defaultConversionLabel";
            this.defaultConversionLabel.Text = "Default conversion:";
            // 
            // defaultConversionEdit
            // 
            this.defaultConversionEdit.Location = new System.Drawing.Point(142, 298);
            this.defaultConversionEdit.Name = "defaultConversionEdit";
            this.defaultConversionEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // protocolLabel
            // 
            this.protocolLabel.Location = new System.Drawing.Point(362, 15);
            this.protocolLabel.Name = "protocolLabel";
            this.protocolLabel.Text = "Protocol:";
            // 
            // protocolEdit
            // 
            this.protocolEdit.Location = new System.Drawing.Point(492, 12);
            this.protocolEdit.Name = "protocolEdit";
            this.protocolEdit.Size = new System.Drawing.Size(200, 20);
            this.protocolEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.protocolEdit.SelectedIndexChanged += new System.EventHandler(this.protocolEdit_SelectedIndexChanged);
            // 
            // croLabel
            // 
            this.croLabel.Location = new System.Drawing.Point(362, 41);
            this.croLabel.Name = "croLabel";
            this.croLabel.Text = "CRO:";
            // 
            // croEdit
            // 
            this.croEdit.Location = new System.Drawing.Point(492, 38);
            this.croEdit.Name = "croEdit";
            this.croEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // dtoLabel
            // 
            this.dtoLabel.Location = new System.Drawing.Point(362, 67);
            this.dtoLabel.Name = "dtoLabel";
            this.dtoLabel.Text = "DTO:";
            // 
            // dtoEdit
            // 
            this.dtoEdit.Location = new System.Drawing.Point(492, 64);
            this.dtoEdit.Name = "dtoEdit";
            this.dtoEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // stationAddressLabel
            // 
            this.stationAddressLabel.Location = new System.Drawing.Point(362, 93);
            this.stationAddressLabel.Name = "stationAddressLabel";
            this.stationAddressLabel.Text = "Station address:";
            // 
            // stationAddressEdit
            // 
            this.stationAddressEdit.Location = new System.Drawing.Point(492, 90);
            this.stationAddressEdit.Name = "stationAddressEdit";
            this.stationAddressEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // calSecurityLabel
            // 
            this.calSecurityLabel.Location = new System.Drawing.Point(362, 119);
            this.calSecurityLabel.Name = "calSecurityLabel";
            this.calSecurityLabel.Text = "CAL key / XCP DLL:";
            // 
            // calSecurityEdit
            // 
            this.calSecurityEdit.Location = new System.Drawing.Point(492, 116);
            this.calSecurityEdit.Name = "calSecurityEdit";
            this.calSecurityEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // daqSecurityLabel
            // 
            this.daqSecurityLabel.Location = new System.Drawing.Point(362, 145);
            this.daqSecurityLabel.Name = "daqSecurityLabel";
            this.daqSecurityLabel.Text = "DAQ seed&&key:";
            // 
            // daqSecurityEdit
            // 
            this.daqSecurityEdit.Location = new System.Drawing.Point(492, 142);
            this.daqSecurityEdit.Name = "daqSecurityEdit";
            this.daqSecurityEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // pgmSecurityLabel
            // 
            this.pgmSecurityLabel.Location = new System.Drawing.Point(362, 171);
            this.pgmSecurityLabel.Name = "pgmSecurityLabel";
            this.pgmSecurityLabel.Text = "PGM seed&&key:";
            // 
            // pgmSecurityEdit
            // 
            this.pgmSecurityEdit.Location = new System.Drawing.Point(492, 168);
            this.pgmSecurityEdit.Name = "pgmSecurityEdit";
            this.pgmSecurityEdit.Size = new System.Drawing.Size(200, 20);
            // 
            // daqTypeLabel
            // 
            this.daqTypeLabel.Location = new System.Drawing.Point(362, 197);
            this.daqTypeLabel.Name = "daqTypeLabel";
            this.daqTypeLabel.Text = "DAQ type:";
            // 
            // daqTypeEdit
            // 
            this.daqTypeEdit.Location = new System.Drawing.Point(492, 194);
            this.daqTypeEdit.Name = "daqTypeEdit";
            this.daqTypeEdit.Size = new System.Drawing.Size(200, 20);
            this.daqTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // a2mlLabel
            // 
            this.a2mlLabel.Location = new System.Drawing.Point(362, 223);
            this.a2mlLabel.Name = "a2mlLabel";
            this.a2mlLabel.Text = "A2ML:";
            // 
            // a2mlEdit
            // 
            this.a2mlEdit.Location = new System.Drawing.Point(492, 220);
            this.a2mlEdit.Name = "a2mlEdit";
            this.a2mlEdit.Size = new System.Drawing.Size(200, 98);
            // 
            // eventsLabel
            // 
            this.eventsLabel.Location = new System.Drawing.Point(12, 333);
            this.eventsLabel.Name = "eventsLabel";
            this.eventsLabel.Text = "Events:";
            // 
            // eventsGrid
            // 
            this.eventsGrid.Location = new System.Drawing.Point(142, 330);
            this.eventsGrid.Name = "eventsGrid";
            this.eventsGrid.Size = new System.Drawing.Size(550, 110);
            this.eventsGrid.MainView = this.eventsGridView;
            // 
            // eventsGridView
            // 
            this.eventsGridView.Name = "eventsGridView";
            this.eventsGridView.GridControl = this.eventsGrid;
            this.eventsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.eventNameColumn, this.shortNameColumn, this.eventNumberColumn, this.periodColumn, this.sampleRateColumn });
            this.eventsGridView.OptionsSelection.MultiSelect = true;
            this.eventsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // eventNameColumn
            // 
            this.eventNameColumn.Name = "eventNameColumn";
            this.eventNameColumn.Caption = "Name";
            this.eventNameColumn.FieldName = "EventName";
            this.eventNameColumn.VisibleIndex = 0;
            this.eventNameColumn.Width = 100;
            // 
            // shortNameColumn
            // 
            this.shortNameColumn.Name = "shortNameColumn";
            this.shortNameColumn.Caption = "Short name";
            this.shortNameColumn.FieldName = "ShortName";
            this.shortNameColumn.VisibleIndex = 1;
            this.shortNameColumn.Width = 100;
            // 
            // eventNumberColumn
            // 
            this.eventNumberColumn.Name = "eventNumberColumn";
            this.eventNumberColumn.Caption = "Number";
            this.eventNumberColumn.FieldName = "EventNumber";
            this.eventNumberColumn.VisibleIndex = 2;
            this.eventNumberColumn.Width = 100;
            // 
            // periodColumn
            // 
            this.periodColumn.Name = "periodColumn";
            this.periodColumn.Caption = "Period";
            this.periodColumn.FieldName = "Period";
            this.periodColumn.VisibleIndex = 3;
            this.periodColumn.Width = 100;
            // 
            // sampleRateColumn
            // 
            this.sampleRateColumn.Name = "sampleRateColumn";
            this.sampleRateColumn.Caption = "Sample rate";
            this.sampleRateColumn.FieldName = "SampleRate";
            this.sampleRateColumn.VisibleIndex = 4;
            this.sampleRateColumn.Width = 100;
            // 
            // removeEventButton
            // 
            this.removeEventButton.Location = new System.Drawing.Point(12, 356);
            this.removeEventButton.Name = "removeEventButton";
            this.removeEventButton.Size = new System.Drawing.Size(100, 23);
            this.removeEventButton.Text = "Remove events";
            this.removeEventButton.Click += new System.EventHandler(this.removeEventButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(530, 452);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(611, 452);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Text = "Cancel";
            // 
            // ProjectSettingForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(704, 487);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameEdit);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.descriptionEdit);
            this.Controls.Add(this.moduleNameLabel);
            this.Controls.Add(this.moduleNameEdit);
            this.Controls.Add(this.moduleDescriptionLabel);
            this.Controls.Add(this.moduleDescriptionEdit);
            this.Controls.Add(this.byteOrderLabel);
            this.Controls.Add(this.byteOrderEdit);
            this.Controls.Add(this.globalOffsetLabel);
            this.Controls.Add(this.globalOffsetEdit);
            this.Controls.Add(this.defaultDataTypeLabel);
            this.Controls.Add(this.defaultDataTypeEdit);
            this.Controls.Add(this.defaultFormatLabel);
            this.Controls.Add(this.defaultFormatEdit);
            this.Controls.Add(this.defaultFloatLabel);
            this.Controls.Add(this.defaultFloatEdit);
            this.Controls.Add(this.defaultIndexModeLabel);
            this.Controls.Add(this.defaultIndexModeEdit);
            this.Controls.Add(this.nameTypeLabel);
            this.Controls.Add(this.nameTypeEdit);
            this.Controls.Add(this.defaultConversionLabel);
            this.Controls.Add(this.defaultConversionEdit);
            this.Controls.Add(this.protocolLabel);
            this.Controls.Add(this.protocolEdit);
            this.Controls.Add(this.croLabel);
            this.Controls.Add(this.croEdit);
            this.Controls.Add(this.dtoLabel);
            this.Controls.Add(this.dtoEdit);
            this.Controls.Add(this.stationAddressLabel);
            this.Controls.Add(this.stationAddressEdit);
            this.Controls.Add(this.calSecurityLabel);
            this.Controls.Add(this.calSecurityEdit);
            this.Controls.Add(this.daqSecurityLabel);
            this.Controls.Add(this.daqSecurityEdit);
            this.Controls.Add(this.pgmSecurityLabel);
            this.Controls.Add(this.pgmSecurityEdit);
            this.Controls.Add(this.daqTypeLabel);
            this.Controls.Add(this.daqTypeEdit);
            this.Controls.Add(this.a2mlLabel);
            this.Controls.Add(this.a2mlEdit);
            this.Controls.Add(this.eventsLabel);
            this.Controls.Add(this.eventsGrid);
            this.Controls.Add(this.removeEventButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.TextEdit descriptionEdit;
        private DevExpress.XtraEditors.LabelControl moduleNameLabel;
        private DevExpress.XtraEditors.TextEdit moduleNameEdit;
        private DevExpress.XtraEditors.LabelControl moduleDescriptionLabel;
        private DevExpress.XtraEditors.TextEdit moduleDescriptionEdit;
        private DevExpress.XtraEditors.LabelControl byteOrderLabel;
        private DevExpress.XtraEditors.ComboBoxEdit byteOrderEdit;
        private DevExpress.XtraEditors.LabelControl globalOffsetLabel;
        private DevExpress.XtraEditors.TextEdit globalOffsetEdit;
        private DevExpress.XtraEditors.LabelControl defaultDataTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit defaultDataTypeEdit;
        private DevExpress.XtraEditors.LabelControl defaultFormatLabel;
        private DevExpress.XtraEditors.TextEdit defaultFormatEdit;
        private DevExpress.XtraEditors.LabelControl defaultFloatLabel;
        private DevExpress.XtraEditors.ComboBoxEdit defaultFloatEdit;
        private DevExpress.XtraEditors.LabelControl defaultIndexModeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit defaultIndexModeEdit;
        private DevExpress.XtraEditors.LabelControl nameTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit nameTypeEdit;
        private DevExpress.XtraEditors.LabelControl defaultConversionLabel;
        private DevExpress.XtraEditors.TextEdit defaultConversionEdit;
        private DevExpress.XtraEditors.LabelControl protocolLabel;
        private DevExpress.XtraEditors.ComboBoxEdit protocolEdit;
        private DevExpress.XtraEditors.LabelControl croLabel;
        private DevExpress.XtraEditors.TextEdit croEdit;
        private DevExpress.XtraEditors.LabelControl dtoLabel;
        private DevExpress.XtraEditors.TextEdit dtoEdit;
        private DevExpress.XtraEditors.LabelControl stationAddressLabel;
        private DevExpress.XtraEditors.TextEdit stationAddressEdit;
        private DevExpress.XtraEditors.LabelControl calSecurityLabel;
        private DevExpress.XtraEditors.TextEdit calSecurityEdit;
        private DevExpress.XtraEditors.LabelControl daqSecurityLabel;
        private DevExpress.XtraEditors.TextEdit daqSecurityEdit;
        private DevExpress.XtraEditors.LabelControl pgmSecurityLabel;
        private DevExpress.XtraEditors.TextEdit pgmSecurityEdit;
        private DevExpress.XtraEditors.LabelControl daqTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit daqTypeEdit;
        private DevExpress.XtraEditors.LabelControl a2mlLabel;
        private DevExpress.XtraEditors.MemoEdit a2mlEdit;
        private DevExpress.XtraEditors.LabelControl eventsLabel;
        private DevExpress.XtraGrid.GridControl eventsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView eventsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn eventNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn shortNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn eventNumberColumn;
        private DevExpress.XtraGrid.Columns.GridColumn periodColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sampleRateColumn;
        private DevExpress.XtraEditors.SimpleButton removeEventButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
    }
}
