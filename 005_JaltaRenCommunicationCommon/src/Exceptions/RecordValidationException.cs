/*
 * An exception that only forwards its message to the base Exception.
 */
using System;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class RecordValidationException : Exception
    {
        public RecordValidationException(string message) : base(message)
        {
        }
    }
}
