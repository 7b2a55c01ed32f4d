/*
 * Records a person's last access in a group and area. It holds the last access, last registry and
 * last batch access times, whether a mask was used, and the last temperature. The times and the
 * temperature are nullable, so a row may lack any of them.
 */
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Último acesso de uma pessoa.
    /// </summary>
    public class PersonAccess : BaseEntity
    {
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        [Field("CD_AREA")]
        public int AreaId { get; set; }

        [Field("DT_ULTIMO_ACESSO")]
        public DateTime? LastAccessDateTime { get; set; }

        [Field("DT_ULTIMO_PONTO")]
        public DateTime? LastRegistryDateTime { get; set; }

        [Field("FL_ULTIMO_COM_MASCARA")]
        public bool LastUsedMask { get; set; }

        [Field("VL_ULTIMO_TEMPERATURA")]
        public decimal? LastTemperature { get; set; }

        [Field("DT_ULTIMO_ACESSO_BATCH")]
        public DateTime? LastAccessBatchDateTime { get; set; }
    }
}
