/*
 * A per-rule message pair, one text for blocked access and one for granted access, valid between
 * two dates, with an allowed display count and a current count.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class PersonMessage : BaseEntity
    {
        [Field("CD_MSG_ACESSO_REGRA")]
        public int RuleId { get; set; }

        [Field("DS_MENSAGEM_BLOQUEADO")]
        public string BlockedMessage { get; set; }

        [Field("DS_MENSAGEM_PERMITIDO")]
        public string GrantedMessage { get; set; }

        [Field("DT_INICIAL")]
        public DateTime ValidFrom { get; set; }

        [Field("DT_FINAL")]
        public DateTime ValidTo { get; set; }

        [Field("QT_EXIBICAO")]
        public int AllowedQuantity { get; set; }

        /// <summary>
        /// Nullable, unlike AllowedQuantity, so the current count can read as null rather than 0.
        /// </summary>
        [Field("QT_EXIBICOES")]
        public int? CurrentExibitionQuantity { get; set; }
    }
}
