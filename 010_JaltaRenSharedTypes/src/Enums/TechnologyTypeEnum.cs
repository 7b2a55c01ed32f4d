/*
 * Data-contract card technology kinds numbered 1 to 5, each marked EnumMember so it is serialized
 * by name; a default 0 matches none of them.
 */
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
    [DataContract]
    public enum TechnologyTypeEnum
    {
        [EnumMember]
        BarCode = 1,
        [EnumMember]
        MagneticCard = 2,
        [EnumMember]
        Proximity = 3,
        [EnumMember]
        SmartCard = 4,
        [EnumMember]
        RFID = 5
    }
}
