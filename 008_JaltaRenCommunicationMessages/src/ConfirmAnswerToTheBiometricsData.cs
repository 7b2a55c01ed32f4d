/*
 * Confirms a biometric packet, with the packet number, the total and a counter held as strings.
 */
namespace JaltaRen.Communication.Messages
{
    public class ConfirmAnswerToTheBiometricsData : IMessageData
    {
        public string TotalOfPackets { get; set; }

        public string NumberOfThePacket { get; set; }

        public string Counter { get; set; }
    }
}
