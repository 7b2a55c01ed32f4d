/*
 * Identifies a credential to remove by its Code, its digit count and a DocumentNumber.
 */
using JaltaRen.Communication.Common.EnumType;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class RemoveCredentialData : IMessageData
    {
        public string Code { get; set; }

        public int DigitCount { get; set; }

        public string DocumentNumber { get; set; }
    }
}
