/*
 * Carries one serializable flag, UseValidity, exposed as data contract member number 1.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    [Serializable]
    [DataContract]
    public class CredentialTotalParams
    {
        [DataMember(Order = 1)]
        public bool UseValidity { get; set; }
    }
}
