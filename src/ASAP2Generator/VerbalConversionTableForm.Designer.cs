namespace ASAP2Generator
{
    partial class VerbalConversionTableForm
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
            this.longIdentifierLabel = new DevExpress.XtraEditors.LabelControl();
            this.longIdentifierEdit = new DevExpress.XtraEditors.TextEdit();
            this.defaultValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.defaultValueEdit = new DevExpress.XtraEditors.TextEdit();
            this.numericalCheck = new DevExpress.XtraEditors.CheckEdit();
            this.interpolationCheck = new DevExpress.XtraEditors.CheckEdit();
            this.valuesGrid = new DevExpress.XtraGrid.GridControl();
            this.valuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.inputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.outputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.removeRowButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name:";
            // 
            // nameEdit
            // 
            this.nameEdit.Location = new System.Drawing.Point(120, 12);
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // longIdentifierLabel
            // 
            this.longIdentifierLabel.Location = new System.Drawing.Point(12, 41);
            this.longIdentifierLabel.Name = "longIdentifierLabel";
            this.longIdentifierLabel.Text = "Long identifier:";
            // 
            // longIdentifierEdit
            // 
            this.longIdentifierEdit.Location = new System.Drawing.Point(120, 38);
            this.longIdentifierEdit.Name = "longIdentifierEdit";
            this.longIdentifierEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // defaultValueLabel
            // 
            this.defaultValueLabel.Location = new System.Drawing.Point(12, 67);
            this.defaultValueLabel.Name = "defaultValueLabel";
            this.defaultValueLabel.Text = "Default value:";
            // 
            // defaultValueEdit
            // 
            this.defaultValueEdit.Location = new System.Drawing.Point(120, 64);
            this.defaultValueEdit.Name = "defaultValueEdit";
            this.defaultValueEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // numericalCheck
            // 
            this.numericalCheck.Location = new System.Drawing.Point(120, 90);
            this.numericalCheck.Name = "numericalCheck";
            this.numericalCheck.Size = new System.Drawing.Size(130, 20);
            this.numericalCheck.Properties.Caption = "Numerical";
            // 
            // interpolationCheck
            // 
            this.interpolationCheck.Location = new System.Drawing.Point(260, 90);
            this.interpolationCheck.Name = "interpolationCheck";
            this.interpolationCheck.Size = new System.Drawing.Size(130, 20);
            this.interpolationCheck.Properties.Caption = "Interpolation";
            // 
            // valuesGrid
            // 
            this.valuesGrid.Location = new System.Drawing.Point(12, 116);
            this.valuesGrid.Name = "valuesGrid";
            this.valuesGrid.Size = new System.Drawing.Size(378, 160);
            this.valuesGrid.MainView = this.valuesGridView;
            // 
            // valuesGridView
            // 
            this.valuesGridView.Name = "valuesGridView";
            this.valuesGridView.GridControl = this.valuesGrid;
            this.valuesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.inputColumn, this.outputColumn });
            this.valuesGridView.OptionsSelection.MultiSelect = true;
            this.valuesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // inputColumn
            // 
            this.inputColumn.Name = "inputColumn";
            this.inputColumn.Caption = "Input";
            this.inputColumn.FieldName = "Input";
            this.inputColumn.VisibleIndex = 0;
            this.inputColumn.Width = 150;
            // 
            // outputColumn
            // 
            this.outputColumn.Name = "outputColumn";
            this.outputColumn.Caption = "Output";
            this.outputColumn.FieldName = "Output";
            this.outputColumn.VisibleIndex = 1;
            this.outputColumn.Width = 180;
            // 
            // removeRowButton
            // 
            this.removeRowButton.Location = new System.Drawing.Point(12, 286);
            this.removeRowButton.Name = "removeRowButton";
            this.removeRowButton.Size = new System.Drawing.Size(100, 23);
            this.removeRowButton.Text = "Remove rows";
            this.removeRowButton.Click += new System.EventHandler(this.removeRowButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(234, 286);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(315, 286);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Text = "Cancel";
            // 
            // VerbalConversionTableForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(402, 321);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameEdit);
            this.Controls.Add(this.longIdentifierLabel);
            this.Controls.Add(this.longIdentifierEdit);
            this.Controls.Add(this.defaultValueLabel);
            this.Controls.Add(this.defaultValueEdit);
            this.Controls.Add(this.numericalCheck);
            this.Controls.Add(this.interpolationCheck);
            this.Controls.Add(this.valuesGrid);
            this.Controls.Add(this.removeRowButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerbalConversionTableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.LabelControl longIdentifierLabel;
        private DevExpress.XtraEditors.TextEdit longIdentifierEdit;
        private DevExpress.XtraEditors.LabelControl defaultValueLabel;
        private DevExpress.XtraEditors.TextEdit defaultValueEdit;
        private DevExpress.XtraEditors.CheckEdit numericalCheck;
        private DevExpress.XtraEditors.CheckEdit interpolationCheck;
        private DevExpress.XtraGrid.GridControl valuesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView valuesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn inputColumn;
        private DevExpress.XtraGrid.Columns.GridColumn outputColumn;
        private DevExpress.XtraEditors.SimpleButton removeRowButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
    }
}
