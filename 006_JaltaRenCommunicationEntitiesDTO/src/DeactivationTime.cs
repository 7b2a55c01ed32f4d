/*
 * Holds one ordered from/to time pair of a deactivation setting for an equipment configuration.
 * Every property is a DataMember, but PassTimeFrom and PassTimeTo have no Field attribute, so they
 * are serialized yet pair with no field name.
 */
using System;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    [DataContract()]
    public class DeactivationTime : BaseEntity
    {
        [DataMember()]
        [Field("CD_CONFIG_EQUIPAMENTO")]
        public int SystemConfigurationId { get; set; }
        [DataMember()]
        [Field("NU_ORDEM_HORA")]
        public int OrderTimeNumber { get; set; }
        [DataMember()]
        [Field("HR_DESATIVACAO_DE")]
        public DateTime DeactivationTimeFrom { get; set; }
        [DataMember()]
        [Field("HR_DESATIVACAO_ATE")]
        public DateTime DeactivationTimeTo { get; set; }
        [DataMember()]
        public bool PassTimeFrom { get; set; }
        [DataMember()]
        public bool PassTimeTo { get; set; }
    }
}
