/*
 * Status reply from equipment covering records, fingerprints, faces, operation mode, actuation,
 * intrusion and relay state. It also holds digital input and output statuses keyed by int.
 */
using System.Collections.Generic;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class CommunicationStatusResponseData : IMessageData
    {
        public bool ExistsRecord { get; set; }

        public bool ExistsFingerprint { get; set; }

        public bool ExistsFace { get; set; }

        public EquipmentModeTypeEnum OperationModeType { get; set; }

        public int FingerprintCount { get; set; }

        public int FaceCount { get; set; }

        public bool IsActuated { get; set; }

        public bool IntrusionDetected { get; set; }

        public bool RelayStatus { get; set; }

        public BobbinStateEnumType? BobbinState { get; set; }

        public MRPStateEnumType? MRPState { get; set; }

        public bool IsRIMGeneration { get; set; }

        public bool IsAFDGeneration { get; set; }

        public PowerSupplyEnumType? PowerSupplyType { get; set; }

        public Dictionary<int, InputDigitalStatusTypeEnum> InputsDigitalStatusType { get; set; }

        public Dictionary<int, OutputDigitalStatusTypeEnum> OutputsDigitalStatusType { get; set; }

        /// <summary>
        /// Sets the three nullable readings to null explicitly, which is also their default, so a
        /// missing bobbin, MRP or power supply value stays null. The two dictionaries are not
        /// created and remain null until assigned.
        /// </summary>
        public CommunicationStatusResponseData()
        {
            BobbinState = null;
            MRPState = null;
            PowerSupplyType = null;
        }
    }
}
