/*
 * Builds a settings dialog over a Project: the constructor fills each combo box with the names of
 * an enum, ties each control to a project property through a list of bindings, writes the current
 * values into the controls and loads copies of the events into the grid. While the dialog is open,
 * the grid and the controls change only the copies and the controls. On OK the bindings are
 * validated and read back, and the caller's event list is refilled from the copies. Cancel leaves
 * both the project and the event list untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the project's generation settings: names, protocol with its ids and events, byte order
    /// and addresses. The events are edited as copies and replace the list only on OK.
    /// </summary>
    public partial class ProjectSettingForm : XtraForm
    {
        /// <summary>
        /// Each binding is written in list order in the constructor, and the whole list is passed
        /// to ItemPropertiesForm.ValidateAndRead on OK, so a control left out of this list is
        /// neither filled nor saved.
        /// </summary>
        private List<IPropertyBinding> bindings = new List<IPropertyBinding>();
        private Project project;
        /// <summary>
        /// The caller's own list, kept so that OK can change it in place; the caller sees the
        /// result through the same reference.
        /// </summary>
        private List<Event> events;
        /// <summary>
        /// A BindingList lets the grid show rows as they are added and removed.
        /// </summary>
        private BindingList<Event> editedEvents = new BindingList<Event>();

        public ProjectSettingForm(Project project, List<string> reservedWords, List<Event> events)
        {
            InitializeComponent();
            this.project = project;
            this.events = events;
            // Item positions follow Enum.GetNames, which protocolEdit_SelectedIndexChanged relies
            // on when it compares SelectedIndex with an enum value.
            protocolEdit.Properties.Items.AddRange(Enum.GetNames(typeof(Project.CALIBRATION_PROTOCOL)));
            byteOrderEdit.Properties.Items.AddRange(Enum.GetNames(typeof(ByteOrder)));
            daqTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DaqType)));
            defaultDataTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DataType)));
            defaultFloatEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DefaultFloat)));
            defaultIndexModeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(IndexMode)));
            nameTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DefaultNameType)));

            // The project name must pass two checks: it must be an ASAP2 identifier, and it must
            // not match any entry in reservedWords.
            StringPropertyBinding name = new StringPropertyBinding(project, "Name", nameEdit, true, new Asap2IdentifierValidator(nameEdit, "The Project name must be an ASAP2 identifier.", false));
            name.Validators.Add(new UniqueValueValidator(nameEdit, reservedWords, "The Project name can not be an ASAP2 reserved word."));
            bindings.Add(name);
            bindings.Add(new StringPropertyBinding(project, "Description", descriptionEdit));
            StringPropertyBinding module = new StringPropertyBinding(project, "ModuleName", moduleNameEdit, true, new Asap2IdentifierValidator(moduleNameEdit, "The Module name must be an ASAP2 identifier.", false));
            module.Validators.Add(new UniqueValueValidator(moduleNameEdit, reservedWords, "The Module name can not be an ASAP2 reserved word."));
            bindings.Add(module);
            bindings.Add(new StringPropertyBinding(project, "ModuleDescription", moduleDescriptionEdit));
            bindings.Add(new EnumPropertyBinding(project, "ByteOrder", byteOrderEdit));
            bindings.Add(new HexInt32PropertyBinding(project, "GlobalOffsetAddress", globalOffsetEdit, true, new Int32Validator(globalOffsetEdit, "The Global offset address must be a valid number.", false)));
            bindings.Add(new EnumPropertyBinding(project, "DefaultDatatype", defaultDataTypeEdit));
            // The trailing true pairs with a message saying "if specified", as it does for the
            // default conversion below; the required fields pass false.
            bindings.Add(new StringPropertyBinding(project, "DefaultFormat", defaultFormatEdit, true, new FormatValidator(defaultFormatEdit, "The Default format, if specified, must be in the format %[length].[layout].", true)));
            bindings.Add(new EnumPropertyBinding(project, "DefaultFloat", defaultFloatEdit));
            bindings.Add(new EnumPropertyBinding(project, "DefaultIndexMode", defaultIndexModeEdit));
            bindings.Add(new EnumPropertyBinding(project, "NameType", nameTypeEdit));
            bindings.Add(new StringPropertyBinding(project, "DefaultConversionMethodName", defaultConversionEdit, true, new Asap2IdentifierValidator(defaultConversionEdit, "The Default conversion, if specified, must be an ASAP2 identifier.", true)));
            // The protocol is read before the seed and key field, which it picks the store of.
            bindings.Add(new EnumPropertyBinding(project, "Protocol", protocolEdit));
            bindings.Add(new HexInt32PropertyBinding(project, "CRO", croEdit, true, new Int32Validator(croEdit, "The CRO must be a valid number.", false)));
            bindings.Add(new HexInt32PropertyBinding(project, "DTO", dtoEdit, true, new Int32Validator(dtoEdit, "The DTO must be a valid number.", false)));
            bindings.Add(new HexInt32PropertyBinding(project, "StationAddress", stationAddressEdit, true, new Int32Validator(stationAddressEdit, "The Station address must be a valid number.", false)));
            bindings.Add(new StringPropertyBinding(project, "CcpCalOrXcpDll", calSecurityEdit));
            bindings.Add(new StringPropertyBinding(project, "DaqSecurity", daqSecurityEdit));
            bindings.Add(new StringPropertyBinding(project, "PgmSecurity", pgmSecurityEdit));
            bindings.Add(new EnumPropertyBinding(project, "DaqType", daqTypeEdit));
            bindings.Add(new StringPropertyBinding(project, "A2mlSection", a2mlEdit));

            foreach (IPropertyBinding binding in bindings)
            {
                binding.Write();
            }
            foreach (Event item in events)
            {
                // Each event is copied field by field, so grid edits never reach the caller's
                // Event objects.
                editedEvents.Add(new Event { EventName = item.EventName, ShortName = item.ShortName, EventNumber = item.EventNumber, Period = item.Period, SampleRate = item.SampleRate });
            }
            eventsGrid.DataSource = editedEvents;
        }

        /// <summary>
        /// The seed and key field shows CCP's calibration key or XCP's DLL, as the chosen protocol
        /// stores it.
        /// </summary>
        private void protocolEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index equals enum value only if the CCP item lands at that position, which holds
            // when the enum values run from zero without gaps.
            calSecurityEdit.Text = protocolEdit.SelectedIndex == (int)Project.CALIBRATION_PROTOCOL.CCP ? project.CalSecurity : project.SecurityDll;
        }

        private void removeEventButton_Click(object sender, EventArgs e)
        {
            int[] rows = eventsGridView.GetSelectedRows();
            // Rows are removed from the end of the array backwards: with selected rows {1, 3},
            // removing 3 first leaves index 1 still naming the same row, whereas removing 1 first
            // would shift the old row 3 to index 2.
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                editedEvents.RemoveAt(rows[i]);
            }
            // Redraws the grid after the removals so that it shows the shortened list.
            eventsGrid.RefreshDataSource();
        }

        /// <summary>
        /// Every binding is validated first; any error is shown and keeps the dialog open, else all
        /// values and the events are written back and the dialog closes with OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its value is in editedEvents before the list
            // is copied.
            eventsGrid.EndEdit();
            if (!ItemPropertiesForm.ValidateAndRead(bindings))
            {
                return;
            }
            // Clear then AddRange replaces the caller's contents with the copied Event objects
            // rather than assigning a new list.
            events.Clear();
            events.AddRange(editedEvents);
            this.DialogResult = DialogResult.OK;
        }
    }
}
