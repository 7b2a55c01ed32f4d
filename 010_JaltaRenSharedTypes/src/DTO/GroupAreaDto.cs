/*
 * Equipment group joined with an area, flagged as origin or not; [Serializable] allows binary and
 * XML runtime serialization.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.SharedTypes.DTO
{
    [Serializable]
    public class GroupAreaDto
    {
        public long EquipmentGroupId { get; set; }

        public long EquipmentGroupNumber { get; set; }

        public string EquipmentGroupDescription { get; set; }

        public AreaDto Area { get; set; }

        public bool IsOriginArea { get; set; }
    }
}
