/*
 * Links a person group to a group and area, with the allowed access count and the current count,
 * each paired with a named field.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class GroupPersonGroupArea : BaseEntity
    {
        [Field("CD_GRUPO_PESSOA")]
        public int GroupPersonId { get; set; }

        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        [Field("CD_AREA")]
        public int AreaId { get; set; }

        /// <summary>
        /// Plain int, so an unset count reads as 0.
        /// </summary>
        [Field("QT_ACESSO_PERMITIDO")]
        public int MaxAccessCount { get; set; }

        [Field("QT_ACESSO_ATUAL")]
        public int CurrentAccessCount { get; set; }
    }
}
