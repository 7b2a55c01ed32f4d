/*
 * Names the user authorization to remove by a RegistrationNumber string.
 */
namespace JaltaRen.Communication.Messages
{
    public class RemoveUserAuthorizeData : IMessageData
    {
        public string RegistrationNumber { get; set; }
    }
}
