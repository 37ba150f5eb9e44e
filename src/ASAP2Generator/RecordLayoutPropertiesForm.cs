/*
 * Builds a dialog over one or more record layouts by tying each editor to a property through a
 * binding. A string binding covers the name, and two group bindings cover the FNC_VALUES and
 * AXIS_PTS_X entries; each group's check box governs its entry, and its child bindings reach that
 * entry's position, data type, index and address type by reflection. The constructor fills the
 * combo boxes, builds every binding and then calls Write on each. OK hands the same list to
 * ItemPropertiesForm.ValidateAndRead and closes only when that returns true.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one RecordLayout or of several together: the name (one layout only)
    /// and the FNC_VALUES and AXIS_PTS_X entries, each present while its box is checked.
    /// </summary>
    public partial class RecordLayoutPropertiesForm : XtraForm
    {
        /// <summary>
        /// Every binding the dialog owns, in the order built; the constructor's Write loop and
        /// okButton_Click's ValidateAndRead both walk this one list, so a binding left out of it is
        /// skipped by both.
        /// </summary>
        private List<IPropertyBinding> bindings = new List<IPropertyBinding>();

        /// <summary>
        /// Wraps the single layout in a one-element array, so multi in the main constructor is
        /// false and the two position validators get false as their last argument.
        /// </summary>
        public RecordLayoutPropertiesForm(RecordLayout item, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
            : this(new RecordLayout[] { item }, title, usedNames, reservedWords)
        {
        }

        public RecordLayoutPropertiesForm(RecordLayout[] items, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
        {
            InitializeComponent();
            Text = title;
            bool multi = items.Length > 1;
            // Each combo box lists its enum's names in declaration order; the designer sets
            // TextEditStyle to DisableTextEditor, so a value can only be picked from these names,
            // not typed.
            fncDataTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DataType)));
            axisDataTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DataType)));
            fncIndexModeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(IndexMode)));
            axisIndexOrderEdit.Properties.Items.AddRange(Enum.GetNames(typeof(IndexOrder)));
            fncAddressTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(AddressType)));
            axisAddressTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(AddressType)));

            // The name binding ends up with three validators: the ASAP2 identifier check given to
            // the constructor, then uniqueness against usedNames, then the reserved-word list.
            StringPropertyBinding name = new StringPropertyBinding(items, "Name", nameEdit, false, new Asap2IdentifierValidator(nameEdit, "The Name must be an ASAP2 identifier.", false));
            name.Validators.Add(new UniqueValueValidator(nameEdit, usedNames, "The Name must be unique within the project."));
            name.Validators.Add(new UniqueValueValidator(nameEdit, reservedWords, "The Name can not be an ASAP2 reserved word."));
            bindings.Add(name);

            // Element properties are looked up by name through reflection; Type.GetProperty
            // returns null for a name the type lacks, so renaming Position, DataType, IndexMode or
            // AddressType on FunctionValuesRecordLayoutElement means changing these strings too.
            Type fnc = typeof(FunctionValuesRecordLayoutElement);
            PropertyGroupBinding functionValues = new PropertyGroupBinding(items, "FunctionValues", functionValuesCheck);
            // 1 and int.MaxValue are passed alongside the message's "at least 1", so a position of
            // 0 or below is the case this validator reports.
            functionValues.PropertyBindings.Add(new Int32PropertyBinding(fnc.GetProperty("Position"), fncPositionEdit, new Int32Validator(fncPositionEdit, "The FNC_VALUES position must be a valid number of at least 1.", 10, 1, int.MaxValue, multi)));
            functionValues.PropertyBindings.Add(new EnumPropertyBinding(fnc.GetProperty("DataType"), fncDataTypeEdit));
            functionValues.PropertyBindings.Add(new EnumPropertyBinding(fnc.GetProperty("IndexMode"), fncIndexModeEdit));
            functionValues.PropertyBindings.Add(new EnumPropertyBinding(fnc.GetProperty("AddressType"), fncAddressTypeEdit));
            bindings.Add(functionValues);

            // The X axis binds IndexOrder where FNC_VALUES binds IndexMode, which is why its order
            // combo box was filled from IndexOrder names.
            Type axis = typeof(AxisPointsXyzRecordLayoutElement);
            PropertyGroupBinding axisPointsX = new PropertyGroupBinding(items, "AxisPointsX", axisPointsXCheck);
            axisPointsX.PropertyBindings.Add(new Int32PropertyBinding(axis.GetProperty("Position"), axisPositionEdit, new Int32Validator(axisPositionEdit, "The AXIS_PTS_X position must be a valid number of at least 1.", 10, 1, int.MaxValue, multi)));
            axisPointsX.PropertyBindings.Add(new EnumPropertyBinding(axis.GetProperty("DataType"), axisDataTypeEdit));
            axisPointsX.PropertyBindings.Add(new EnumPropertyBinding(axis.GetProperty("IndexOrder"), axisIndexOrderEdit));
            axisPointsX.PropertyBindings.Add(new EnumPropertyBinding(axis.GetProperty("AddressType"), axisAddressTypeEdit));
            bindings.Add(axisPointsX);

            // Write runs once per binding and only after all of them exist, so the editors start
            // from the layouts' current values before the user changes anything.
            foreach (IPropertyBinding binding in bindings)
            {
                binding.Write();
            }
        }

        /// <summary>
        /// Every binding is validated first; any error is shown and keeps the dialog open, else all
        /// values are written back and the dialog closes with OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!ItemPropertiesForm.ValidateAndRead(bindings))
            {
                return;
            }
            // Setting DialogResult closes the modal form; unlike Cancel, the OK button has no
            // DialogResult in the designer, so validation passing is the only way OK closes the
            // dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
