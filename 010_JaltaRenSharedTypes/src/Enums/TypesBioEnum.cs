/*
 * Data-contract biometric kinds where AllBiometrics is 3, the sum of Fingerprints 1 and Facials 2,
 * although no Flags attribute is set.
 */
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
    [DataContract]
    public enum TypesBioEnum
    {
        [EnumMember]
        AllBiometrics = 3,
        [EnumMember]
        Fingerprints = 1,
        [EnumMember]
        Facials = 2
    }
}
