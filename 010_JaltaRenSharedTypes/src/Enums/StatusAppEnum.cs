/*
 * Data-contract app status whose two members are marked EnumMember; Allowed is the zero default.
 */
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
    [DataContract]
    public enum StatusAppEnum
    {
        [EnumMember]
        Allowed = 0,

        [EnumMember]
        Blocked = 1
    }
}
