using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// What the measurement, characteristic and axis points dialogs share: the item's name,
    /// identifiers, data type, conversion, address, format and limits, its IF_DATA list, and OK,
    /// which validates every binding before reading them back. Each dialog's designer creates these
    /// controls with its own.
    /// </summary>
    public class ItemPropertiesForm : XtraForm
    {
        /// <summary>The values of CALIBRATION_ACCESS; an empty one writes none.</summary>
        protected static readonly string[] CalibrationAccesses = { "", "CALIBRATION", "NO_CALIBRATION", "NOT_IN_MCD_SYSTEM", "OFFLINE_CALIBRATION" };

        protected TextEdit nameEdit;
        protected TextEdit longIdentifierEdit;
        protected TextEdit displayIdentifierEdit;
        protected ComboBoxEdit dataTypeEdit;
        protected ComboBoxEdit conversionEdit;
        protected TextEdit addressEdit;
        protected TextEdit formatEdit;
        protected TextEdit lowerLimitEdit;
        protected TextEdit upperLimitEdit;
        protected PanelControl interfaceDataPanel;
        protected ListBox interfaceDataList;

        protected List<IPropertyBinding> bindings = new List<IPropertyBinding>();
        private List<DoubleValidator> limitValidators = new List<DoubleValidator>();
        private Item[] items;
        private int globalOffsetAddress;
        private List<InterfaceData> interfaceDatas;
        private List<InterfaceData> interfaceDataHistory;

        /// <summary>
        /// Binds the shared controls. Several items edited together keep one name and address each:
        /// those show a summary and stay disabled, and so does the IF_DATA list.
        /// </summary>
        protected void BindItem(Item[] items, string title, List<ConversionMethod> conversionMethods, Dictionary<string, object> usedNames, List<string> reservedWords, int globalOffsetAddress, List<InterfaceData> interfaceDataHistory)
        {
            Text = title;
            this.items = items;
            this.globalOffsetAddress = globalOffsetAddress;
            this.interfaceDataHistory = interfaceDataHistory;
            interfaceDatas = items.Length == 1 ? items[0].InterfaceDatas.Select(data => new InterfaceData(data)).ToList() : new List<InterfaceData>();
            interfaceDataPanel.Enabled = items.Length == 1;

            StringPropertyBinding name = new StringPropertyBinding(items, "Name", nameEdit, false, new Asap2IdentifierValidator(nameEdit, "The Name must be an ASAP2 identifier.", false));
            name.Validators.Add(new UniqueValueValidator(nameEdit, usedNames, "The Name must be unique within the project."));
            name.Validators.Add(new UniqueValueValidator(nameEdit, reservedWords, "The Name can not be an ASAP2 reserved word."));
            bindings.Add(name);
            bindings.Add(new StringPropertyBinding(items, "LongIdentifier", longIdentifierEdit));
            bindings.Add(new StringPropertyBinding(items, "DisplayIdentifier", displayIdentifierEdit, true, new Asap2IdentifierValidator(displayIdentifierEdit, "The Display identifier, if specified, must be an ASAP2 identifier.", true)));
            dataTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(DataType)));
            bindings.Add(new EnumPropertyBinding(items, "DataType", dataTypeEdit));
            conversionEdit.Properties.Items.AddRange(conversionMethods.Select(method => method.Name).ToArray());
            bindings.Add(new StringPropertyBinding(items, "Conversion", conversionEdit));
            bindings.Add(new HexInt32PropertyBinding(items, "Address", addressEdit, false, new Int32Validator(addressEdit, "The Address must be a valid number.", false)));
            bindings.Add(new StringPropertyBinding(items, "Format", formatEdit, true, new FormatValidator(formatEdit, "The Format, if specified, must be in the format %[length].[layout].", true)));
            BindLimit("LowerLimit", lowerLimitEdit, "The Lower limit");
            BindLimit("UpperLimit", upperLimitEdit, "The Upper limit");
            dataTypeEdit.SelectedIndexChanged += delegate { SetLimitRange(); };
        }

        /// <summary>A limit, which must lie within the range of the data type chosen.</summary>
        protected void BindLimit(string propertyName, TextEdit edit, string label)
        {
            DoubleValidator validator = new DoubleValidator(edit, label + " must be a number within the range of the data type.", items.Length > 1);
            limitValidators.Add(validator);
            bindings.Add(new DoublePropertyBinding(items, propertyName, edit, validator));
        }

        protected void BindDouble(string propertyName, TextEdit edit, string label)
        {
            bindings.Add(new DoublePropertyBinding(items, propertyName, edit, new DoubleValidator(edit, label + " must be a valid number.", items.Length > 1)));
        }

        protected void BindInt32(string propertyName, TextEdit edit, string label)
        {
            bindings.Add(new Int32PropertyBinding(items, propertyName, edit, new Int32Validator(edit, label + " must be a valid number.", items.Length > 1)));
        }

        /// <summary>Shows the items in the controls, once every binding is made.</summary>
        protected void WriteBindings()
        {
            foreach (IPropertyBinding binding in bindings)
            {
                binding.Write();
            }
            SetLimitRange();
            ShowInterfaceDatas();
        }

        /// <summary>
        /// The range of the data type chosen, or, while the items' types differ, the range they all
        /// allow. The bounds are taken as the edits show them: a float's range printed with 15
        /// digits lies just outside it.
        /// </summary>
        private void SetLimitRange()
        {
            DataType[] types = dataTypeEdit.SelectedIndex >= 0 ? new DataType[] { (DataType)dataTypeEdit.SelectedIndex } : items.Select(item => item.DataType).ToArray();
            double minimum = double.Parse(types.Max(type => FormFunction.GetLowerLimit(type)).ToString());
            double maximum = double.Parse(types.Min(type => FormFunction.GetUpperLimit(type)).ToString());
            foreach (DoubleValidator validator in limitValidators)
            {
                validator.Minimum = minimum;
                validator.Maximum = maximum;
            }
        }

        private void ShowInterfaceDatas()
        {
            interfaceDataList.Items.Clear();
            foreach (InterfaceData data in interfaceDatas)
            {
                interfaceDataList.Items.Add(data.Identifier);
            }
        }

        /// <summary>
        /// Every failed rule is shown in one message and the dialog stays open; otherwise the
        /// controls are read into the items, with the IF_DATA list edited here.
        /// </summary>
        protected void okButton_Click(object sender, EventArgs e)
        {
            int[] addresses = items.Select(item => item.Address).ToArray();
            if (!ValidateAndRead(bindings))
            {
                DialogResult = DialogResult.None;
                return;
            }
            for (int i = 0; i < items.Length; i++)
            {
                // Building the project puts an item taken from a symbol back at base + global
                // offset + individual offset, so a new address is kept as its individual offset.
                if (!items[i].ManualFlag && items[i].Address != addresses[i])
                {
                    items[i].IndividualOffsetAddress = items[i].Address - items[i].BaseAddress - globalOffsetAddress;
                }
            }
            if (items.Length == 1)
            {
                items[0].InterfaceDatas.Clear();
                items[0].InterfaceDatas.AddRange(interfaceDatas);
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Validates every binding: the failed rules are shown in one message and false comes back.
        /// Otherwise the controls are read into the data. The property dialogs' OK runs through it.
        /// </summary>
        internal static bool ValidateAndRead(List<IPropertyBinding> bindings)
        {
            ValidationSummary summary = new ValidationSummary();
            foreach (IPropertyBinding binding in bindings)
            {
                try
                {
                    binding.Validate();
                }
                catch (ValidationException exception)
                {
                    summary.Errors.Add(exception);
                }
            }
            if (summary.Errors.Count > 0)
            {
                MessageBox.Show(summary.ToString(), "Error", MessageBoxButtons.OK);
                return false;
            }
            foreach (IPropertyBinding binding in bindings)
            {
                binding.Read();
            }
            return true;
        }

        protected void addInterfaceDataButton_Click(object sender, EventArgs e)
        {
            InterfaceData data = new InterfaceData();
            using (InterfaceDataForm form = new InterfaceDataForm(data, interfaceDatas, interfaceDataHistory))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    interfaceDatas.Add(data);
                    ShowInterfaceDatas();
                }
            }
        }

        protected void editInterfaceDataButton_Click(object sender, EventArgs e)
        {
            if (interfaceDataList.SelectedIndex >= 0)
            {
                using (InterfaceDataForm form = new InterfaceDataForm(interfaceDatas[interfaceDataList.SelectedIndex], interfaceDatas, interfaceDataHistory))
                {
                    form.ShowDialog(this);
                }
            }
        }

        protected void removeInterfaceDataButton_Click(object sender, EventArgs e)
        {
            if (interfaceDataList.SelectedIndex >= 0)
            {
                interfaceDatas.RemoveAt(interfaceDataList.SelectedIndex);
                ShowInterfaceDatas();
            }
        }
    }
}
