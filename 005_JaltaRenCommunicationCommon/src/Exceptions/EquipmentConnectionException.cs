/*
 * Wraps an underlying exception with a message, passing both unchanged to the base Exception.
 */
using System;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class EquipmentConnectionException : Exception
    {
        public EquipmentConnectionException(string message, Exception innerException)
            : base(message, innerException) { }
    }
}
