/*
 * An exception that carries the access validation status for a failure; it passes no message, so
 * Exception's default message applies.
 */
using System;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class AccessValidationException : Exception
    {
        public AccessValidationStatusTypeEnum EventType { get; set; }

        public AccessValidationException(AccessValidationStatusTypeEnum eventType)
        {
            EventType = eventType;
        }
    }
}
