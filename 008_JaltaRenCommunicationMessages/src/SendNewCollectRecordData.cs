namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendNewCollectRecordData que implementa IMessageData
    /// </summary>
    public class SendNewCollectRecordData : IMessageData
    {
    }
}
