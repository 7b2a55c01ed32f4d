/*
 * Bootloader upload payload that adds no members to SendFirmwareOrBootloaderData.
 */
namespace JaltaRen.Communication.Messages
{
    public class SendBootloaderData : SendFirmwareOrBootloaderData, IMessageData
    {        
    }
}
