/*
 * Authorizes one registration number at one door under one time zone id.
 */
namespace JaltaRen.Communication.Messages
{
    public class UserAuthorizeData : IMessageData
    {
        public string RegistrationNumber { get; set; }
        public int TimeZoneId { get; set; }

        public short DoorId { get; set; }
    }
}
