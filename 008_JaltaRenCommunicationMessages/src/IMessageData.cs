namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Marks a class as the payload of a message; MessageHelper maps each payload type to its
    /// message type.
    /// </summary>
    public interface IMessageData
    {
    }
}
