/*
 * Base for validators that check a control's Text at the moment Validate runs; the control can be
 * replaced after construction.
 */
using System.Windows.Forms;

namespace GarraLix.Validators
{
    public abstract class ControlTextValidator : Validator
    {
        public ControlTextValidator(Control control, string errorMessage)
            : base(errorMessage)
        {
            this.control = control;
        }

        private Control control;

        public Control Control
        {
            set
            {
                control = value;
            }
            get
            {
                return control;
            }
        }

        protected string Text
        {
            get
            {
                return control.Text;
            }
        }

    }
}
