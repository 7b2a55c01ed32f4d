/*
 * Reports the end of an access: code, event type, function, date and time, and terminal number.
 */
using System;
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class EndAccessData : IMessageData
    {
        public string Code { get; set; }

        public AccessEventType EndAccessEventType { get; set; }

        public string Function { get; set; }

        public DateTime DateAndTime { get; set; }

        public int TerminalNumber { get; set; }
    }
}
