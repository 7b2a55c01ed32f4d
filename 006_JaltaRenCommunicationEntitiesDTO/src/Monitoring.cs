/*
 * Carries a status snapshot for one equipment number: state flags, a fingerprint count, mode
 * enums, input and output status strings, and version strings. It is a data contract without Field
 * attributes. Its DataMember attributes set no Name, so the lower-case property names are the
 * serialized names, and renaming one changes the contract.
 */
using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
	[DataContract]
    public class Monitoring : BaseEntity
    {
        [DataMember]
        public int equipmentNumber { get; set; }
        [DataMember]
        public bool existsRecord { get; set; }
        [DataMember]
        public int fingerprintCount { get; set; }
        [DataMember]
        public bool intrusionDetected { get; set; }
        [DataMember]
        public bool isActuated { get; set; }
        [DataMember]
        public EquipmentModeTypeEnum operationModeType { get; set; } 
        [DataMember]
        public BobbinStateEnumType bobbinState { get; set; } 
        [DataMember]
        public bool isCommunicating { get; set; } 
        [DataMember]
        public bool isConnected { get; set; }   
        [DataMember]
        public string statusInputs { get; set; }
        [DataMember]
        public string statusOutputs { get; set; }
        [DataMember]
        public bool isAFDGeneration { get; set; }
        [DataMember]
        public bool isRIMGeneration { get; set; }
        [DataMember]
        public string communicationVersion { get; set; }
        [DataMember]
        public string firmwareVersion { get; set; }        
    }
}
