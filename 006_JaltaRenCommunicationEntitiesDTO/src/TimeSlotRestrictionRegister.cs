/*
 * Holds the same properties and field names as TimeSlotRestrictionAccess: a restriction id, a
 * start time, a control number, a repeat flag and the time control type. The two are separate
 * types, so a change to one does not carry over to the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TimeSlotRestrictionRegister : BaseEntity
    {
        [Field("CD_PERFIL_ACESSO_RESTRICAO")]
        public long AccessProfileRestrictionId { get; set; }

        [Field("DT_INICIO_FAIXA")]
        public DateTime TimeSlotInitial { get; set; }

        [Field("NU_CONTROLE")]
        public int ControlNumber { get; set; }

        [Field("FL_REPETE_RESTRICAO")]
        public bool RepeatRestriction { get; set; }

        [Field("TP_CONTROLE_TEMPO")]
        public ControlTimeTypeEnum ControlTimeType { get; set; }
    }
}
