namespace ASAP2Generator
{
    partial class ConversionMethodPropertiesForm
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
            this.conversionTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.conversionTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.formatLabel = new DevExpress.XtraEditors.LabelControl();
            this.formatEdit = new DevExpress.XtraEditors.TextEdit();
            this.unitLabel = new DevExpress.XtraEditors.LabelControl();
            this.unitEdit = new DevExpress.XtraEditors.TextEdit();
            this.conversionTableLabel = new DevExpress.XtraEditors.LabelControl();
            this.conversionTableEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.formulaLabel = new DevExpress.XtraEditors.LabelControl();
            this.formulaEdit = new DevExpress.XtraEditors.TextEdit();
            this.inverseFormulaLabel = new DevExpress.XtraEditors.LabelControl();
            this.inverseFormulaEdit = new DevExpress.XtraEditors.TextEdit();
            this.coefficientsLabel = new DevExpress.XtraEditors.LabelControl();
            this.coefficientAEdit = new DevExpress.XtraEditors.TextEdit();
            this.coefficientBEdit = new DevExpress.XtraEditors.TextEdit();
            this.coefficientCEdit = new DevExpress.XtraEditors.TextEdit();
            this.coefficientDEdit = new DevExpress.XtraEditors.TextEdit();
            this.coefficientEEdit = new DevExpress.XtraEditors.TextEdit();
            this.coefficientFEdit = new DevExpress.XtraEditors.TextEdit();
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
            // conversionTypeLabel
            // 
            this.conversionTypeLabel.Location = new System.Drawing.Point(12, 67);
            this.conversionTypeLabel.Name = "conversionTypeLabel";
            this.conversionTypeLabel.Text = "Type:";
            // 
            // conversionTypeEdit
            // 
            this.conversionTypeEdit.Location = new System.Drawing.Point(120, 64);
            this.conversionTypeEdit.Name = "conversionTypeEdit";
            this.conversionTypeEdit.Size = new System.Drawing.Size(270, 20);
            this.conversionTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.conversionTypeEdit.SelectedIndexChanged += new System.EventHandler(this.conversionTypeEdit_SelectedIndexChanged);
            // 
            // formatLabel
            // 
            this.formatLabel.Location = new System.Drawing.Point(12, 93);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Text = "Format:";
            // 
            // formatEdit
            // 
            this.formatEdit.Location = new System.Drawing.Point(120, 90);
            this.formatEdit.Name = "formatEdit";
            this.formatEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new System.Drawing.Point(12, 119);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Text = "Unit:";
            // 
            // unitEdit
            // 
            this.unitEdit.Location = new System.Drawing.Point(120, 116);
            this.unitEdit.Name = "unitEdit";
            this.unitEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // conversionTableLabel
            // 
            this.conversionTableLabel.Location = new System.Drawing.Point(12, 145);
            this.conversionTableLabel.Name = "conversionTableLabel";
            this.conversionTableLabel.Text = "Conversion table:";
            // 
            // conversionTableEdit
            // 
            this.conversionTableEdit.Location = new System.Drawing.Point(120, 142);
            this.conversionTableEdit.Name = "conversionTableEdit";
            this.conversionTableEdit.Size = new System.Drawing.Size(270, 20);
            this.conversionTableEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // formulaLabel
            // 
            this.formulaLabel.Location = new System.Drawing.Point(12, 171);
            this.formulaLabel.Name = "formulaLabel";
            this.formulaLabel.Text = "Formula:";
            // 
            // formulaEdit
            // 
            this.formulaEdit.Location = new System.Drawing.Point(120, 168);
            this.formulaEdit.Name = "formulaEdit";
            this.formulaEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // inverseFormulaLabel
            // 
            this.inverseFormulaLabel.Location = new System.Drawing.Point(12, 197);
            this.inverseFormulaLabel.Name = "inverseFormulaLabel";
            this.inverseFormulaLabel.Text = "Inverse formula:";
            // 
            // inverseFormulaEdit
            // 
            this.inverseFormulaEdit.Location = new System.Drawing.Point(120, 194);
            this.inverseFormulaEdit.Name = "inverseFormulaEdit";
            this.inverseFormulaEdit.Size = new System.Drawing.Size(270, 20);
            // 
            // coefficientsLabel
            // 
            this.coefficientsLabel.Location = new System.Drawing.Point(12, 223);
            this.coefficientsLabel.Name = "coefficientsLabel";
            this.coefficientsLabel.Text = "Coefficients A-F:";
            // 
            // coefficientAEdit
            // 
            this.coefficientAEdit.Location = new System.Drawing.Point(120, 220);
            this.coefficientAEdit.Name = "coefficientAEdit";
            this.coefficientAEdit.Size = new System.Drawing.Size(86, 20);
            // 
            // coefficientBEdit
            // 
            this.coefficientBEdit.Location = new System.Drawing.Point(212, 220);
            this.coefficientBEdit.Name = "coefficientBEdit";
            this.coefficientBEdit.Size = new System.Drawing.Size(86, 20);
            // 
            // coefficientCEdit
            // 
            this.coefficientCEdit.Location = new System.Drawing.Point(304, 220);
            this.coefficientCEdit.Name = "coefficientCEdit";
            this.coefficientCEdit.Size = new System.Drawing.Size(86, 20);
            // 
            // coefficientDEdit
            // 
            this.coefficientDEdit.Location = new System.Drawing.Point(120, 246);
            this.coefficientDEdit.Name = "coefficientDEdit";
            this.coefficientDEdit.Size = new System.Drawing.Size(86, 20);
            // 
            // coefficientEEdit
            // 
            this.coefficientEEdit.Location = new System.Drawing.Point(212, 246);
            this.coefficientEEdit.Name = "coefficientEEdit";
            this.coefficientEEdit.Size = new System.Drawing.Size(86, 20);
            // 
            // coefficientFEdit
            // 
            this.coefficientFEdit.Location = new System.Drawing.Point(304, 246);
            this.coefficientFEdit.Name = "coefficientFEdit";
            this.coefficientFEdit.Size = new System.Drawing.Size(86, 20);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(234, 282);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(315, 282);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Text = "Cancel";
            // 
            // ConversionMethodPropertiesForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(402, 317);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameEdit);
            this.Controls.Add(this.longIdentifierLabel);
            this.Controls.Add(this.longIdentifierEdit);
            this.Controls.Add(this.conversionTypeLabel);
            this.Controls.Add(this.conversionTypeEdit);
            this.Controls.Add(this.formatLabel);
            this.Controls.Add(this.formatEdit);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.unitEdit);
            this.Controls.Add(this.conversionTableLabel);
            this.Controls.Add(this.conversionTableEdit);
            this.Controls.Add(this.formulaLabel);
            this.Controls.Add(this.formulaEdit);
            this.Controls.Add(this.inverseFormulaLabel);
            this.Controls.Add(this.inverseFormulaEdit);
            this.Controls.Add(this.coefficientsLabel);
            this.Controls.Add(this.coefficientAEdit);
            this.Controls.Add(this.coefficientBEdit);
            this.Controls.Add(this.coefficientCEdit);
            this.Controls.Add(this.coefficientDEdit);
            this.Controls.Add(this.coefficientEEdit);
            this.Controls.Add(this.coefficientFEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConversionMethodPropertiesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.LabelControl longIdentifierLabel;
        private DevExpress.XtraEditors.TextEdit longIdentifierEdit;
        private DevExpress.XtraEditors.LabelControl conversionTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit conversionTypeEdit;
        private DevExpress.XtraEditors.LabelControl formatLabel;
        private DevExpress.XtraEditors.TextEdit formatEdit;
        private DevExpress.XtraEditors.LabelControl unitLabel;
        private DevExpress.XtraEditors.TextEdit unitEdit;
        private DevExpress.XtraEditors.LabelControl conversionTableLabel;
        private DevExpress.XtraEditors.ComboBoxEdit conversionTableEdit;
        private DevExpress.XtraEditors.LabelControl formulaLabel;
        private DevExpress.XtraEditors.TextEdit formulaEdit;
        private DevExpress.XtraEditors.LabelControl inverseFormulaLabel;
        private DevExpress.XtraEditors.TextEdit inverseFormulaEdit;
        private DevExpress.XtraEditors.LabelControl coefficientsLabel;
        private DevExpress.XtraEditors.TextEdit coefficientAEdit;
        private DevExpress.XtraEditors.TextEdit coefficientBEdit;
        private DevExpress.XtraEditors.TextEdit coefficientCEdit;
        private DevExpress.XtraEditors.TextEdit coefficientDEdit;
        private DevExpress.XtraEditors.TextEdit coefficientEEdit;
        private DevExpress.XtraEditors.TextEdit coefficientFEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
    }
}
