/*
 * Describes a serializable equipment group with its number, description and list of group areas.
 */
using System.Collections.Generic;

namespace JaltaRen.SharedTypes.DTO
{
    [System.Serializable]
    public class EquipmentGroupDto
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null until assigned.
        /// </summary>
        public IList<GroupAreaDto> GroupAreas { get; set; }
        public bool HasDestinationArea { get; set; }
    }
}
