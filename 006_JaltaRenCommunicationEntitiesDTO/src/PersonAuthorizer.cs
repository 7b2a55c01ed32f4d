using System;
namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Links a person to an authorizer with notification and approval rules. ReleaseTime is only
    /// meaningful for the rule that releases access after a delay, and stays null otherwise.
    /// </summary>
    public class PersonAuthorizer : BaseEntity
    {
        #region [Properties]

        /// <summary>
        /// Código da Pessoa
        /// </summary>
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        /// <summary>
        /// Código da Pessoa Autorizadora
        /// </summary>
        [Field("CD_PESSOA_AUTORIZADOR")]
        public long PersonAuthorizerId { get; set; }

        /// <summary>
        /// Notifica quando presente?
        /// </summary>
        [Field("TP_NOTIFICA_PRESENTE")]
        public JaltaRen.SharedTypes.Enums.PresentNotifiesTypeEnum PresentNotifies { get; set; }

        /// <summary>
        /// Notifica quando ausente?
        /// </summary>
        [Field("TP_NOTIFICA_AUSENTE")]
        public JaltaRen.SharedTypes.Enums.AbsentNotifiesTypeEnum AbsentNotifies { get; set; }

        /// <summary>
        /// Regra tempo de aprovação
        /// </summary>
        [Field("TP_REGRA")]
        public JaltaRen.SharedTypes.Enums.RuleTypeEnum Rule { get; set; }

        /// <summary>
        /// Tempo para liberação, caso a regra seja: "Liberar acesso após X minutos"
        /// </summary>
        [Field("DT_TEMPO_LIBERACAO")]
        public DateTime? ReleaseTime { get; set; }

        #endregion
    }
}
