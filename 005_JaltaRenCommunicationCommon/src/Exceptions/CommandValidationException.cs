/*
 * Exception that carries a command result status; the constructor passes no message, so Status
 * holds the detail.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class CommandValidationException : Exception
    {
        public CommandResultStatusEnum Status { get; set; }
        public CommandValidationException(CommandResultStatusEnum status)
        {
            this.Status = status;
        }
    }
}
