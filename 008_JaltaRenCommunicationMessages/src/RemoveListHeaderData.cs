/*
 * A list header payload with block number, digit count, funnel types for the list and for the
 * password, and three flags for access granted, version and password.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class RemoveListHeaderData : IMessageData
    {
        public int BlockNumber { get; set; }

        public int DigitCount { get; set; }

        public FunnelType FunnelList { get; set; }

        public FunnelType FunnelPassword { get; set; }

        public bool AccessGranted { get; set; }

        public bool ListVersion { get; set; }

        public bool ListPassword { get; set; }
    }
}
