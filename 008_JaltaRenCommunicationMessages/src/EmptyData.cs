/*
 * Holds status fields: whether records and fingerprints exist, the operation mode, the fingerprint
 * count, actuation, intrusion, relay state and access completion. It also has per-terminal modes
 * and digital input and output statuses keyed by int, and none of the three dictionaries is
 * created here.
 */
using System.Collections.Generic;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class EmptyData : IMessageData
    {
        public bool ExistsRecord { get; set; }

        public bool ExistsFingerprint { get; set; }

        public EquipmentModeTypeEnum OperationModeType { get; set; }

        public int FingerprintCount { get; set; }

        public bool IsActuated { get; set; }

        public bool IntrusionDetected { get; set; }

        public bool RelayStatus { get; set; }

        public bool AccessCompleted { get; set; }

        public Dictionary<int, EquipmentModeTypeEnum> TerminalOperationModeType { get; set; }

        public Dictionary<int, InputDigitalStatusTypeEnum> InputsDigitalStatusType { get; set; }

        public Dictionary<int, OutputDigitalStatusTypeEnum> OutputsDigitalStatusType { get; set; }
    }
}
