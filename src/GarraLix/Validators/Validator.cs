/*
 * Base for validators: it holds the message to report and leaves Validate to subclasses.
 */
namespace GarraLix.Validators
{
    public abstract class Validator : IValidator
    {
        /// <summary>
        /// Leaves the message null until ErrorMessage is set.
        /// </summary>
        public Validator()
        {
        }

        public Validator(string errorMessage)
        {
            this.errorMessage = errorMessage;
        }

        private string errorMessage;

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        public abstract void Validate();
    }
}
