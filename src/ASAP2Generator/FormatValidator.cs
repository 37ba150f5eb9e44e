/*
 * Checks a control's text against a printf-style format pattern; when built as optional, an empty
 * Text skips the check and passes.
 */
using System.Windows.Forms;
using GarraLix.Validators;

namespace ASAP2Generator
{
    public class FormatValidator : RegexValidator
    {
        /// <summary>
        /// A percent sign, optional width digits, a dot and at least one precision digit: "%8.3"
        /// and "%.2" match, "%8" does not.
        /// </summary>
        private const string pattern = @"^%\d*\.\d+$";
        private bool optional;

        public FormatValidator(Control control, string errorMessage, bool optional) :
            base(control, pattern, errorMessage)
        { this.optional = optional; }

        public override void Validate()
        {
            if (!optional || !string.IsNullOrEmpty(Text))
                base.Validate();
        }
    }
}
