/*
 * Validates by calling the handlers given to it; Validate raises no error itself, so any failure
 * has to come from a handler.
 */
using System;

namespace GarraLix.Validators
{
    public class CallbackValidator : Validator
    {
        private EventHandler<EventArgs> validate;
        public CallbackValidator(EventHandler<EventArgs> eventHandler)
        {
            ValidateEventHandler += eventHandler;
        }
        
        public event EventHandler<EventArgs> ValidateEventHandler
        {
            // Adding and removing take a lock on this instance so concurrent changes to the
            // delegate chain are serialized.
            add
            {
                lock (this)
                {
                    validate += value;
                }
            }

            remove
            {
                lock (this)
                {
                    validate -= value;
                }
            }
        }

        public override void Validate()
        {
            // With no handlers, Validate passes silently.
            if (validate != null)
                validate(this, EventArgs.Empty);
        }
    }
}
