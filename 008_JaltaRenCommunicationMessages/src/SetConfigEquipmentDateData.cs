namespace JaltaRen.Communication.Messages
{
    /// <summary>
    ///  Classe do tipo SetConfigEquipmentDateData que herda IMessageData
    /// </summary>
    public class SetConfigEquipmentDateData : IMessageData
    {
    }
}
