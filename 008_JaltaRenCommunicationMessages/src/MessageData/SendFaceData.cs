/*
 * Message payload carrying a face string with PIS, person CPF and responsible CPF, all strings.
 */
namespace JaltaRen.Communication.Messages.MessageData
{ 
    public class SendFaceData : IMessageData
    {
        public string PIS { get; set; }
        public string CPFResponsavel { get; set; }
        public string Face { get; set; }
        public string Cpf { get; set; }
    }
}
