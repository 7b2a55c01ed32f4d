namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendFirmwareOrBootloaderData que herda IMessageData
    /// </summary>
    public abstract class SendFirmwareOrBootloaderData : IMessageData
    {

        /// <summary>
        /// One packet of a firmware or bootloader image; NumPacket is this packet's position among
        /// TotalPackets.
        /// </summary>
        public int TotalPackets { get; set; }
        public int NumPacket { get; set; }
        public string Content { get; set; }
        public byte[] ContentBytes { get; set; }
    }
}
