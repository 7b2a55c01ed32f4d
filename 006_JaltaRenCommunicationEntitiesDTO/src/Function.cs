/*
 * Describes one function of a function set as a serializable data contract. It holds the
 * function's numeric code and display text, plus boolean switches for activation, card-list
 * checks, door or lock actuation, time-slot validation, protection, keyboard access, which records
 * are stored, and the start and end of exceptional authorizations. Every property carries both
 * DataMember and Field, so it travels in serialized copies and is also paired with a named field.
 */
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// DataContract means DataContractSerializer writes only members marked DataMember, so a new
    /// property added here without that attribute is left out of serialized copies.
    /// </summary>
    [DataContract]
    public class Function : BaseEntity
    {

        [DataMember]
        [Field("CD_CONJUNTO_FUNCOES")]
        public int FunctionSetId { get; set; }
        
        [DataMember]
        [Field("NU_FUNCAO")]
        public int Code { get; set; }

        [DataMember]
        [Field("NM_FUNCAO")]
        public string Text { get; set; }

        [DataMember]
        [Field("FL_ATIVADA")]
        public bool IsActivated { get; set; }

        [DataMember]
        [Field("FL_CHECA_LISTA")]
        public bool InquireCardList { get; set; }

        [DataMember]
        [Field("FL_ACIONAMENTO")]
        public bool ActivatesDoorOrLock { get; set; }

        [DataMember]
        [Field("FL_VALIDA_HORARIO")]
        public bool MakeTimeSlotValid { get; set; }

        [DataMember]
        [Field("FL_PROTEGIDA")]
        public bool ProtectedFunction { get; set; }

        [DataMember]
        [Field("FL_TECLADO_HABILITADO")]
        public bool AllowAccessThroughKeyboard { get; set; }

        [DataMember]
        [Field("FL_ARMAZENA_BLOQUEADO")]
        public bool StoreBlockedRecords { get; set; }

        [DataMember]
        [Field("FL_ARMAZENA_LIBERADO")]
        public bool StoreAllowedRecords { get; set; }

        /// <summary>
        /// The individual start, group start and group end flags are separate bools, so one
        /// function can set any combination of them.
        /// </summary>
        [DataMember]
        [Field("FL_AUTOR_EXCEP_INDIVIDUAL")]
        public bool StartsIndividualAuthorization { get; set; }

        [DataMember]
        [Field("FL_INICIO_AUTOR_EXCEP_GRUPO")]
        public bool StartsGroupAuthorization { get; set; }

        [DataMember]
        [Field("FL_FIM_AUTOR_EXCEP_GRUPO")]
        public bool EndsGroupAuthorization { get; set; }
    }
}
