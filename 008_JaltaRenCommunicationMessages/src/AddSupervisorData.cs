/*
 * Registers a supervisor with a code, a password and two document numbers. It also carries four
 * permission flags, an Is11CharsEnable switch and a nested AddPersonData that stays null unless
 * assigned.
 */
namespace JaltaRen.Communication.Messages
{
    public class AddSupervisorData : IMessageData
    {
        public string Code { get; set; }

        public string Password { get; set; }

        public string DocumentNumber { get; set; }

        public string CpfNumber { get; set; }

        public bool HasTechnicalMenuPermission { get; set; }

        public bool HasChangeDateAndTimePermission { get; set; }

        public bool HasOperationsWithPendrivePermission { get; set; }

        public bool HasReplacePaperRollPermission { get; set; }

        public bool Is11CharsEnable { get; set; }

        public AddPersonData PersonData { get; set; }
    }
}
