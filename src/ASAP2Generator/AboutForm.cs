/*
 * Runs the About dialog. The OK button closes it, the version label is overwritten with
 * Version.mainVersion each time the form is shown, replacing the text set at design time, and
 * clicking the link opens its web address through Process.Start.
 */
using System;
using System.Windows.Forms;

namespace ASAP2Generator
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AboutForm_Shown(object sender, EventArgs e)
        {
            versionLabel.Text = Version.mainVersion;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

    }
}
