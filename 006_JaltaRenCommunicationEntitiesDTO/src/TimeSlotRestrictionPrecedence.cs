/*
 * A precedence rule for an access profile over one shift and one time slot, with a rule type, a
 * type kind and a time restriction, each paired with a named field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TimeSlotRestrictionPrecedence : BaseEntity
    {
        [Field("CD_PERFIL_ACESSO_PRECEDENCIA")]
        public long AccessProfilePrecedenceId { get; set; }

        [Field("CD_TURNO")]
        public int ShiftId { get; set; }

        [Field("CD_FAIXA_HORARIA")]
        public int TimeSlotId { get; set; }

        [Field("TP_REGRA")]
        public TimeSlotRoleRestrictionPrecedenceTypeEnum TimeSlotRoleRestrictionPrecedenceType { get; set; }

        [Field("TP_TIPO")]
        public TimeSlotTypeRestrictionPrecedenceTypeEnum TimeSlotTypeRestrictionPrecedenceType { get; set; }

        /// <summary>
        /// TimeRestriction is the only virtual property here, so a derived class can override how
        /// it is read or set.
        /// </summary>
        [Field("DT_TEMPO_RESTRICAO")]
        public virtual DateTime TimeRestriction { get; set; }
    }
}
