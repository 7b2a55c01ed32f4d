/*
 * Holds the visitor form of an access profile precedence entry. It has the same group, area,
 * restriction, temperature and notify fields as AccessProfilePrecedence, but no working-time id.
 * It adds a restriction precedence type and a time restriction value.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessProfilePrecedenceVisitor : BaseEntity
    {
        [Field("CD_PERFIL_ACESSO_PRECEDE_VISIT")]
        public long Id { get; set; }
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }
        [Field("CD_AREA")]
        public int AreaId { get; set; }
        [Field("FL_RESTR_PRECEDENCIA")]
        public bool RestrictionPrecedence { get; set; }
        [Field("VL_TEMPERATURA_DE")]
        public decimal TemperatureFrom { get; set; }
        [Field("VL_TEMPERATURA_ATE")]
        public decimal TemperatureTo { get; set; }
        [Field("FL_NOTIFICA_MASC_TEMP")]
        public bool NotifyMaskTemperature { get; set; }
        [Field("TP_TIPO")]
        public TimeSlotTypeRestrictionPrecedenceTypeEnum RestrictionPrecedenceType { get; set; }
        /// <summary>
        /// This is the only virtual member in these entities, so a derived class can override how
        /// TimeRestriction is read or stored.
        /// </summary>
        [Field("DT_TEMPO_RESTRICAO")]
        public virtual DateTime TimeRestriction { get; set; }
    }
}
