/*
 * Exception type that only passes its message on to System.Exception.
 */
using System;

namespace ASAP2Generator.Ieee695
{
    public class SyntaxError : System.Exception
    {
        public SyntaxError(string message)
            : base(message)
        {
        }
    }
}
