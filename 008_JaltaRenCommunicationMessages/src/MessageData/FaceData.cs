/*
 * Message payload pairing a face template string and its format name with a PIS and CPF.
 */
namespace JaltaRen.Communication.Messages.MessageData
{
    public class FaceData : IMessageData
    {
        public string FaceDataTemplate { get; set; }
        public string FaceTemplateFormat { get; set; }
        public string PIS { get; set; }
        public string Cpf { get; set; }
    }
}
