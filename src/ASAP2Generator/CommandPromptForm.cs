/*
 * Runs A2L generation on a background worker once the form is shown and a license is found, while
 * a 200 ms timer polls the generator's progress and status to move the bar and label. The caller
 * sets the three paths and the file type before showing the form, because DoWork reads them
 * directly. Completion stops the timer, shows any exception from the work and closes the form.
 */
using System;
using System.Windows.Forms;

namespace ASAP2Generator
{
    public partial class CommandPromptForm : Form
    {
        delegate void CallUpdateProgress(DevExpress.XtraEditors.ProgressBarControl prog, int nValue);
        public string prjFilePath;
        public string mapFilePath;
        public string a2lFilePath;
        public LoadFileType fileType;

        private bool bRet = false;
        private CmdGenerator cmdGenerator;

        public CommandPromptForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called from the worker thread, so when the bar needs marshalling it re-invokes itself on
        /// the UI thread through Invoke and waits for that call to finish.
        /// </summary>
        private void UpdateProgress(DevExpress.XtraEditors.ProgressBarControl prog, int nValue)
        {
            if (prog.InvokeRequired)
            {
                CallUpdateProgress delProg = new CallUpdateProgress(UpdateProgress);
                prog.Invoke(delProg, new object[] { prog, nValue });
            }
            else
            {
                prog.Position = nValue;
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            UpdateProgress(this.progressBar, 0);

            cmdGenerator = new CmdGenerator();
            // The result is kept in bRet; an exception thrown here ends the work and reaches
            // RunWorkerCompleted as e.Error.
            bRet = cmdGenerator.GenerateA2l(fileType, prjFilePath, mapFilePath, a2lFilePath);

            UpdateProgress(this.progressBar, 100);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The timer is stopped first so no further tick touches the bar or label while the
            // form closes.
            this.timer1.Enabled = false;
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }

        private void CommandPromptForm_Shown(object sender, EventArgs e)
        {
            LicenseMgr.nLicenseType = LicenseMgr.GetLicenseType();
            // Without a license the form closes before the worker is started, so nothing is
            // generated.
            if (LicenseMgr.nLicenseType == LicenseType.NO_LICENSE)
            {
                Close();
                return;
            }

            this.statusLabel.Text = "Start loading project file...";
            this.backgroundWorker1.RunWorkerAsync();
            this.timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (cmdGenerator != null)
            {
                // Each tick the bar creeps up by 5 toward the next stage boundary but never
                // reaches it, then jumps to the boundary once the generator passes it. Example:
                // with the generator at 50 and the bar at 20, the bar jumps to 40, then climbs 45,
                // 50 and so on to 75 and holds there.
                if (cmdGenerator.progress < 40)
                {
                    if ((progressBar.Position + 5) < 40)
                    {
                        progressBar.Position += 5;
                    }
                }
                else if (cmdGenerator.progress >= 40 && cmdGenerator.progress < 80)
                {
                    if (progressBar.Position < 40)
                    {
                        progressBar.Position = 40;
                    }
                    else if ((progressBar.Position + 5) < 80)
                    {
                        progressBar.Position += 5;
                    }

                }
                else if (cmdGenerator.progress >= 80 && cmdGenerator.progress <= 100)
                {
                    if (progressBar.Position < 80)
                    {
                        progressBar.Position = 80;
                    }
                    else if ((progressBar.Position + 5) < 100)
                    {
                        progressBar.Position += 5;
                    }
                }

                statusLabel.Text = cmdGenerator.status;
                statusLabel.Refresh();
            }
        }
    }
}
