/*
 * Plain data holder for a hardware id, processed and sent item counts, an optional request message
 * type (null when absent) and an access event type. The constructor sets all five, and each stays
 * publicly settable afterwards.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Provider.CM3
{
    public class CM3CollectConfirmationVO
    {
        public int HardwareId { get; set; }
        public int ItemsProcessedCount { get; set; }
        public int ItemsSentCount { get; set; }
        public MessageType? RequestMessageType { get; set; }
        public AccessEventType AccessEventType { get; set; }

        public CM3CollectConfirmationVO(int hardwareId, int itemsProcessedCount, int itemsSentCount, MessageType? requestMessageType, AccessEventType accessEventType)
        {
            this.HardwareId = hardwareId;
            this.ItemsProcessedCount = itemsProcessedCount;
            this.ItemsSentCount = itemsSentCount;
            this.RequestMessageType = requestMessageType;
            this.AccessEventType = accessEventType;
        }
    }
}
