namespace ASAP2Generator
{
    partial class RecordLayoutPropertiesForm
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
            this.functionValuesCheck = new DevExpress.XtraEditors.CheckEdit();
            this.axisPointsXCheck = new DevExpress.XtraEditors.CheckEdit();
            this.positionLabel = new DevExpress.XtraEditors.LabelControl();
            this.fncPositionEdit = new DevExpress.XtraEditors.TextEdit();
            this.axisPositionEdit = new DevExpress.XtraEditors.TextEdit();
            this.dataTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.fncDataTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.axisDataTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.orderLabel = new DevExpress.XtraEditors.LabelControl();
            this.fncIndexModeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.axisIndexOrderEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.addressTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.fncAddressTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.axisAddressTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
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
            // functionValuesCheck
            // 
            this.functionValuesCheck.Location = new System.Drawing.Point(120, 42);
            this.functionValuesCheck.Name = "functionValuesCheck";
            this.functionValuesCheck.Properties.Caption = "FNC_VALUES";
            this.functionValuesCheck.Size = new System.Drawing.Size(130, 20);
            // 
            // axisPointsXCheck
            // 
            this.axisPointsXCheck.Location = new System.Drawing.Point(260, 42);
            this.axisPointsXCheck.Name = "axisPointsXCheck";
            this.axisPointsXCheck.Properties.Caption = "AXIS_PTS_X";
            this.axisPointsXCheck.Size = new System.Drawing.Size(130, 20);
            // 
            // positionLabel
            // 
            this.positionLabel.Location = new System.Drawing.Point(12, 73);
            this.positionLabel.Name = "positionLabel";
            this.positionLabel.Text = "Position:";
            // 
            // fncPositionEdit
            // 
            this.fncPositionEdit.Location = new System.Drawing.Point(120, 70);
            this.fncPositionEdit.Name = "fncPositionEdit";
            this.fncPositionEdit.Size = new System.Drawing.Size(130, 20);
            this.fncPositionEdit.Text = "1";
            // 
            // axisPositionEdit
            // 
            this.axisPositionEdit.Location = new System.Drawing.Point(260, 70);
            this.axisPositionEdit.Name = "axisPositionEdit";
            this.axisPositionEdit.Size = new System.Drawing.Size(130, 20);
            this.axisPositionEdit.Text = "1";
            // 
            // dataTypeLabel
            // 
            this.dataTypeLabel.Location = new System.Drawing.Point(12, 101);
            this.dataTypeLabel.Name = "dataTypeLabel";
            this.dataTypeLabel.Text = "Data type:";
            // 
            // fncDataTypeEdit
            // 
            this.fncDataTypeEdit.Location = new System.Drawing.Point(120, 98);
            this.fncDataTypeEdit.Name = "fncDataTypeEdit";
            this.fncDataTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.fncDataTypeEdit.Size = new System.Drawing.Size(130, 20);
            // 
            // axisDataTypeEdit
            // 
            this.axisDataTypeEdit.Location = new System.Drawing.Point(260, 98);
            this.axisDataTypeEdit.Name = "axisDataTypeEdit";
            this.axisDataTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.axisDataTypeEdit.Size = new System.Drawing.Size(130, 20);
            // 
            // orderLabel
            // 
            this.orderLabel.Location = new System.Drawing.Point(12, 129);
            this.orderLabel.Name = "orderLabel";
            this.orderLabel.Text = "Index mode/order:";
            // 
            // fncIndexModeEdit
            // 
            this.fncIndexModeEdit.Location = new System.Drawing.Point(120, 126);
            this.fncIndexModeEdit.Name = "fncIndexModeEdit";
            this.fncIndexModeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.fncIndexModeEdit.Size = new System.Drawing.Size(130, 20);
            // 
            // axisIndexOrderEdit
            // 
            this.axisIndexOrderEdit.Location = new System.Drawing.Point(260, 126);
            this.axisIndexOrderEdit.Name = "axisIndexOrderEdit";
            this.axisIndexOrderEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.axisIndexOrderEdit.Size = new System.Drawing.Size(130, 20);
            // 
            // addressTypeLabel
            // 
            this.addressTypeLabel.Location = new System.Drawing.Point(12, 157);
            this.addressTypeLabel.Name = "addressTypeLabel";
            this.addressTypeLabel.Text = "Address type:";
            // 
            // fncAddressTypeEdit
            // 
            this.fncAddressTypeEdit.Location = new System.Drawing.Point(120, 154);
            this.fncAddressTypeEdit.Name = "fncAddressTypeEdit";
            this.fncAddressTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.fncAddressTypeEdit.Size = new System.Drawing.Size(130, 20);
            // 
            // axisAddressTypeEdit
            // 
            this.axisAddressTypeEdit.Location = new System.Drawing.Point(260, 154);
            this.axisAddressTypeEdit.Name = "axisAddressTypeEdit";
            this.axisAddressTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.axisAddressTypeEdit.Size = new System.Drawing.Size(130, 20);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(234, 192);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(315, 192);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // RecordLayoutPropertiesForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(402, 227);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameEdit);
            this.Controls.Add(this.functionValuesCheck);
            this.Controls.Add(this.axisPointsXCheck);
            this.Controls.Add(this.positionLabel);
            this.Controls.Add(this.fncPositionEdit);
            this.Controls.Add(this.axisPositionEdit);
            this.Controls.Add(this.dataTypeLabel);
            this.Controls.Add(this.fncDataTypeEdit);
            this.Controls.Add(this.axisDataTypeEdit);
            this.Controls.Add(this.orderLabel);
            this.Controls.Add(this.fncIndexModeEdit);
            this.Controls.Add(this.axisIndexOrderEdit);
            this.Controls.Add(this.addressTypeLabel);
            this.Controls.Add(this.fncAddressTypeEdit);
            this.Controls.Add(this.axisAddressTypeEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordLayoutPropertiesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.CheckEdit functionValuesCheck;
        private DevExpress.XtraEditors.CheckEdit axisPointsXCheck;
        private DevExpress.XtraEditors.LabelControl positionLabel;
        private DevExpress.XtraEditors.TextEdit fncPositionEdit;
        private DevExpress.XtraEditors.TextEdit axisPositionEdit;
        private DevExpress.XtraEditors.LabelControl dataTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit fncDataTypeEdit;
        private DevExpress.XtraEditors.ComboBoxEdit axisDataTypeEdit;
        private DevExpress.XtraEditors.LabelControl orderLabel;
        private DevExpress.XtraEditors.ComboBoxEdit fncIndexModeEdit;
        private DevExpress.XtraEditors.ComboBoxEdit axisIndexOrderEdit;
        private DevExpress.XtraEditors.LabelControl addressTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit fncAddressTypeEdit;
        private DevExpress.XtraEditors.ComboBoxEdit axisAddressTypeEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
    }
}
