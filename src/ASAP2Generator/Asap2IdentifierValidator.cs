/*
 * Checks a control's text against an identifier pattern through the RegexValidator base; when
 * built as optional, a null or empty text skips the check and passes.
 */
using System.Windows.Forms;
using GarraLix.Validators;

namespace ASAP2Generator
{
    public class Asap2IdentifierValidator : RegexValidator
    {
        /// <summary>
        /// A letter or underscore, then letters, digits, underscores or brackets, with
        /// dot-separated segments: "a_1.b[2]" matches, "1a" does not.
        /// </summary>
        private const string identifierPattern = @"^[_a-zA-Z][_\[\]a-zA-Z0-9]*(\.[_\[\]a-zA-Z0-9]*)*$";
        private bool optional;

        public Asap2IdentifierValidator(Control control, string errorMessage, bool optional) :
            base(control, identifierPattern, errorMessage)
        {
            this.optional = optional;
        }

        public override void Validate()
        {
            if (!optional || !string.IsNullOrEmpty(Control.Text))
                base.Validate();
        }
    }
}
