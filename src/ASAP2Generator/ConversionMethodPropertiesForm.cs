/*
 * Sets up a dialog that ties each ConversionMethod property to an editor control with its
 * validators. It fills those controls from the items and enables only the controls that the
 * selected conversion type uses. On OK it validates all bindings and reads them back. The bindings
 * list is built once in the constructor and reused by the OK handler, so every binding must be
 * added before the Write loop runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraLix.PropertyBindings;
using GarraLix.Validators;

namespace ASAP2Generator
{
    /// <summary>
    /// Edits the properties of one ConversionMethod or of several together. The type enables what
    /// it uses: the table for TAB_INTP, TAB_NOINTP and TAB_VERB, the coefficients for RAT_FUNC and
    /// the formulas for FORM.
    /// </summary>
    public partial class ConversionMethodPropertiesForm : XtraForm
    {
        /// <summary>
        /// Filled only in the constructor; the OK handler validates and reads exactly this set, so
        /// a control whose binding is not added here is neither checked nor saved.
        /// </summary>
        private List<IPropertyBinding> bindings = new List<IPropertyBinding>();
        private TextEdit[] coefficientEdits;

        /// <summary>
        /// Wraps the single item in a one-element array, so multi stays false and the shared
        /// constructor handles both cases.
        /// </summary>
        public ConversionMethodPropertiesForm(ConversionMethod item, string title, List<VerbalConversionTable> verbalConversionTables, Dictionary<string, object> usedNames, List<string> reservedWords)
            : this(new ConversionMethod[] { item }, title, verbalConversionTables, usedNames, reservedWords)
        {
        }

        public ConversionMethodPropertiesForm(ConversionMethod[] items, string title, List<VerbalConversionTable> verbalConversionTables, Dictionary<string, object> usedNames, List<string> reservedWords)
        {
            InitializeComponent();
            Text = title;
            // With several items this flag goes to each coefficient validator, so the coefficient
            // checks can differ from single-item editing.
            bool multi = items.Length > 1;
            // The array order must match the letters in "ABCDEF" below: index 0 pairs
            // coefficientAEdit with CoefficientA, and index 5 pairs coefficientFEdit with
            // CoefficientF.
            coefficientEdits = new TextEdit[] { coefficientAEdit, coefficientBEdit, coefficientCEdit, coefficientDEdit, coefficientEEdit, coefficientFEdit };
            // Enum.GetNames lists names in value order, so the combo index equals the enum value
            // only while ConversionType runs 0, 1, 2 and so on without gaps; the enable logic
            // below depends on this.
            conversionTypeEdit.Properties.Items.AddRange(Enum.GetNames(typeof(ConversionType)));
            foreach (VerbalConversionTable table in verbalConversionTables)
            {
                conversionTableEdit.Properties.Items.Add(table.Name);
            }

            // The Name gets three checks: an ASAP2 identifier, unique against usedNames, and not
            // one of reservedWords.
            StringPropertyBinding name = new StringPropertyBinding(items, "Name", nameEdit, false, new Asap2IdentifierValidator(nameEdit, "The Name must be an ASAP2 identifier.", false));
            name.Validators.Add(new UniqueValueValidator(nameEdit, usedNames, "The Name must be unique within the project."));
            name.Validators.Add(new UniqueValueValidator(nameEdit, reservedWords, "The Name can not be an ASAP2 reserved word."));
            bindings.Add(name);
            bindings.Add(new StringPropertyBinding(items, "LongIdentifier", longIdentifierEdit));
            bindings.Add(new EnumPropertyBinding(items, "ConversionType", conversionTypeEdit));
            bindings.Add(new StringPropertyBinding(items, "Format", formatEdit, true, new FormatValidator(formatEdit, "The Format must be in the format %[length].[layout].", false)));
            bindings.Add(new StringPropertyBinding(items, "Unit", unitEdit));
            bindings.Add(new StringPropertyBinding(items, "ConversionTable", conversionTableEdit));
            bindings.Add(new StringPropertyBinding(items, "Formula", formulaEdit, true, new FormulaValidator(formulaEdit, "The Formula may only hold x, numbers and operators.", false, false)));
            bindings.Add(new StringPropertyBinding(items, "Formula_Inv", inverseFormulaEdit, true, new FormulaValidator(inverseFormulaEdit, "The Inverse formula may only hold x, y, n, numbers and operators.", true, true)));
            for (int i = 0; i < coefficientEdits.Length; i++)
            {
                // For example, i = 2 gives "C", which binds CoefficientC to coefficientCEdit with
                // the message "Coefficient C must be a valid number.".
                string coefficient = "ABCDEF".Substring(i, 1);
                bindings.Add(new DoublePropertyBinding(items, "Coefficient" + coefficient, coefficientEdits[i], new DoubleValidator(coefficientEdits[i], "Coefficient " + coefficient + " must be a valid number.", multi)));
            }

            foreach (IPropertyBinding binding in bindings)
            {
                binding.Write();
            }
            // Runs after the writes so it reads the ConversionType that the bindings just put into
            // conversionTypeEdit, setting the initial enabled states.
            conversionTypeEdit_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void conversionTypeEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = conversionTypeEdit.SelectedIndex;
            // This range test assumes TAB_INTP through TAB_VERB are consecutive enum values. A
            // SelectedIndex of -1 fails every test here, so all type-specific controls are
            // disabled.
            conversionTableEdit.Enabled = type >= (int)ConversionType.TAB_INTP && type <= (int)ConversionType.TAB_VERB;
            formulaEdit.Enabled = inverseFormulaEdit.Enabled = type == (int)ConversionType.FORM;
            foreach (TextEdit edit in coefficientEdits)
            {
                edit.Enabled = type == (int)ConversionType.RAT_FUNC;
            }
        }

        /// <summary>
        /// Every binding is validated first; any error is shown and keeps the dialog open, else all
        /// values are written back and the dialog closes with OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // ValidateAndRead is expected to report errors itself; returning here leaves
            // DialogResult unset, so the dialog stays open.
            if (!ItemPropertiesForm.ValidateAndRead(bindings))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
