using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Util;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendFirmwareData que herda SendFirmwareOrBootloaderData 
    /// </summary>
    public class SendFirmwareData : SendFirmwareOrBootloaderData, IMessageData
    {   
    }
}
