/*
 * Represents one group record keyed by Id, with time-zone and daylight-saving settings. Equality
 * and hashing both use Id alone, so lists and hash collections treat two instances with the same
 * Id as the same group whatever their other properties hold. Unlike Equipment, it has no
 * [DataContract] markings.
 */
using Platform.Reflections.DataAnnotations;
using System;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class Group : BaseEntity
    {
        [Field("CD_GRUPO")]
        public int Id { get; set; }

        [Field("NU_GRUPO")]
        public int Number { get; set; }

        [Field("DS_GRUPO")]
        public string Description { get; set; }

        [Field("FL_CONTROLA_VEICULO")]
        public bool ControlsVehicle { get; set; }

        [Field("FL_TEM_AREA_DESTINO")]
        public bool HasDestinationArea { get; set; }

        [Field("NU_FUSO_HORARIO")]
        public int TimeZone { get; set; }

        [Field("FL_RESPEITA_HORARIO_VERAO")]
        public bool AdjustDST { get; set; }

        /// <summary>
        /// DaylightStart and DaylightEnd are nullable and may be empty even when AdjustDST is true;
        /// this class does not tie the three together.
        /// </summary>
        [Field("DT_HORARIO_VERAO_INICIO")]
        public virtual DateTime? DaylightStart { get; set; }

        [Field("DT_HORARIO_VERAO_FIM")]
        public virtual DateTime? DaylightEnd { get; set; }

        [Field("TP_CONTROLA_SORTEIO")]
        public virtual GroupControlSortitionTypeEnum GroupControlSortitionType { get; set; }

        [Field("FL_GRUPO_IXVEREN_UNISOLUTION")]
        public bool GroupIxverentionUS { get; set; }

        /// <summary>
        /// The as cast gives null for a null or non-Group argument, so the result is false; an
        /// instance of a type derived from Group with the same Id compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as Group;
            return item != null && item.Id == Id;
        }

        /// <summary>
        /// Agrees with Equals, so equal Ids give equal hashes. Changing Id while the object is in a
        /// HashSet or used as a dictionary key leaves it stored under the old hash, and lookups
        /// then miss it.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
