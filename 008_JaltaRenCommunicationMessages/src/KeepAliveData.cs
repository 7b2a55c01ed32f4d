/*
 * A keep-alive payload naming the sender by SerialNumber, with its remote endpoint as text and a
 * numeric Type code.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class KeepAliveData : IMessageData
    {
        public string SerialNumber { get; set; }

        public string RemoteEndPoint { get; set; }

        public int Type { get; set; }
    }
}
