/*
 * Holds a snapshot of one piece of equipment's status and settings as a flat data contract. It
 * covers counts, clock and fault times, firmware strings, per-format reader settings, sensor input
 * wiring, biometric and facial settings, and tamper flags. The class has no behaviour: callers set
 * the properties, and a data-contract serializer moves the object between processes. Each member
 * carries its own Order, numbered 1 to 219 with no gaps, which fixes where it appears in the
 * serialized form. Most members are nullable, so an unreported field stays null, while a run of
 * plain value types from Order 149 on always carries a value.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// DataContract makes serialization opt-in, so only members marked DataMember are written.
    /// DataContractSerializer emits them in ascending Order. On read, an element that arrives
    /// outside that sequence is not bound to its member, so sender and receiver must agree on every
    /// Order value, and a new member needs a new, unused number.
    /// </summary>
    [DataContract]
    public class EquipmentStatus
    {
        /// <summary>
        /// EmitDefaultValue keeps its default of true on every member here, so a null property is
        /// still written, as a nil element, rather than left out. A receiver therefore finds the
        /// element present and reads it back as null.
        /// </summary>
        [DataMember(Order = 1)]
        public int? RecordCount { get; set; }

        [DataMember(Order = 2)]
        public int? RecordBufferSize { get; set; }

        [DataMember(Order = 3)]
        public int? CredentialCount { get; set; }

        [DataMember(Order = 4)]
        public int? CredentialListSize { get; set; }

        [DataMember(Order = 5)]
        public int? MaxDigitCount { get; set; }
        
        /// <summary>
        /// DataContractSerializer writes a DateTime together with its Kind. A Utc or Local value
        /// carries zone information and an Unspecified one carries none. Nothing in this class
        /// normalises the Kind, so whatever the setter stored is what goes out.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime? CurrentDateTime { get; set; }
        
        /// <summary>
        /// A nullable enum keeps "not reported" apart from every defined member. Null is written as
        /// nil, so no enum value is needed to represent an absent setting.
        /// </summary>
        [DataMember(Order = 7)]
        public ActuationTypeEnum? Actuation { get; set; }
        
        [DataMember(Order = 8)]
        public CheckerTypeEnum? Checker { get; set; }
        
        [DataMember(Order = 9)]
        public bool? Activated { get; set; }
        
        [DataMember(Order = 10)]
        public bool? ControlledAccess { get; set; }
        
        /// <summary>
        /// Strings are reference types, so like the nullable members they may be null and are then
        /// written as nil. No length or format is checked here.
        /// </summary>
        [DataMember(Order = 11)]
        public string FirmwareVersion { get; set; }
        
        [DataMember(Order = 12)]
        public string BootloaderVersion { get; set; }
        
        [DataMember(Order = 13)]
        public BatchAccessTypeEnum? BatchAccess { get; set; }
        
        [DataMember(Order = 14)]
        public SecondRelayTypeEnum? SecondRelay { get; set; }

        [DataMember(Order = 15)]
        public bool? IntrusionSignalingEnabled { get; set; }

        [DataMember(Order = 16)]
        public int? ActuationTime { get; set; }

        [DataMember(Order = 17)]
        public bool? CredentialVersionEnabled { get; set; }

        [DataMember(Order = 18)]
        public EntranceDirectionTypeEnum? EntranceDirectionType { get; set; }

        [DataMember(Order = 19)]
        public int? ReaderCount { get; set; }

        [DataMember(Order = 20)]
        public int? TerminalNumber { get; set; }

        [DataMember(Order = 21)]
        public int? LastDay { get; set; }

        [DataMember(Order = 22)]
        public int? MemoryPercent { get; set; }

        [DataMember(Order = 23)]
        public DateTime? StartOfLastFault { get; set; }

        /// <summary>
        /// DurationOfLastFault is typed DateTime?, not TimeSpan, so it is serialized in the same
        /// date-time form as StartOfLastFault.
        /// </summary>
        [DataMember(Order = 24)]
        public DateTime? DurationOfLastFault { get; set; }

        [DataMember(Order = 25)]
        public bool? ConditionAC { get; set; }

        [DataMember(Order = 26)]
        public ListStatusEnum? StatusListType { get; set; }

        [DataMember(Order = 27)]
        public int? CurrentFunction { get; set; }

        [DataMember(Order = 28)]
        public BobbinStateEnumType? BobbinState { get; set; }

        [DataMember(Order = 29)]
        public BatteryEnumLevel? BatteryLevel { get; set; }

        [DataMember(Order = 30)]
        public bool? IsAFDGeneration { get; set; }

        [DataMember(Order = 31)]
        public PowerSupplyEnumType? PowerSupplyType { get; set; }

        [DataMember(Order = 32)]
        public MRPStateEnumType? MRPState { get; set; }

        [DataMember(Order = 33)]
        public bool? IsRIMGeneration { get; set; }

        [DataMember(Order = 34)]
        public int? TimeUtilityBattery { get; set; }

        [DataMember(Order = 35)]
        public bool? ExistsRecord { get; set; }

        [DataMember(Order = 36)]
        public bool? ExistsFingerprint { get; set; }

        [DataMember(Order = 37)]
        public EquipmentModeTypeEnum? OperationMode { get; set; }

        [DataMember(Order = 38)]
        public DateTime? DstDateBegin { get; set; }

        [DataMember(Order = 39)]
        public DateTime? DstDateEnd { get; set; }

        /// <summary>
        /// From Order 40 to Order 62, most reader formats come as an Exists flag followed by a
        /// string for the same format. The two halves are independently nullable, and nothing in
        /// the class ties them together. A true flag with a null string, or the reverse, passes
        /// through unchanged.
        /// </summary>
        [DataMember(Order = 40)]
        public bool? ExistsInterleaved25 { get; set; }

        [DataMember(Order = 41)]
        public string FormatInterleaved25 { get; set; }

        [DataMember(Order = 42)]
        public bool? ExistsInterleaved25Special { get; set; }

        [DataMember(Order = 43)]
        public string FormatInterleaved25Special { get; set; }

        [DataMember(Order = 44)]
        public bool? ExistsFormat39 { get; set; }

        [DataMember(Order = 45)]
        public string FormatFormat39 { get; set; }

        [DataMember(Order = 46)]
        public bool? ExistsMagnetic { get; set; }

        [DataMember(Order = 47)]
        public string FormatMagnetic { get; set; }

        [DataMember(Order = 48)]
        public bool? ExistsABA { get; set; }

        [DataMember(Order = 49)]
        public string FormatABA { get; set; }

        [DataMember(Order = 50)]
        public bool? ExistsSmartCard { get; set; }

        [DataMember(Order = 51)]
        public string FormatSmartCard { get; set; }

        [DataMember(Order = 52)]
        public bool? ExistsEan13 { get; set; }

        [DataMember(Order = 53)]
        public string FormatEan13 { get; set; }

        [DataMember(Order = 54)]
        public bool? ExistsWiegand26 { get; set; }

        [DataMember(Order = 55)]
        public string FormatWiegand26 { get; set; }

        /// <summary>
        /// ExistsWiegand32Special is followed directly by the Wiegand 34 pair, so this format has
        /// only its flag in the contract.
        /// </summary>
        [DataMember(Order = 56)]
        public bool? ExistsWiegand32Special { get; set; }

        [DataMember(Order = 57)]
        public bool? ExistsWiegand34 { get; set; }

        [DataMember(Order = 58)]
        public string FormatWiegand34 { get; set; }

        [DataMember(Order = 59)]
        public bool? ExistsWiegand35 { get; set; }

        [DataMember(Order = 60)]
        public string FormatWiegand35 { get; set; }

        [DataMember(Order = 61)]
        public bool? ExistsWiegand37 { get; set; }

        [DataMember(Order = 62)]
        public string FormatWiegand37 { get; set; }

        [DataMember(Order = 63)]
        public FormatReadingRegistrationNumberType? FormatReadingRegistrationNumber { get; set; }

        [DataMember(Order = 64)]
        public bool? IsWiegand35Enabled { get; set; }

        [DataMember(Order = 65)]
        public bool? IsWiegand34Enabled { get; set; }

        [DataMember(Order = 66)]
        public PatternWiegand37TypeEnum? Wiegand37PatternType { get; set; }

        [DataMember(Order = 67)]
        public bool? HasWiegandParityReading { get; set; }

        [DataMember(Order = 68)]
        public EncryptionTypeEnum? EncryptionType { get; set; }

        /// <summary>
        /// Vector1, Vector2, Verifier1 and Verifier2 are opaque strings. The class neither parses
        /// nor checks them and serializes whatever text was set.
        /// </summary>
        [DataMember(Order = 69)]
        public string Vector1 { get; set; }

        [DataMember(Order = 70)]
        public string Vector2 { get; set; }

        [DataMember(Order = 71)]
        public string Verifier1 { get; set; }

        [DataMember(Order = 72)]
        public string Verifier2 { get; set; }

        [DataMember(Order = 73)]
        public CardCustomizationType? CardCustomization { get; set; }

        [DataMember(Order = 74)]
        public int? Customization2Of5MaxDigitCount { get; set; }

        [DataMember(Order = 75)]
        public int? Customization2Of5Code { get; set; }

        [DataMember(Order = 76)]
        public int? SmartCardSector { get; set; }

        [DataMember(Order = 77)]
        public int? SmartCardBlockNumber { get; set; }

        [DataMember(Order = 78)]
        public int? SmartCardOffset { get; set; }

        /// <summary>
        /// SmartCardEncryptedKey is only a string holder. No encryption or decryption happens in
        /// this class; the value is written exactly as assigned.
        /// </summary>
        [DataMember(Order = 79)]
        public string SmartCardEncryptedKey { get; set; }

        [DataMember(Order = 80)]
        public int? SmartCardMaxDigitCount { get; set; }

        [DataMember(Order = 81)]
        public bool? HasSpecialFormatABA { get; set; }

        [DataMember(Order = 82)]
        public bool? HasSpecialFormatMagnetic { get; set; }

        [DataMember(Order = 83)]
        public AccessTypeEnum? AccessType { get; set; }

        [DataMember(Order = 84)]
        public IdentificationTypeEnum? IdentificationType { get; set; }

        [DataMember(Order = 85)]
        public BehaviorTypeEnum? BehaviorAuthenticationType { get; set; }

        [DataMember(Order = 86)]
        public int? ShowCredentialDigitsInDisplay { get; set; }

        /// <summary>
        /// Capacities and occupations are separate nullable ints, and nothing enforces that
        /// occupation stays at or below capacity. A fill ratio must be worked out by the caller;
        /// for example, occupation 250 of capacity 1000 gives 25%.
        /// </summary>
        [DataMember(Order = 87)]
        public int? PersonCapacity { get; set; }

        [DataMember(Order = 88)]
        public int? PersonOccupation { get; set; }

        [DataMember(Order = 89)]
        public int? CredentialCapacity { get; set; }

        [DataMember(Order = 90)]
        public int? CredentialOccupation { get; set; }

        [DataMember(Order = 91)]
        public int? BiometricModuleCapacity { get; set; }

        [DataMember(Order = 92)]
        public int? FingerPrintCapacity { get; set; }

        [DataMember(Order = 93)]
        public int? FingerPrintOccupation { get; set; }

        [DataMember(Order = 94)]
        public int? SupervisorCapacity { get; set; }

        [DataMember(Order = 95)]
        public int? SupervisorOccupation { get; set; }

        /// <summary>
        /// LenghtBobbin is a short, so it holds -32768 to 32767. A larger number in incoming
        /// serialized data makes deserialization fail rather than wrap around.
        /// </summary>
        [DataMember(Order = 96)]
        public short? LenghtBobbin { get; set; }

        /// <summary>
        /// LevelBattery is a byte, so it ranges from 0 to 255. It is a separate member from the
        /// enum-typed BatteryLevel, and the class does not keep the two consistent.
        /// </summary>
        [DataMember(Order = 97)]
        public byte? LevelBattery { get; set; }

        [DataMember(Order = 98)]
        public string MACAddress { get; set; }

        [DataMember(Order = 99)]
        public string MRPFirmwareVersion { get; set; }

        [DataMember(Order = 100)]
        public int? MRPOccupationInClustersPercentage { get; set; }

        [DataMember(Order = 101)]
        public string MRPSealNumber { get; set; }

        [DataMember(Order = 102)]
        public string MRPSerialNumber { get; set; }

        [DataMember(Order = 103)]
        public EnergyPrinterTypeEnum? EnergyPrinter { get; set; }

        [DataMember(Order = 104)]
        public string FinallyNSR { get; set; }

        [DataMember(Order = 105)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The record-point counts are long? rather than int?, so they can exceed Int32.MaxValue
        /// (2147483647) without overflow.
        /// </summary>
        [DataMember(Order = 106)]
        public long? TotalRecordsPoint { get; set; }

        [DataMember(Order = 107)]
        public long? RecordsPointToCollect { get; set; }

        /// <summary>
        /// The security levels are bytes from 0 to 255. The two here are nullable, while those at
        /// Orders 174 and 205 are plain bytes that read as 0 when never set.
        /// </summary>
        [DataMember(Order = 108)]
        public byte? SecurityLevelSagem { get; set; }

        [DataMember(Order = 109)]
        public byte? SecurityLevelSuprema { get; set; }

        [DataMember(Order = 110)]
        public string SerialNumberPlate { get; set; }

        [DataMember(Order = 111)]
        public PrinterProgressTypeEnum? PrinterProgressType { get; set; }

        [DataMember(Order = 112)]
        public PrinterCutTypeEnum? PrinterCutType { get; set; }

        [DataMember(Order = 113)]
        public bool? IsBiometricIdentificationEnabled { get; set; }

        [DataMember(Order = 114)]
        public bool? HasAccessByKeyboard { get; set; }

        [DataMember(Order = 115)]
        public AuthenticationTypeEnum? BiometricAuthenticationType { get; set; }

        [DataMember(Order = 116)]
        public bool? ReadOnOpenedDoor { get; set; }

        [DataMember(Order = 117)]
        public AccessDirectionType? AccessDirectionType { get; set; }

        [DataMember(Order = 118)]
        public bool? SensorIdentification { get; set; }

        [DataMember(Order = 119)]
        public int? AttemptsBiometrics { get; set; }

        [DataMember(Order = 120)]
        public string BiometricModuleVersion { get; set; }

        [DataMember(Order = 121)]
        public BiometricCommandEnum? BiometricCommand { get; set; }

        [DataMember(Order = 122)]
        public BiometricStatusEnum? BiometricStatus { get; set; }

        [DataMember(Order = 123)]
        public InputNumberType? SensorAccessEntryNumber { get; set; }

        [DataMember(Order = 124)]
        public SensorInputType? SensorType { get; set; }

        [DataMember(Order = 125)]
        public QuiescentSignalType? SensorQuiescentSignalLevel { get; set; }

        /// <summary>
        /// The debounce, timeout and pulse values in this sensor block are bare ints. The type
        /// carries no unit and no range check, so any Int32 set by a caller is serialized as is.
        /// </summary>
        [DataMember(Order = 126)]
        public int? SensorAccessDebounce { get; set; }

        [DataMember(Order = 127)]
        public int? SensorAccessTimeOut { get; set; }

        [DataMember(Order = 128)]
        public bool? AccessIntrusionSensorSignals { get; set; }

        [DataMember(Order = 129)]
        public InputNumberType? ActuationRequestEntryNumber { get; set; }

        [DataMember(Order = 130)]
        public ActuationInputType? RequestActuationEntryType { get; set; }

        [DataMember(Order = 131)]
        public QuiescentSignalType? RequestActuationQuiescenceSignalLevel { get; set; }

        [DataMember(Order = 132)]
        public int? RequestActuationDebounce { get; set; }

        [DataMember(Order = 133)]
        public InputNumberType? AccessNotCompletedEntryNumber { get; set; }

        [DataMember(Order = 134)]
        public QuiescentSignalType? AccessNotCompletedQuiescenceSignalLevel { get; set; }

        [DataMember(Order = 135)]
        public int? AccessNotCompletedDebounceStatus { get; set; }

        [DataMember(Order = 136)]
        public InputNumberType? CheatEntryNumber { get; set; }

        [DataMember(Order = 137)]
        public QuiescentSignalType? CheatQuiescenceSignalLevel { get; set; }

        [DataMember(Order = 138)]
        public int? CheatDebounce { get; set; }

        [DataMember(Order = 139)]
        public ExitNumberType? ActuationExitNumber { get; set; }

        [DataMember(Order = 140)]
        public QuiescentSignalType? ActuationQuiescenceSignalLevel { get; set; }

        [DataMember(Order = 141)]
        public int? PulseTimeStatus { get; set; }

        [DataMember(Order = 142)]
        public bool? EnableContinousActuation { get; set; }

        [DataMember(Order = 143)]
        public bool? BlockIfInspection { get; set; }

        [DataMember(Order = 144)]
        public BatchModeInListType? BatchModeInList { get; set; }

        [DataMember(Order = 145)]
        public BatchModeNotInListType? BatchModeNotInList { get; set; }

        [DataMember(Order = 146)]
        public PositionReadingTypeEnum? PositionReadingSensor { get; set; }

        [DataMember(Order = 147)]
        public int? MemoryFormatMaxDigit { get; set; }

        [DataMember(Order = 148)]
        public string MemoryFormatDescription { get; set; }

        /// <summary>
        /// WatchInterference is the first non-nullable member. A plain bool is always written, so
        /// an unset value goes out as false, and a receiver cannot tell it from a reported false.
        /// The same applies to each plain int, bool and byte after it, whose unset value is 0 or
        /// false.
        /// </summary>
        [DataMember(Order = 149)]
        public bool WatchInterference { get; set; }

        [DataMember(Order = 150)]
        public CardReadFacialType? CardReadFacial { get; set; }

        [DataMember(Order = 151)]
        public CapturePhotoModeFacialType? CapturePhotoModeFacial { get; set; }

        [DataMember(Order = 152)]
        public VerificationModeFacialType? VerificationModeFacial { get; set; }

        [DataMember(Order = 153)]
        public int TimerOfVerification { get; set; }

        [DataMember(Order = 154)]
        public LanguageFacialType? LanguageFacial { get; set; }

        /// <summary>
        /// Volume, HibernationTime, UnlockTime and the other plain ints nearby have no bounds here.
        /// Both 0 and negative numbers serialize normally.
        /// </summary>
        [DataMember(Order = 155)]
        public int Volume { get; set; }

        [DataMember(Order = 156)]
        public int HibernationTime { get; set; }

        [DataMember(Order = 157)]
        public int AlertVerificationLog { get; set; }

        [DataMember(Order = 158)]
        public int AlertLogSystem { get; set; }

        [DataMember(Order = 159)]
        public int UnlockTime { get; set; }

        [DataMember(Order = 160)]
        public int TimeoutOpenDoor { get; set; }

        [DataMember(Order = 161)]
        public SensorFacialType? DoorSensorFacialType { get; set; }

        /// <summary>
        /// The sequential numbers are strings, so comparing them as text misorders values of
        /// different length. For example, "9" sorts after "10" unless both are parsed to numbers
        /// first.
        /// </summary>
        [DataMember(Order = 162)]
        public string CurrentSystemEventSequentialNumber { get; set; }

        [DataMember(Order = 163)]
        public string LastSystemEventSequentialNumberCollected { get; set; }

        [DataMember(Order = 164)]
        public int PaperCompartmentHumidity { get; set; }

        [DataMember(Order = 165)]
        public int PaperCompartmentTemperature { get; set; }

        [DataMember(Order = 166)]
        public int BoardTemperature { get; set; }

        [DataMember(Order = 167)]
        public int XAxisAcceleration { get; set; }

        [DataMember(Order = 168)]
        public int YAxisAcceleration { get; set; }

        [DataMember(Order = 169)]
        public int ZAxisAcceleration { get; set; }

        [DataMember(Order = 170)]
        public EEnabledSensorType? PaperCompartmentHumidityTemperatureSensor { get; set; }

        [DataMember(Order = 171)]
        public EEnabledSensorType? BoardTemperatureSensor { get; set; }

        [DataMember(Order = 172)]
        public EEnabledSensorType? AccelerationSensor { get; set; }

        [DataMember(Order = 173)]
        public bool BiometricRecognition180 { get; set; }

        [DataMember(Order = 174)]
        public byte SecurityLevelVirdi { get; set; }

        [DataMember(Order = 175)]
        public EFirmwareType? FirmwareType { get; set; }

        /// <summary>
        /// The Orders list the three AFD end times before the three start times, and the RIM group
        /// does the same. On the wire each trio of ends precedes its matching starts, and a
        /// receiver must match them by member name, not by position.
        /// </summary>
        [DataMember(Order = 176)]
        public DateTime? LastAFDEnd1 { get; set; }

        [DataMember(Order = 177)]
        public DateTime? LastAFDEnd2 { get; set; }

        [DataMember(Order = 178)]
        public DateTime? LastAFDEnd3 { get; set; }

        [DataMember(Order = 179)]
        public DateTime? LastAFDStart1 { get; set; }

        [DataMember(Order = 180)]
        public DateTime? LastAFDStart2 { get; set; }

        [DataMember(Order = 181)]
        public DateTime? LastAFDStart3 { get; set; }

        [DataMember(Order = 182)]
        public DateTime? LastRIMEnd1 { get; set; }

        [DataMember(Order = 183)]
        public DateTime? LastRIMEnd2 { get; set; }

        [DataMember(Order = 184)]
        public DateTime? LastRIMEnd3 { get; set; }

        [DataMember(Order = 185)]
        public DateTime? LastRIMStart1 { get; set; }

        [DataMember(Order = 186)]
        public DateTime? LastRIMStart2 { get; set; }

        [DataMember(Order = 187)]
        public DateTime? LastRIMStart3 { get; set; }

        /// <summary>
        /// Voltages and the no-break percentage are plain ints, so a missing reading arrives as 0,
        /// the same as a genuine zero.
        /// </summary>
        [DataMember(Order = 188)]
        public int PowerSupplyVoltage { get; set; }

        [DataMember(Order = 189)]
        public int NoBreakBatteryVoltage { get; set; }

        [DataMember(Order = 190)]
        public int NoBreakBatteryPercentage { get; set; }

        /// <summary>
        /// RtcBatteryMinutesUsage is kept as text. A caller that needs minutes as a number must
        /// parse it and handle a null or non-numeric value.
        /// </summary>
        [DataMember(Order = 191)]
        public string RtcBatteryMinutesUsage { get; set; }

        /// <summary>
        /// InMaintenance and the violation flags below are plain bools, so every one is written on
        /// each serialization and defaults to false when not set.
        /// </summary>
        [DataMember(Order = 192)]
        public bool InMaintenance { get; set; }

        [DataMember(Order = 193)]
        public bool ViolationPowerOutageSensorCaseMicrocontroller { get; set; }

        [DataMember(Order = 194)]
        public bool ViolationResetSWIMPin { get; set; }

        [DataMember(Order = 195)]
        public bool ViolationForcedMainMicrocontroller { get; set; }

        [DataMember(Order = 196)]
        public bool Sensor1Violated { get; set; }

        [DataMember(Order = 197)]
        public bool Sensor2Violated { get; set; }

        [DataMember(Order = 198)]
        public bool ViolationFirstExecutionSensorCaseMicrocontroller { get; set; }

        [DataMember(Order = 199)]
        public bool ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller { get; set; }

        /// <summary>
        /// ViolationSensor1 and ViolationSensor2 sit beside the plain Sensor1Violated and
        /// Sensor2Violated bools. These are independent members, so the nullable enum may be null
        /// while the bool reads true, or the reverse.
        /// </summary>
        [DataMember(Order = 200)]
        public ViolationSensorType? ViolationSensor1 { get; set; }

        [DataMember(Order = 201)]
        public ViolationSensorType? ViolationSensor2 { get; set; }

        [DataMember(Order = 202)]
        public EBiometricSensorType? BiometricSensor { get; set; }

        /// <summary>
        /// BootLoaderFirmwareVersion is a separate member from BootloaderVersion at Order 12. Both
        /// are free strings, and setting one does not set the other.
        /// </summary>
        [DataMember(Order = 203)]
        public string BootLoaderFirmwareVersion { get; set; }

        [DataMember(Order = 204)]
        public string BiometricSensorFirmwareVersion { get; set; }

        [DataMember(Order = 205)]
        public byte SecurityLevelVisica { get; set; }

        [DataMember(Order = 206)]
        public string FacialSensorFirmwareVersion { get; set; }

        [DataMember(Order = 207)]
        public EFacialSensorType? FacialSensorType { get; set; }

        [DataMember(Order = 208)]
        public FacialModuleTypeEnum? FacialModuleType { get; set; }

        [DataMember(Order = 209)]
        public bool? ExistsFace { get; set; }

        /// <summary>
        /// Unlike the nullable capacity and occupation pairs at Orders 87 to 95, the face counts
        /// are plain ints. A device that reports none and one that reports zero both arrive as 0.
        /// </summary>
        [DataMember(Order = 210)]
        public int FaceCapacity { get; set; }

        [DataMember(Order = 211)]
        public int FaceOccupation { get; set; }

        [DataMember(Order = 212)]
        public int FaceModuleCapacity { get; set; }

        /// <summary>
        /// TimeZoneGmt is a plain int, so 0 stands both for an unset offset and for a reported
        /// offset of zero.
        /// </summary>
        [DataMember(Order = 213)]
        public int TimeZoneGmt { get; set; }

        /// <summary>
        /// The keyboard and card settings each come as three non-nullable members: an enabled flag,
        /// an access type and an authentication type. All six are always serialized.
        /// </summary>
        [DataMember(Order = 214)]
        public bool KeyBoard_Enabled { get; set; }

        /// <summary>
        /// A non-nullable enum defaults to the value 0. DataContractSerializer rejects an enum
        /// value that matches no defined member, so leaving this unset only serializes if the enum
        /// defines a member for 0.
        /// </summary>
        [DataMember(Order = 215)]
        public TypeOfAccessRoadEnum KeyBoard_AccessType { get; set; }

        /// <summary>
        /// AuthenticationTypeEnum is used here as a plain value, but as a nullable one for
        /// BiometricAuthenticationType at Order 115. Only the biometric setting can express "not
        /// reported".
        /// </summary>
        [DataMember(Order = 216)]
        public AuthenticationTypeEnum KeyBoard_AuthenticationType { get; set; }

        [DataMember(Order = 217)]
        public bool Card_Enabled { get; set; }

        /// <summary>
        /// Card_AccessType and Card_AuthenticationType follow the same default-zero rule as the
        /// keyboard pair. They are the last members, at Orders 218 and 219, so any new member must
        /// take an Order above 219 to keep the existing sequence intact.
        /// </summary>
        [DataMember(Order = 218)]
        public TypeOfAccessRoadEnum Card_AccessType { get; set; }

        [DataMember(Order = 219)]
        public AuthenticationTypeEnum Card_AuthenticationType { get; set; }
    }
}
