/*
 * Exception thrown by validators to report a failed check with its message.
 */
using System;

namespace GarraLix.Validators
{
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        { }
    }
}
