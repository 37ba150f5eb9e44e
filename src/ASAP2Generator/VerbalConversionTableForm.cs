using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one VerbalConversionTable or of several together, with its rows in a
    /// grid: each row's input is one number or a range "low,high".
    /// </summary>
    public partial class VerbalConversionTableForm : XtraForm
    {
        private List<IPropertyBinding> bindings = new List<IPropertyBinding>();

        public VerbalConversionTableForm(VerbalConversionTable item, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
            : this(new VerbalConversionTable[] { item }, title, usedNames, reservedWords)
        {
        }

        public VerbalConversionTableForm(VerbalConversionTable[] items, string title, Dictionary<string, object> usedNames, List<string> reservedWords)
        {
            InitializeComponent();
            Text = title;
            // TableValueBinding asks the grid's Tag whether outputs must be numbers.
            valuesGrid.Tag = numericalCheck;

            StringPropertyBinding name = new StringPropertyBinding(items, "Name", nameEdit, false, new Asap2IdentifierValidator(nameEdit, "The Name must be an ASAP2 identifier.", false));
            name.Validators.Add(new UniqueValueValidator(nameEdit, usedNames, "The Name must be unique within the project."));
            name.Validators.Add(new UniqueValueValidator(nameEdit, reservedWords, "The Name can not be an ASAP2 reserved word."));
            bindings.Add(name);
            bindings.Add(new StringPropertyBinding(items, "LongIdentifier", longIdentifierEdit));
            bindings.Add(new StringPropertyBinding(items, "DefaultValue", defaultValueEdit));
            bindings.Add(new BoolPropertyBinding(items, "Numerical", numericalCheck));
            bindings.Add(new BoolPropertyBinding(items, "Interpolation", interpolationCheck));
            bindings.Add(new TableValueBinding(items, "Values", valuesGrid));

            foreach (IPropertyBinding binding in bindings)
            {
                binding.Write();
            }
        }

        /// <summary>
        /// Reads a table row's input: one number, or a range "low,high" with low not above high.
        /// A single number gives it as both ends.
        /// </summary>
        public static bool GenInputPair(string input, out int in1, out int in2)
        {
            string[] parts = (input ?? "").Split(',');
            in2 = 0;
            if (parts.Length > 2 || !int.TryParse(parts[0], out in1))
            {
                in1 = 0;
                return false;
            }
            in2 = in1;
            return parts.Length == 1 || (int.TryParse(parts[1], out in2) && in1 <= in2);
        }

        private void removeRowButton_Click(object sender, EventArgs e)
        {
            DataView view = (DataView)valuesGrid.DataSource;
            int[] rows = valuesGridView.GetSelectedRows();
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                view.Table.Rows.Remove(view[rows[i]].Row);
            }
            valuesGrid.RefreshDataSource();
        }

        /// <summary>
        /// Every binding is validated first; any error is shown and keeps the dialog open, else all
        /// values are written back and the dialog closes with OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            valuesGrid.EndEdit();
            if (!ItemPropertiesForm.ValidateAndRead(bindings))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
