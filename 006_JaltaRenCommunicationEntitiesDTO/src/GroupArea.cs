/*
 * Links one group to one area by their integer keys, with IsOriginArea held as an int flag rather
 * than a bool.
 */
using Platform.Reflections.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class GroupArea : BaseEntity
    {
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        [Field("CD_AREA")]
        public int AreaId { get; set; }

        [Field("FL_AREA_ORIGEM")]
        public int IsOriginArea { get; set; }
    }
}
