using System;
using System.Collections.Generic;
using System.Text;

namespace GarraLix.Validators
{
    /// <summary>
    /// Summary description for ValidationSummary.
    /// </summary>
    public class ValidationSummary
    {
        /// <summary>
        /// Errors returns this live list, and callers add to it directly.
        /// </summary>
        private List<ValidationException> errors = new List<ValidationException>();

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>The errors.</value>
        public List<ValidationException> Errors
        {
            get { return errors; }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            // Zero errors gives "<empty>" and one error gives its bare message. Two errors A and B
            // give "Please correct the following errors:\n • A\n • B\n".
            switch (errors.Count)
            {
                case 0:
                    return "<empty>";
                case 1:
                    return errors[0].Message;
                default:
                    StringBuilder builder = new StringBuilder("Please correct the following errors:\n");
                    foreach (ValidationException ex in errors)
                        builder.AppendFormat(" • {0}\n", ex.Message);

                    return builder.ToString();
            }
        }
    }
}
