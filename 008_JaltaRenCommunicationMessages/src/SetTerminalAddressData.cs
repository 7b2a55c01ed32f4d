namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetTerminalAddressData que herda IMessageData
    /// </summary>
    public class SetTerminalAddressData : IMessageData
    {
        /// <summary>
        /// New terminal address; no range check is made here.
        /// </summary>
        public int Address { get; set; }
    }
}
