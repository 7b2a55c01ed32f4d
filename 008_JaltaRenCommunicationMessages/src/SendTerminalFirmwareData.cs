namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendTerminalFirmwareData que herda SendFirmwareOrBootloaderData 
    /// </summary>
    public class SendTerminalFirmwareData : SendFirmwareOrBootloaderData, IMessageData
    {
    }
}
