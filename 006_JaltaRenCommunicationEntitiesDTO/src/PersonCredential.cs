/*
 * Joins a person to a credential and carries a copy of the credential's number, status, technology
 * and duration, together with start and end dates and the id of an original credential.
 */
using JaltaRen.SharedTypes.Enums;
using System;
namespace JaltaRen.Communication.Entities.DTO
{
    public class PersonCredential : BaseEntity
    {
        #region Properties

        [Field("CD_CREDENCIAL")]
        public decimal CredentialId { get; set; }

        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        [Field("NU_CREDENCIAL")]
        public decimal CredencialNumber { get; set; }

        [Field("FL_BLOQUEADA")]
        public CredencialStatusTypeEnum CredentialStatus { get; set; }

        [Field("TP_TECNOLOGIA")]
        public TechnologyTypeEnum TechnologyType { get; set; }

        [Field("FL_PERMANENTE")]
        public DurationTypeEnum DurationType { get; set; }

        /// <summary>
        /// These DateTime values are non-nullable, so an unset date holds DateTime.MinValue instead
        /// of null, unlike the nullable dates on Credential.
        /// </summary>
        [Field("DT_INICIO")]
        public DateTime InitialDate { get; set; }

        [Field("DT_FIM")]
        public DateTime FinalDate { get; set; }

        [Field("HR_RECOLHIMENTO_COFRE")]
        public DateTime TimeCollectInSafe { get; set; }

        [Field("CD_CREDENCIAL_ORIGINAL")]
        public decimal OriginalCredentialId { get; set; }

        #endregion
    }
}
