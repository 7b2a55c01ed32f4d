/*
 * Bootloader payload for a terminal, adding a short Address in the range -32768 to 32767.
 */
namespace JaltaRen.Communication.Messages
{
    public class SendBootloaderDataToTerminal : SendFirmwareOrBootloaderData, IMessageData
    {
        public short Address { get; set; }
    }
}
