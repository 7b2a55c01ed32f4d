/*
 * Data-contract enum with two door-opening kinds, both marked EnumMember and numbered from 1.
 */
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
    [DataContract]
    public enum OpenDoorType
    {
        [EnumMember]
        Common = 1,

        [EnumMember]
        Auxiliary = 2
    }
}
