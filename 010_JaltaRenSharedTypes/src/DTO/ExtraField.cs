/*
 * Value and type pair; only members marked [DataMember] take part in data contract serialization.
 */
using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO
{
    [DataContract]
    public class ExtraField
    {
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public ExtraFieldTypeEnum Type { get; set; }
    }
}
