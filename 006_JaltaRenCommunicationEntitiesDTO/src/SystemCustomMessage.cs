/*
 * A custom message text keyed by MessageType, an int paired with the message's id field.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class SystemCustomMessage : BaseEntity
    {
        [Field("CD_MENSAGEM_PERSONALIZADA")]
        public int MessageType { get; set; }

        [Field("DS_MENSAGEM")]
        public string Message { get; set; }
    }
}
