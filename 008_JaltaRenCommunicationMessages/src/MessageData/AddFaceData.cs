/*
 * Message payload carrying a face string with its PIS, biometric module type and a responsible
 * CPF, all settable.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class AddFaceData : IMessageData
    {
        public string PIS { get; set; }
        public string Face { get; set; }
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }
        public string ResponsibleCPF { get; set; }
    }
}
