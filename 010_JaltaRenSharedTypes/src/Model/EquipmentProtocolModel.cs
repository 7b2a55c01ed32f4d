/*
 * Plain data holders linking an equipment model type to a Protocol, which gives its protocol type,
 * communication type and function count.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.Model
{

    public class EquipmentProtocolModel
    {
        public EquipmentModelTypeEnum EquipmentModelType { get; set; }

        public Protocol Protocol { get; set; }

    }

    public class Protocol {
        public ProtocolTypeEnum ProtocolTypeEnum { get; set; }
        public CommunicationTypeEnum CommunicationType { get; set; }
        public int FunctionCount { get; set; }
    }
}
