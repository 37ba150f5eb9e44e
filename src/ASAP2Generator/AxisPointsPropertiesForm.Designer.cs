using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ASAP2Generator
{
    partial class AxisPointsPropertiesForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.nameLabel = new LabelControl();
            this.nameEdit = new TextEdit();
            this.longIdentifierLabel = new LabelControl();
            this.longIdentifierEdit = new TextEdit();
            this.displayIdentifierLabel = new LabelControl();
            this.displayIdentifierEdit = new TextEdit();
            this.dataTypeLabel = new LabelControl();
            this.dataTypeEdit = new ComboBoxEdit();
            this.conversionLabel = new LabelControl();
            this.conversionEdit = new ComboBoxEdit();
            this.addressLabel = new LabelControl();
            this.addressEdit = new TextEdit();
            this.inputQuantityLabel = new LabelControl();
            this.inputQuantityEdit = new ComboBoxEdit();
            this.depositLabel = new LabelControl();
            this.depositEdit = new ComboBoxEdit();
            this.lowerLimitLabel = new LabelControl();
            this.lowerLimitEdit = new TextEdit();
            this.upperLimitLabel = new LabelControl();
            this.upperLimitEdit = new TextEdit();
            this.extendedLowerLimitLabel = new LabelControl();
            this.extendedLowerLimitEdit = new TextEdit();
            this.extendedUpperLimitLabel = new LabelControl();
            this.extendedUpperLimitEdit = new TextEdit();
            this.maxDiffLabel = new LabelControl();
            this.maxDiffEdit = new TextEdit();
            this.maxAxisPointsLabel = new LabelControl();
            this.maxAxisPointsEdit = new TextEdit();
            this.formatLabel = new LabelControl();
            this.formatEdit = new TextEdit();
            this.calibrationAccessLabel = new LabelControl();
            this.calibrationAccessEdit = new ComboBoxEdit();
            this.interfaceDataPanel = new PanelControl();
            this.interfaceDataList = new ListBox();
            this.addInterfaceDataButton = new SimpleButton();
            this.editInterfaceDataButton = new SimpleButton();
            this.removeInterfaceDataButton = new SimpleButton();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Text = "Name:";
            this.nameEdit.Location = new Point(140, 12);
            this.nameEdit.Name = "nameEdit";
            this.nameEdit.Size = new Size(162, 20);
            this.longIdentifierLabel.Location = new Point(318, 15);
            this.longIdentifierLabel.Text = "Long identifier:";
            this.longIdentifierEdit.Location = new Point(446, 12);
            this.longIdentifierEdit.Name = "longIdentifierEdit";
            this.longIdentifierEdit.Size = new Size(162, 20);
            this.displayIdentifierLabel.Location = new Point(12, 43);
            this.displayIdentifierLabel.Text = "Display identifier:";
            this.displayIdentifierEdit.Location = new Point(140, 40);
            this.displayIdentifierEdit.Name = "displayIdentifierEdit";
            this.displayIdentifierEdit.Size = new Size(162, 20);
            this.dataTypeLabel.Location = new Point(318, 43);
            this.dataTypeLabel.Text = "Data type:";
            this.dataTypeEdit.Location = new Point(446, 40);
            this.dataTypeEdit.Name = "dataTypeEdit";
            this.dataTypeEdit.Size = new Size(162, 20);
            this.dataTypeEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.conversionLabel.Location = new Point(12, 71);
            this.conversionLabel.Text = "Conversion:";
            this.conversionEdit.Location = new Point(140, 68);
            this.conversionEdit.Name = "conversionEdit";
            this.conversionEdit.Size = new Size(162, 20);
            this.addressLabel.Location = new Point(318, 71);
            this.addressLabel.Text = "Address:";
            this.addressEdit.Location = new Point(446, 68);
            this.addressEdit.Name = "addressEdit";
            this.addressEdit.Size = new Size(162, 20);
            this.inputQuantityLabel.Location = new Point(12, 99);
            this.inputQuantityLabel.Text = "Input quantity:";
            this.inputQuantityEdit.Location = new Point(140, 96);
            this.inputQuantityEdit.Name = "inputQuantityEdit";
            this.inputQuantityEdit.Size = new Size(162, 20);
            this.depositLabel.Location = new Point(318, 99);
            this.depositLabel.Text = "Record layout:";
            this.depositEdit.Location = new Point(446, 96);
            this.depositEdit.Name = "depositEdit";
            this.depositEdit.Size = new Size(162, 20);
            this.lowerLimitLabel.Location = new Point(12, 127);
            this.lowerLimitLabel.Text = "Lower limit:";
            this.lowerLimitEdit.Location = new Point(140, 124);
            this.lowerLimitEdit.Name = "lowerLimitEdit";
            this.lowerLimitEdit.Size = new Size(162, 20);
            this.upperLimitLabel.Location = new Point(318, 127);
            this.upperLimitLabel.Text = "Upper limit:";
            this.upperLimitEdit.Location = new Point(446, 124);
            this.upperLimitEdit.Name = "upperLimitEdit";
            this.upperLimitEdit.Size = new Size(162, 20);
            this.extendedLowerLimitLabel.Location = new Point(12, 155);
            this.extendedLowerLimitLabel.Text = "Extended lower limit:";
            this.extendedLowerLimitEdit.Location = new Point(140, 152);
            this.extendedLowerLimitEdit.Name = "extendedLowerLimitEdit";
            this.extendedLowerLimitEdit.Size = new Size(162, 20);
            this.extendedUpperLimitLabel.Location = new Point(318, 155);
            this.extendedUpperLimitLabel.Text = "Extended upper limit:";
            this.extendedUpperLimitEdit.Location = new Point(446, 152);
            this.extendedUpperLimitEdit.Name = "extendedUpperLimitEdit";
            this.extendedUpperLimitEdit.Size = new Size(162, 20);
            this.maxDiffLabel.Location = new Point(12, 183);
            this.maxDiffLabel.Text = "Max diff:";
            this.maxDiffEdit.Location = new Point(140, 180);
            this.maxDiffEdit.Name = "maxDiffEdit";
            this.maxDiffEdit.Size = new Size(162, 20);
            this.maxAxisPointsLabel.Location = new Point(318, 183);
            this.maxAxisPointsLabel.Text = "Max axis points:";
            this.maxAxisPointsEdit.Location = new Point(446, 180);
            this.maxAxisPointsEdit.Name = "maxAxisPointsEdit";
            this.maxAxisPointsEdit.Size = new Size(162, 20);
            this.formatLabel.Location = new Point(12, 211);
            this.formatLabel.Text = "Format:";
            this.formatEdit.Location = new Point(140, 208);
            this.formatEdit.Name = "formatEdit";
            this.formatEdit.Size = new Size(162, 20);
            this.calibrationAccessLabel.Location = new Point(318, 211);
            this.calibrationAccessLabel.Text = "Calibration access:";
            this.calibrationAccessEdit.Location = new Point(446, 208);
            this.calibrationAccessEdit.Name = "calibrationAccessEdit";
            this.calibrationAccessEdit.Size = new Size(162, 20);
            this.interfaceDataPanel.Location = new Point(12, 240);
            this.interfaceDataPanel.Name = "interfaceDataPanel";
            this.interfaceDataPanel.Size = new Size(594, 96);
            this.interfaceDataPanel.Text = "IF_DATA";
            this.interfaceDataList.Location = new Point(4, 4);
            this.interfaceDataList.Name = "interfaceDataList";
            this.interfaceDataList.Size = new Size(484, 86);
            this.addInterfaceDataButton.Location = new Point(496, 4);
            this.addInterfaceDataButton.Name = "addInterfaceDataButton";
            this.addInterfaceDataButton.Size = new Size(90, 24);
            this.addInterfaceDataButton.Text = "Add IF_DATA...";
            this.addInterfaceDataButton.Click += new System.EventHandler(this.addInterfaceDataButton_Click);
            this.editInterfaceDataButton.Location = new Point(496, 34);
            this.editInterfaceDataButton.Name = "editInterfaceDataButton";
            this.editInterfaceDataButton.Size = new Size(90, 24);
            this.editInterfaceDataButton.Text = "Edit IF_DATA...";
            this.editInterfaceDataButton.Click += new System.EventHandler(this.editInterfaceDataButton_Click);
            this.removeInterfaceDataButton.Location = new Point(496, 64);
            this.removeInterfaceDataButton.Name = "removeInterfaceDataButton";
            this.removeInterfaceDataButton.Size = new Size(90, 24);
            this.removeInterfaceDataButton.Text = "Remove IF_DATA";
            this.removeInterfaceDataButton.Click += new System.EventHandler(this.removeInterfaceDataButton_Click);
            this.okButton.Location = new Point(420, 348);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 24);
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new Point(516, 348);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 24);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.interfaceDataPanel.Controls.AddRange(new Control[] {
                this.interfaceDataList, this.addInterfaceDataButton, this.editInterfaceDataButton, this.removeInterfaceDataButton });
            this.Controls.AddRange(new Control[] {
                this.nameLabel, this.nameEdit, this.longIdentifierLabel, this.longIdentifierEdit,
                this.displayIdentifierLabel, this.displayIdentifierEdit, this.dataTypeLabel, this.dataTypeEdit,
                this.conversionLabel, this.conversionEdit, this.addressLabel, this.addressEdit,
                this.inputQuantityLabel, this.inputQuantityEdit, this.depositLabel, this.depositEdit,
                this.lowerLimitLabel, this.lowerLimitEdit, this.upperLimitLabel, this.upperLimitEdit,
                this.extendedLowerLimitLabel, this.extendedLowerLimitEdit, this.extendedUpperLimitLabel, this.extendedUpperLimitEdit,
                this.maxDiffLabel, this.maxDiffEdit, this.maxAxisPointsLabel, this.maxAxisPointsEdit,
                this.formatLabel, this.formatEdit, this.calibrationAccessLabel, this.calibrationAccessEdit,
                this.interfaceDataPanel, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(618, 384);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AxisPointsPropertiesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private LabelControl nameLabel;
        private LabelControl longIdentifierLabel;
        private LabelControl displayIdentifierLabel;
        private LabelControl dataTypeLabel;
        private LabelControl conversionLabel;
        private LabelControl addressLabel;
        private LabelControl inputQuantityLabel;
        private ComboBoxEdit inputQuantityEdit;
        private LabelControl depositLabel;
        private ComboBoxEdit depositEdit;
        private LabelControl lowerLimitLabel;
        private LabelControl upperLimitLabel;
        private LabelControl extendedLowerLimitLabel;
        private TextEdit extendedLowerLimitEdit;
        private LabelControl extendedUpperLimitLabel;
        private TextEdit extendedUpperLimitEdit;
        private LabelControl maxDiffLabel;
        private TextEdit maxDiffEdit;
        private LabelControl maxAxisPointsLabel;
        private TextEdit maxAxisPointsEdit;
        private LabelControl formatLabel;
        private LabelControl calibrationAccessLabel;
        private ComboBoxEdit calibrationAccessEdit;
        private SimpleButton addInterfaceDataButton;
        private SimpleButton editInterfaceDataButton;
        private SimpleButton removeInterfaceDataButton;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
    }
}
