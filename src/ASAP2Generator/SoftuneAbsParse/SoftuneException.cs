/*
 * Exception carrying only a message, internal to this assembly.
 */
using System;

namespace ASAP2Generator.SoftuneAbsParse
{
    class SoftuneException : Exception
    {
        public SoftuneException(string message)
            : base(message)
        {

        }
    }
}
