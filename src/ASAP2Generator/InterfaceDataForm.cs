/*
 * Dialog that creates or edits one InterfaceData entry. The identifier is picked from a combo
 * filled from the history list, and the content is free text. The constructor picks the mode from
 * whether the entry passed in already has an identifier; in edit mode the identifier is fixed and
 * only the content may change. On OK the passed-in entry is written in place and the matching
 * history item's content is updated, so the caller sees the result through the objects it
 * supplied. Setting DialogResult to None in the OK handler keeps the dialog open after a failed
 * check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ASAP2Generator
{
    public partial class InterfaceDataForm : XtraForm
    {
        /// <summary>
        /// Shared with the caller. The combo lists these identifiers, and OK writes the content
        /// back into the matching item.
        /// </summary>
        private List<InterfaceData> interfaceDataIdentifierHistory;
        /// <summary>
        /// Entries that already exist. They are used only to reject a duplicate identifier in
        /// create mode.
        /// </summary>
        private List<InterfaceData> dataInterfaceDatas;
        /// <summary>
        /// The entry being edited, which is changed in place. An empty Identifier means create
        /// mode.
        /// </summary>
        private InterfaceData newInterfaceData;

        public InterfaceDataForm(InterfaceData newInterfaceData, List<InterfaceData> dataInterfaceDatas, List<InterfaceData> interfaceDataIdentifierHistory)
        {
            InitializeComponent();

            this.interfaceDataIdentifierHistory = interfaceDataIdentifierHistory;
            this.newInterfaceData = newInterfaceData;
            this.dataInterfaceDatas = dataInterfaceDatas;

            interfaceIdentifierEdit.Properties.Items.Clear();
            foreach (InterfaceData historyItem in interfaceDataIdentifierHistory)
            {
                interfaceIdentifierEdit.Properties.Items.Add(historyItem.Identifier);
            }

            // Edit mode: shows the existing values and focuses the content, since only the content
            // may change.
            if (!string.IsNullOrEmpty(newInterfaceData.Identifier))
            {
                interfaceIdentifierEdit.Text = newInterfaceData.Identifier;
                interfaceContentMemo.Text = newInterfaceData.Content;
                interfaceContentMemo.Focus();
                return;
            }

            // Create mode: starts with no selection so the user has to pick an identifier.
            interfaceIdentifierEdit.SelectedIndex = -1;
            interfaceIdentifierEdit.Focus();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(interfaceIdentifierEdit.Text))
            {
                MessageBox.Show("Identifier cannot be empty", "Error", MessageBoxButtons.OK);
                interfaceIdentifierEdit.Focus();
                // The OK button's DialogResult is OK, so resetting it to None stops the close and
                // leaves the dialog open for correction.
                this.DialogResult = DialogResult.None;
                return;
            }

            if (string.IsNullOrEmpty(interfaceContentMemo.Text))
            {
                MessageBox.Show("Content cannot be empty", "Error", MessageBoxButtons.OK);
                interfaceContentMemo.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // Duplicates are checked only in create mode. In edit mode the identifier cannot
            // change, so no comparison is made.
            if (string.IsNullOrEmpty(newInterfaceData.Identifier))
            {
                foreach (InterfaceData existing in dataInterfaceDatas)
                {
                    if (interfaceIdentifierEdit.Text == existing.Identifier)
                    {
                        MessageBox.Show(string.Format("\"{0}\" is existed ", interfaceIdentifierEdit.Text), "Error", MessageBoxButtons.OK);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            if (string.IsNullOrEmpty(newInterfaceData.Identifier))
            {
                newInterfaceData.Identifier = interfaceIdentifierEdit.Text;
            }
            newInterfaceData.Content = interfaceContentMemo.Text;

            // Copies the content into the first history item with the same identifier, so picking
            // that identifier again pre-fills this text. If nothing matches, the history is left
            // unchanged.
            foreach (InterfaceData historyItem in interfaceDataIdentifierHistory)
            {
                if (interfaceIdentifierEdit.Text == historyItem.Identifier)
                {
                    historyItem.Content = interfaceContentMemo.Text;
                    break;
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        private void interfaceIdentifierEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(interfaceIdentifierEdit.Text))
            {
                return;
            }

            // In edit mode any other selection is refused, and both fields are restored from the
            // entry.
            if (!string.IsNullOrEmpty(newInterfaceData.Identifier) && interfaceIdentifierEdit.Text != newInterfaceData.Identifier)
            {
                MessageBox.Show("Only the content can be changed", "Error", MessageBoxButtons.OK);
                interfaceIdentifierEdit.Text = newInterfaceData.Identifier;
                interfaceContentMemo.Text = newInterfaceData.Content;
                return;
            }

            foreach (InterfaceData historyItem in interfaceDataIdentifierHistory)
            {
                if (interfaceIdentifierEdit.Text == historyItem.Identifier)
                {
                    // A null or empty history content shows as an empty memo rather than keeping
                    // the previous text.
                    if (string.IsNullOrEmpty(historyItem.Content))
                    {
                        interfaceContentMemo.Text = "";
                    }
                    else
                    {
                        interfaceContentMemo.Text = historyItem.Content;
                    }
                    interfaceContentMemo.Focus();
                    break;
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
        }
    }
}
