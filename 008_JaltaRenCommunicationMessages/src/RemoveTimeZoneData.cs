/*
 * A time zone removal payload with an Id and an ExcludeAll flag, which default to 0 and false.
 */
using JaltaRen.Communication.Common.EnumType;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class RemoveTimeZoneData : IMessageData
    {
        public int Id { get; set; }

        public bool ExcludeAll { get; set; }
    }
}
