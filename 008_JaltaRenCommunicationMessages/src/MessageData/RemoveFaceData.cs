/*
 * Message payload naming a face by PIS and CPF, with a biometric module type and a separate
 * responsible CPF.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class RemoveFaceData : IMessageData
    {
        public string PIS { get; set; }
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }
        public string ResponsavelCPF { get; set; }
        public string Cpf { get; set; }
    }
}
