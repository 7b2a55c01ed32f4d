/*
 * Header of a list upload: a block number, funnel settings for the list and the password, and
 * flags for granted access, list version and list password.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class AddListHeaderData : IMessageData
    {
        public int BlockNumber { get; set; }

        public FunnelType FunnelList { get; set; }

        public FunnelType FunnelPassword { get; set; }

        public bool AccessGranted { get; set; }

        public bool ListVersion { get; set; }

        public bool ListPassword { get; set; }
    }
}
