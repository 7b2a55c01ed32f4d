/*
 * Groups a deactivation flag with lists of deactivation days and times. Only the flag is a
 * DataMember, so data-contract serialization leaves both lists out.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    [DataContract()]
    public class Deactivation : BaseEntity
    {
        [DataMember()]
        public bool deactivation { get; set; }
        public List<DeactivationDay> deactivationDays { get; set; }
        public List<DeactivationTime> deactivationTimes{ get; set; }
    }
}
