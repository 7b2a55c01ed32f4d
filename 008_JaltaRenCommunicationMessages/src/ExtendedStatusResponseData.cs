/*
 * Holds the decoded fields of an extended status reply as a flat set of settable properties
 * implementing IMessageData, with no behavior beyond its constructor. The fields cover clock and
 * DST dates, card reading formats and Wiegand options, encryption and smart card parameters, and
 * biometric settings. They also cover actuation, sensor and other input wiring, safe settings,
 * firmware versions, memory and capacity counters, and MRP, printer and power state. Nullable enum
 * and date properties can show that a value was not given, while int, bool and byte properties
 * fall back to 0 or false.
 */
using System;
using System.Collections.Generic;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class ExtendedStatusResponseData : IMessageData
    {
        public ExtendedStatusResponseData()
        {
            // Both dictionaries start empty rather than null, so a parser can add one entry per
            // FormatReadingTypeEnum key without a null check. Dictionary.Add throws on a repeated
            // key, while the indexer overwrites it. The setters are public, so a caller can still
            // replace either dictionary with null.
            this.FormatReadingTypeDictionary = new Dictionary<FormatReadingTypeEnum, bool>();
            this.CardFormatDictionary = new Dictionary<FormatReadingTypeEnum, string>();
        }

        /// <summary>
        /// The three dates are nullable, so null marks a date the reply did not carry, which is
        /// distinct from DateTime.MinValue.
        /// </summary>
        public DateTime? DstDateBegin { get; set; }

        public DateTime? DstDateEnd { get; set; }

        public DateTime? CurrentDateTime { get; set; }

        /// <summary>
        /// Maps each reading format to an on/off flag; for a format with no key, TryGetValue
        /// reports not found rather than returning false.
        /// </summary>
        public IDictionary<FormatReadingTypeEnum, bool> FormatReadingTypeDictionary { get; set; }

        public FormatReadingRegistrationNumberType? FormatReadingRegistrationNumber { get; set; }

        public bool IsWiegand35Enabled { get; set; }

        public bool IsWiegand34Enabled { get; set; }

        public PatternWiegand37TypeEnum? Wiegand37PatternType { get; set; }

        /// <summary>
        /// This second per-format map holds a string for each FormatReadingTypeEnum key. Nothing in
        /// this class keeps its key set in step with FormatReadingTypeDictionary.
        /// </summary>
        public IDictionary<FormatReadingTypeEnum, string> CardFormatDictionary { get; set; }

        public bool HasWiegandParityReading { get; set; }

        public EncryptionTypeEnum? EncryptionType { get; set; }

        /// <summary>
        /// Vector and verifier values are kept as strings and are null until assigned.
        /// </summary>
        public string Vector1 { get; set; }

        public string Vector2 { get; set; }

        public string Verifier1 { get; set; }

        public string Verifier2 { get; set; }

        /// <summary>
        /// Plain int digit counts and codes default to 0, so a zero here cannot be told apart from
        /// a field left unset.
        /// </summary>
        public int MaxDigitCount { get; set; }

        public CardCustomizationType? CardCustomization { get; set; }

        public int Customization2Of5MaxDigitCount { get; set; }

        public int Customization2Of5Code { get; set; }

        public int SmartCardSector { get; set; }

        public int SmartCardBlockNumber { get; set; }

        public int SmartCardOffset { get; set; }

        public string SmartCardEncryptedKey { get; set; }

        public int SmartCardMaxDigitCount { get; set; }

        public bool HasBiometricOneToMany { get; set; }

        public int SecurityLevelSensor { get; set; }

        public int NumAttemptsOfFingerprint { get; set; }

        public PositionReadingTypeEnum? PositionReading { get; set; }

        public bool IsBiometricIdentificationEnabled { get; set; }

        public BiometricCommandEnum? BiometricCommand { get; set; }

        public BiometricStatusEnum? BiometricStatus { get; set; }

        public bool IsDigitalAccessEnabled { get; set; }

        public bool HasAccessByKeyboard { get; set; }

        public bool IsReadingOpenedDoorEnabled { get; set; }

        /// <summary>
        /// Each input or output block pairs a nullable number or type with a QuiescentSignalType?
        /// and int timing values such as pulse time, timeout or debounce.
        /// </summary>
        public ExitNumberType? ActuationExitNumber { get; set; }

        public QuiescentSignalType? ActuationQuiescentSignal { get; set; }

        public int ActuationPulseTime { get; set; }

        public bool IsAllowedContinuousActuation { get; set; }

        public bool IsBlockedAfterRansack { get; set; }

        public InputNumberType? SensorEntryNumber { get; set; }

        public SensorInputType? SensorType { get; set; }

        public QuiescentSignalType? SensorQuiescentSignal { get; set; }

        public int SensorTimeout { get; set; }

        public bool IsSensorSignalingIntrusion { get; set; }

        public int SensorDebounce { get; set; }

        public InputNumberType? AccessNotCompletedEntryNumber { get; set; }

        public QuiescentSignalType? AccessNotCompletedQuiescentSignal { get; set; }

        public int AccessNotCompletedDebounce { get; set; }

        public InputNumberType? ActuationRequestEntryNumber { get; set; }

        public ActuationInputType? ActuationRequestType { get; set; }

        public QuiescentSignalType? ActuationRequestQuiescentSignal { get; set; }

        public int ActuationRequestDebounce { get; set; }

        public InputNumberType? BurlaEntryNumber { get; set; }

        public QuiescentSignalType? BurlaQuiescentSignal { get; set; }

        public int BurlaDebounce { get; set; }

        public AccessDirectionType? AccessDirection { get; set; }

        public ExitNumberType? SafeActuationExitNumber { get; set; }

        public QuiescentSignalType? SafeActuationQuiescentSignal { get; set; }

        public int SafeActuationPulseTime { get; set; }

        /// <summary>
        /// Unlike the other entry numbers, which are InputNumberType?, this one is a plain int, so
        /// it has no null state and defaults to 0.
        /// </summary>
        public int SafeSensorEntryNumber { get; set; }

        public QuiescentSignalType? SafeSensorQuiescentSignal { get; set; }

        public int SafeSensorTimeout { get; set; }

        public int SafeSensorDebounce { get; set; }

        public BatchModeInListType? BatchModeInList { get; set; }

        public BatchModeNotInListType? BatchModeNotInList { get; set; }

        public string FirmwareVersion { get; set; }

        public string BootloaderVersion { get; set; }

        public string BiometricFirmwareVersion { get; set; }

        public int MemoryFormatMaxDigit { get; set; }

        public string MemoryFormatDescription { get; set; }

        /// <summary>
        /// Capacity and occupation come in pairs; nothing in this class checks that occupation
        /// stays at or below capacity.
        /// </summary>
        public int MemoryFormatCredentialCapacity { get; set; }

        public int MemoryFormatCredentialOcupation { get; set; }

        public int MemoryFormatTemplateCapacity { get; set; }

        public int MemoryFormatTemplateOcupation { get; set; }

        public bool HasSpecialFormatABA { get; set; }

        public bool HasSpecialFormatMagnetic { get; set; }

        public int TimeUtilyBattery { get; set; }

        public AccessTypeEnum? AccessType { get; set; }

        public AuthenticationTypeEnum? BiometricAuthenticationType { get; set; }

        public IdentificationTypeEnum? IdentificationType { get; set; }

        public BehaviorTypeEnum? BehaviorAuthenticationType { get; set; }

        public int ShowCredentialDigitsInDisplay { get; set; }

        public int PersonCapacity { get; set; }

        public int PersonOccupation { get; set; }

        public int CredentialCapacity { get; set; }

        public int CredentialOccupation { get; set; }

        public int BiometricModuleCapacity { get; set; }

        public int FingerPrintCapacity { get; set; }

        public int FingerPrintOccupation { get; set; }

        public int SupervisorCapacity { get; set; }

        public int SupervisorOccupation { get; set; }

        /// <summary>
        /// Byte properties hold 0 to 255, and assigning an int to one needs an explicit cast.
        /// </summary>
        public byte LenghtBobbin { get; set; }

        public byte LevelBattery { get; set; }

        public string MACAddress { get; set; }

        public string MRPFirmwareVersion { get; set; }

        public int MRPOccupationInClustersPercentage { get; set; }

        public string MRPSealNumber { get; set; }

        public string MRPSerialNumber { get; set; }

        public MRPStateEnumType? MRPState { get; set; }

        public EnergyPrinterTypeEnum? EnergyPrinter { get; set; }

        public string FinallyNSR { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Record counters use long, so they are not limited to the int range that the capacity
        /// fields use.
        /// </summary>
        public long TotalRecordsPoint { get; set; }

        public long RecordsPointToCollect { get; set; }

        public bool IsAFDGeneration { get; set; }

        public bool IsRIMGeneration { get; set; }

        public byte SecurityLevelSagem { get; set; }

        public byte SecurityLevelSuprema { get; set; }

        public string SerialNumberPlate { get; set; }

        public PrinterProgressTypeEnum? PrinterProgressType { get; set; }

        public PrinterCutTypeEnum? PrinterCutType { get; set; }

        /// <summary>
        /// These state fields have the same types as the matching properties of
        /// ImmediateStatusData, so values can be copied across without conversion.
        /// </summary>
        public PowerSupplyEnumType? PowerSupplyType { get; set; }

        public BatteryEnumLevel? BatteryLevel { get; set; }

        public BobbinStateEnumType? BobbinState { get; set; }

        public EquipmentModeTypeEnum? OperationMode { get; set; }

        public bool ExistsRecord { get; set; }

        public bool ExistsFingerprint { get; set; }
    }
}
