using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ASAP2Generator
{
    partial class MeasurementPropertiesForm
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
            this.lowerLimitLabel = new LabelControl();
            this.lowerLimitEdit = new TextEdit();
            this.upperLimitLabel = new LabelControl();
            this.upperLimitEdit = new TextEdit();
            this.resolutionLabel = new LabelControl();
            this.resolutionEdit = new TextEdit();
            this.accuracyLabel = new LabelControl();
            this.accuracyEdit = new TextEdit();
            this.bitMaskLabel = new LabelControl();
            this.bitMaskEdit = new TextEdit();
            this.formatLabel = new LabelControl();
            this.formatEdit = new TextEdit();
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
            this.lowerLimitLabel.Location = new Point(12, 99);
            this.lowerLimitLabel.Text = "Lower limit:";
            this.lowerLimitEdit.Location = new Point(140, 96);
            this.lowerLimitEdit.Name = "lowerLimitEdit";
            this.lowerLimitEdit.Size = new Size(162, 20);
            this.upperLimitLabel.Location = new Point(318, 99);
            this.upperLimitLabel.Text = "Upper limit:";
            this.upperLimitEdit.Location = new Point(446, 96);
            this.upperLimitEdit.Name = "upperLimitEdit";
            this.upperLimitEdit.Size = new Size(162, 20);
            this.resolutionLabel.Location = new Point(12, 127);
            this.resolutionLabel.Text = "Resolution:";
            this.resolutionEdit.Location = new Point(140, 124);
            this.resolutionEdit.Name = "resolutionEdit";
            this.resolutionEdit.Size = new Size(162, 20);
            this.accuracyLabel.Location = new Point(318, 127);
            this.accuracyLabel.Text = "Accuracy:";
            this.accuracyEdit.Location = new Point(446, 124);
            this.accuracyEdit.Name = "accuracyEdit";
            this.accuracyEdit.Size = new Size(162, 20);
            this.bitMaskLabel.Location = new Point(12, 155);
            this.bitMaskLabel.Text = "Bit mask:";
            this.bitMaskEdit.Location = new Point(140, 152);
            this.bitMaskEdit.Name = "bitMaskEdit";
            this.bitMaskEdit.Size = new Size(162, 20);
            this.formatLabel.Location = new Point(318, 155);
            this.formatLabel.Text = "Format:";
            this.formatEdit.Location = new Point(446, 152);
            this.formatEdit.Name = "formatEdit";
            this.formatEdit.Size = new Size(162, 20);
            this.interfaceDataPanel.Location = new Point(12, 184);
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
            this.okButton.Location = new Point(420, 292);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 24);
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.Location = new Point(516, 292);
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
                this.lowerLimitLabel, this.lowerLimitEdit, this.upperLimitLabel, this.upperLimitEdit,
                this.resolutionLabel, this.resolutionEdit, this.accuracyLabel, this.accuracyEdit,
                this.bitMaskLabel, this.bitMaskEdit, this.formatLabel, this.formatEdit,
                this.interfaceDataPanel, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(618, 328);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeasurementPropertiesForm";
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
        private LabelControl lowerLimitLabel;
        private LabelControl upperLimitLabel;
        private LabelControl resolutionLabel;
        private TextEdit resolutionEdit;
        private LabelControl accuracyLabel;
        private TextEdit accuracyEdit;
        private LabelControl bitMaskLabel;
        private TextEdit bitMaskEdit;
        private LabelControl formatLabel;
        private SimpleButton addInterfaceDataButton;
        private SimpleButton editInterfaceDataButton;
        private SimpleButton removeInterfaceDataButton;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
    }
}
