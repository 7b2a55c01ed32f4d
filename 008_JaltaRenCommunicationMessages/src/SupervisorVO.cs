/*
 * Supervisor record holding codes, password and CPF, four permission flags that default to false,
 * an optional PersonVO and a numeric Id; nothing links PersonData's fields to this record's.
 */
namespace JaltaRen.Communication.Messages
{
    public class SupervisorVO
    {
        public string Code { get; set; }
        public string Password { get; set; }
        public string DocumentNumber { get; set; }
        public string CpfNumber { get; set; }
        public bool HasTechnicalMenuPermission { get; set; }
        public bool HasChangeDateAndTimePermission { get; set; }
        public bool HasOperationsWithPendrivePermission { get; set; }
        public bool HasReplacePaperRollPermission { get; set; }
        public PersonVO PersonData { get; set; }
        public long Id { get; set; } 
        public SupervisorVO() { }
    }
}
