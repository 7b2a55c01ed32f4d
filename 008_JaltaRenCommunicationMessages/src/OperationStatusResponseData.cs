/*
 * An operation status reply with a nullable operation mode, which can be left unset, and the
 * bootloader version as text.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class OperationStatusResponseData : IMessageData
    {
        public EquipmentModeTypeEnum? OperationModeType { get; set; }
        public string BootloaderVersion { get; set; }
    }
}
