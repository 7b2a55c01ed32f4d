namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Members with another spelling of the same item are aliases with its value. TCP_IP_Client and
    /// TCP_IP_Server are Tcp: AddCommunication starts the LPR and push listeners only for Tcp, while
    /// the CameraLPR and ZKAIPush drivers accept only TCP_IP_Client and TCP_IP_Server.
    /// </summary>
    public enum CommunicationTypeEnum
    {
        Listening = 0,
        NetworkRj45 = 1,
        NetworkRs232 = 2,
        Serial = 3,
        TCP = 4,
        Tcp = TCP,
        TCP_IP = 5,
        TCP_IP_Client = TCP,
        TCP_IP_Server = TCP
    }
}
