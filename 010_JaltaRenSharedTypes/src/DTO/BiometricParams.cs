/*
 * Wraps a single biometric type choice as the only member of a data contract.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    [DataContract]
    [Serializable]
    public class BiometricParams
    {
        [DataMember(Order = 1)]
        public TypesBioEnum TypesBio { get; set; }
    }
}
