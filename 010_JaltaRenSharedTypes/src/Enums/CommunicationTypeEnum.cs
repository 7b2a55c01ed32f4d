namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Members with another spelling of the same item are aliases with its value.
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
        TCP_IP_Client = 6,
        TCP_IP_Server = 7
    }
}
