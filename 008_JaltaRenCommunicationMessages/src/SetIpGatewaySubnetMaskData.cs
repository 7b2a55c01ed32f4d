namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetIpGatewaySubnetMaskData que herda IMessageData
    /// </summary>
    public class SetIpGatewaySubnetMaskData : IMessageData
    {
        /// <summary>
        /// Address values are kept as text and are not checked here.
        /// </summary>
        public string Ip { get; set; }
        public string Gateway { get; set; }
        public string SubnetMask { get; set; }
    }
}
