namespace JaltaRen.Communication.Messages
{
    ///<summary>
    ///Classe do tipo SetMACAddressData que herda IMessageData
    /// </summary>
    public class SetMACAddressData : IMessageData
    {
        /// <summary>
        /// MAC address is kept as text and is not checked here.
        /// </summary>
        public string MACAddress { get; set; }
    }
}
