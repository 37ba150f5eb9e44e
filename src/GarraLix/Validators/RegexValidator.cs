/*
 * Checks a control's text against a regular expression and throws ValidationException with the
 * configured message when the check fails.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace GarraLix.Validators
{
    public class RegexValidator : ControlTextValidator
    {
        private bool optional = false;
        private Regex regex;
        public RegexValidator(Control control, string pattern, string errorMessage)
            : base(control, errorMessage)
        {
            this.regex = new Regex(pattern);
        }

        public RegexValidator(Control control, string pattern, bool optional, string errorMessage)
            : base(control, errorMessage)
        {
            this.regex= new Regex(pattern);
            this.optional = optional;
        }

        public override void Validate()
        {
            string trimmed = this.Text.Trim();
            // Blank or whitespace-only text fails unless optional; other text must match, tested
            // on the untrimmed text, so with pattern ^\d+$ the text " 12" fails. IsMatch accepts a
            // match anywhere unless the pattern is anchored.
            if ((string.IsNullOrEmpty(trimmed) && !optional) || (!string.IsNullOrEmpty(trimmed) && !regex.IsMatch(this.Text)))
                throw new ValidationException(this.ErrorMessage);
        }
    }
}
