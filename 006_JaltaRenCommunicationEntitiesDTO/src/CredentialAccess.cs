/*
 * Links a credential to a group and an area and records the last access time and the last registry
 * time; both times are nullable, so a link with no recorded access can hold null.
 */
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class CredentialAccess : BaseEntity
    {
        #region Properties

        [Field("CD_CREDENCIAL")]
        public decimal CredentialId { get; set; }

        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        [Field("CD_AREA")]
        public int AreaId { get; set; }

        [Field("DT_ULTIMO_ACESSO")]
        public DateTime? LastAccessDateTime { get; set; }

        [Field("DT_ULTIMO_PONTO")]
        public DateTime? LastRegistryDateTime { get; set; }

        #endregion
    }
}
