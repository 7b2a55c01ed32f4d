/*
 * Identifies a fingerprint to remove by Code and DocumentNumber, together with the biometric
 * module type and the fingerprint type.
 */
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class RemoveFingerprintData : IMessageData
    {
        public string Code { get; set; }

        public string DocumentNumber { get; set; }

        public BiometricModuleTypeEnum BiometricModuleType { get; set; }

        public FingerprintTypeEnum FingerprintType { get; set; }
    }
}
