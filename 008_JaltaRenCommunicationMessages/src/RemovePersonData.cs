/*
 * Identifies a person to remove by document, name, password, card and person number; CardId is
 * nullable, so a missing card is null rather than 0.
 */
namespace JaltaRen.Communication.Messages
{
    public class RemovePersonData : IMessageData
    {
        public string DocumentNumber { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public decimal? CardId { get; set; }

        public string PersonNumber { get; set; }

        public bool Is11CharsEnable { get; set; }

    }
}
