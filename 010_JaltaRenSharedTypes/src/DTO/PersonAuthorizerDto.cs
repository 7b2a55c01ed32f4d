using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// objeto DTO de autorizador
    /// </summary>
    public class PersonAuthorizerDto
    {

        #region properties

        /// <summary>
        /// Matricula do autorizador
        /// </summary>
        public long RegistrationNumber { get; set; }

        /// <summary>
        /// Notificações de visitas quando ele estiver presente. Valores: 0-Nenhuma, 1-(E-mail/SMS/Whatsapp/ Android/IOS), 2-(E-mail/SMS) , 3-(Android/IOS), 4-(SMS)
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [EnumDataType(typeof(PresentNotifiesTypeEnum))]
        public PresentNotifiesTypeEnum? PresentNotifies { get; set; }

        /// <summary>
        /// Notificações de visita quando ele estiver ausente. Valores: 0-Nenhuma, 1-(E-mail/SMS/Whatsapp/ Android/IOS), 2-(E-mail/SMS) , 3-(Android/IOS), 4-(SMS)
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [EnumDataType(typeof(AbsentNotifiesTypeEnum))]
        public AbsentNotifiesTypeEnum? AbsentNotifies { get; set; }

        /// <summary>
        /// Regras para as liberações das autorizações. 0-Nenhum. 1-Autorizador autoriza. 2-Encaminhador libera.
        /// </summary>
        [EnumDataType(typeof(RuleTypeEnum))]
        public RuleTypeEnum Rules { get; set; }

        /// <summary>
        /// Tempo de liberação das autorizações depois do Check-In. 0-Liberação imediata. 1-5 minutos, 2-10 minutos, 3-15 minutos, 4-20 minutos. 5-25 minutos. 6-30 minutos.
        /// </summary>
        public string ReleaseTime { get; set; }

        /// <summary>
        /// Lista de grupos do leitor biométrico ligados as Liberações do autorizador
        /// </summary>
        public List<PersonAuthorizerGroupDto> PersonAuthorizerGroups { get; set; }

        #endregion properties
    }
}
