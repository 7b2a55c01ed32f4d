/*
 * Stores a visit's latest access for one group and area, keyed by integer ids, plus a contact
 * person's id. LastAccessDateTime and LastTemperature are nullable and stay null until a value is
 * set, while LastUsedMask defaults to false.
 */
using System;
using Platform.Reflections.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class VisitAccess : BaseEntity
    {
        [Field("CD_VISITA")]
        public long VisitId { get; set; }

        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        [Field("CD_AREA")]
        public int AreaId { get; set; }

        [Field("DT_ULTIMO_ACESSO")]
        public DateTime? LastAccessDateTime { get; set; }

        [Field("FL_ULTIMO_COM_MASCARA")]
        public bool LastUsedMask { get; set; }

        /// <summary>
        /// Decimal keeps a fractional reading such as 36.5 exactly; null means no temperature has
        /// been recorded.
        /// </summary>
        [Field("VL_ULTIMO_TEMPERATURA")]
        public decimal? LastTemperature { get; set; }

        [Field("CD_PESSOA_CONTATO")]
        public long PessonContactId { get; set; }
    }
}
