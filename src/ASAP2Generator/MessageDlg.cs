/*
 * Shows a modal Yes / Yes to All / No / No to All / Cancel prompt for a series of similar
 * questions. Each button stores the answer for the current call in result and a remembered answer
 * in lastResult. Once Yes to All or No to All is chosen, later ShowMessageDlg calls on the same
 * instance return Yes or No without showing the form. The "to all" choices carry over only if one
 * instance is reused across the whole series; a new instance starts at Cancel and always asks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ASAP2Generator
{
    public class MessageDlg : Form 
    {
        private IContainer components;
        private Button buttonYes;
        private Button buttonYestoAll;
        private Button buttonNo;
        private Button buttonNotoAll;
        private Button buttonCancel;
        private Label labelBody;

        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers Yes and Esc triggers Cancel through AcceptButton and CancelButton; the
        /// label text set here is only an initial value that LabelText replaces.
        /// </summary>
        private void InitializeComponent() 
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageDlg));
            this.buttonYes = new Button();
            this.buttonYestoAll = new Button();
            this.buttonNo = new Button();
            this.buttonNotoAll = new Button();
            this.buttonCancel = new Button();
            this.labelBody = new Label();
            this.SuspendLayout();
            //buttonYes
            this.buttonYes.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonYes.Location = new Point(23, 77);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(75, 21);
            this.buttonYes.TabIndex = 1;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            //buttonYestoAll
            this.buttonYestoAll.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonYestoAll.Location = new Point(104, 77);
            this.buttonYestoAll.Name = "buttonYestoAll";
            this.buttonYestoAll.Size = new Size(75, 21);
            this.buttonYestoAll.TabIndex = 2;
            this.buttonYestoAll.Text = "Yes to All";
            this.buttonYestoAll.UseVisualStyleBackColor = true;
            this.buttonYestoAll.Click += new EventHandler(this.buttonYestoAll_Click);
            //buttonNo
            this.buttonNo.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonNo.Location = new Point(185, 77);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(75, 21);
            this.buttonNo.TabIndex = 3;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            //buttonNotoAll
            this.buttonNotoAll.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonNotoAll.Location = new Point(266, 77);
            this.buttonNotoAll.Name = "buttonNotoAll";
            this.buttonNotoAll.Size = new Size(75, 21);
            this.buttonNotoAll.TabIndex = 4;
            this.buttonNotoAll.Text = "No to All";
            this.buttonNotoAll.UseVisualStyleBackColor = true;
            this.buttonNotoAll.Click += new EventHandler(this.buttonNotoAll_Click);
            //buttonCancel
            this.buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(347, 77);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 21);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //labelBody
            this.labelBody.AutoSize = true;
            this.labelBody.Location = new Point(21, 19);
            this.labelBody.Name = "labelBody";
            this.labelBody.Size = new Size(353, 36);
            this.labelBody.TabIndex = 6;
            this.labelBody.Text = "This is the text of the Memory Box.  To change, set\r\nthe LabelText property at run time.  Text is included here\r\nfor easier spacing of the control." +
                "\r\n";
            //MessageDlg
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(434, 109);
            this.Controls.Add(this.labelBody);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonNotoAll);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYestoAll);
            this.Controls.Add(this.buttonYes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageDlg";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MessageDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The answer remembered across calls; only YesToAll and NoToAll change what the next
        /// ShowMessageDlg call does.
        /// </summary>
        private MessageDlgResult lastResult = MessageDlgResult.Cancel;
        private MessageDlgResult result = MessageDlgResult.Cancel;

        public MessageDlg()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The label is AutoSize, so it grows with the text while the form keeps its designed
        /// ClientSize.
        /// </summary>
        public string LabelText {
            get 
            {
                return this.labelBody.Text;
            }
            set 
            {
                this.labelBody.Text = value;
                this.UpdateSize();
            }
        }

        public MessageDlgResult Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }

        /// <summary>
        /// result is reset to Cancel first, so closing the window without a button, such as with
        /// the title-bar close box, reports Cancel. For example, after Yes to All, lastResult is
        /// YesToAll and every later call returns Yes at once.
        /// </summary>
        public MessageDlgResult ShowMessageDlg() {
            this.result = MessageDlgResult.Cancel;
            if (this.lastResult == MessageDlgResult.NoToAll) {
                this.result = MessageDlgResult.No;
            } else if (this.lastResult == MessageDlgResult.YesToAll) {
                this.result = MessageDlgResult.Yes;
            } else {
                this.ShowDialog();
            }
            return this.result;
        }

        /// <summary>
        /// Sets the caption and body text, then calls ShowMessageDlg; when a "to all" answer is
        /// remembered, the new text is set but never shown.
        /// </summary>
        public MessageDlgResult ShowMemoryDialog(string label,string title) {
            this.Text = title;
            this.LabelText = label;
            return ShowMessageDlg();
        }

        private void UpdateSize() 
        {
        }

        /// <summary>
        /// Setting DialogResult closes the modal form; storing a plain Yes in lastResult means the
        /// next call still shows the dialog.
        /// </summary>
        private void buttonYes_Click(object sender, EventArgs e)
        {
            this.result = MessageDlgResult.Yes;
            this.lastResult = MessageDlgResult.Yes;
            this.DialogResult = DialogResult.Yes;
        }

        private void buttonYestoAll_Click(object sender, EventArgs e)
        {
            this.result = MessageDlgResult.Yes;
            this.lastResult = MessageDlgResult.YesToAll;
            this.DialogResult = DialogResult.Yes;
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            this.result = MessageDlgResult.No;
            this.lastResult = MessageDlgResult.No;
            this.DialogResult = DialogResult.No;
        }

        private void buttonNotoAll_Click(object sender, EventArgs e)
        {
            this.result = MessageDlgResult.No;
            this.lastResult = MessageDlgResult.NoToAll;
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Cancel also clears any remembered answer, so the next call asks again.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.result = MessageDlgResult.Cancel;
            this.lastResult = MessageDlgResult.Cancel;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
