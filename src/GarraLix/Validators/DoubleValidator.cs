/*
 * Checks that a control's trimmed text parses as a double within an inclusive minimum–maximum
 * range, and otherwise throws ValidationException with the configured message. With the
 * multi-items flag set, blank text passes.
 */
using System;

namespace GarraLix.Validators
{
    /// <summary>
    /// Summary description for DoubleValidator.
    /// </summary>
    public class DoubleValidator : ControlTextValidator
    {
        private bool bMultiItems = false;
        private double maximum;
        private double minimum;

        public DoubleValidator(System.Windows.Forms.Control control, string errorMessage, bool bMultiItems): base(control ,errorMessage)
        {
                // Without given limits the range covers every finite double, so only parsing can
                // fail.
                maximum = double.MaxValue;
                minimum = double.MinValue;
                this.bMultiItems = bMultiItems;
        }

        public DoubleValidator(System.Windows.Forms.Control control, string errorMessage, double minimum, double maximum, bool bMultiItems): base(control, errorMessage)
        {
                this.maximum = maximum;
                this.minimum = minimum;
                this.bMultiItems = bMultiItems;
        }
        public bool BMultiItems
        {
            get { return bMultiItems; }
            set { bMultiItems = value; }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        public override void Validate()
        {
            string s = Text;
            if (s != null)
                s = s.Trim();

            // bypass the multi items validation, else the validation sign on the control will be shown wrong
            if (bMultiItems == true && string.IsNullOrEmpty(s)==true)
            {
                return;
            }

            double value;
            // Parsing uses the current culture. Null text, and blank text without the multi-items
            // flag, fails TryParse. Both bounds are inclusive: with 0 and 10, "10" passes and
            // "10.5" fails.
            if (!double.TryParse(s, out value) || value < minimum || value > maximum)
            {
                throw new ValidationException(ErrorMessage);
            }
        }
    }
}
