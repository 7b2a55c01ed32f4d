/*
 * Holds one status reply from a device as a flat set of settable properties and turns it into
 * bytes with GetSerialization. The constructor creates the two format dictionaries, callers fill
 * in the properties, and GetSerialization copies them into a new EquipmentStatus before passing it
 * to SerializationHelper.Serialize. Most values are copied unchanged. Some are reshaped on the
 * way: two enums become null when they hold an undefined value, per-format flags and card formats
 * are looked up in the dictionaries, two numeric strings are parsed to Int64, and two booleans
 * become ViolationSensorType values. Nothing is cached between calls, so each call builds a fresh
 * EquipmentStatus from the current property values.
 */
using System;
using System.Collections.Generic;
using JaltaRen.SharedTypes.DTO;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Every property is a plain auto-property, so each value is stored exactly as set. Ranges,
    /// nulls and consistency between related fields are not checked here; the only reshaping
    /// happens inside GetSerialization.
    /// </summary>
    public class StatusResponseData : IMessageData
    {
        /// <summary>
        /// Only the two dictionaries are initialized. GetSerialization calls ContainsKey on
        /// FormatReadingTypeDictionary for every format, so creating it here lets a freshly built
        /// instance serialize without a null dereference. String and nullable properties start out
        /// null.
        /// </summary>
        public StatusResponseData()
        {
            // For each reading format, the bool stored under its key becomes the matching Exists
            // flag on EquipmentStatus. A format with no key leaves both its Exists flag and its
            // Format value unassigned.
            FormatReadingTypeDictionary = new Dictionary<FormatReadingTypeEnum, bool>();
            // Holds the card format text for each reading format. It is consulted only for keys
            // that are also present in FormatReadingTypeDictionary, so an entry here without a
            // matching key in that dictionary is never sent.
            CardFormatDictionary = new Dictionary<FormatReadingTypeEnum, string>();
        }

        public int RecordCount { get; set; }

        public int RecordBufferSize { get; set; }

        public int CredentialCount { get; set; }

        public int CredentialListSize { get; set; }

        public int MaxDigitCount { get; set; }

        public DateTime CurrentDateTime { get; set; }

        /// <summary>
        /// This property is not nullable, but GetSerialization sends null for any value that is not
        /// a declared ActuationTypeEnum member. An example is a raw number cast to the enum that
        /// matches no named member.
        /// </summary>
        public ActuationTypeEnum Actuation { get; set; }

        /// <summary>
        /// Copied as is, with no Enum.IsDefined check, so an undeclared value reaches
        /// EquipmentStatus unchanged.
        /// </summary>
        public CheckerTypeEnum Checker { get; set; }

        public bool Activated { get; set; }

        public bool ControlledAccess { get; set; }

        public string FirmwareVersion { get; set; }

        public string BootloaderVersion { get; set; }

        /// <summary>
        /// This is treated like Actuation: a value that is not declared in BatchAccessTypeEnum is
        /// sent as null rather than as the raw number.
        /// </summary>
        public BatchAccessTypeEnum BatchAccess { get; set; }

        /// <summary>
        /// Passed through without a definition check, unlike BatchAccess and Actuation.
        /// </summary>
        public SecondRelayTypeEnum SecondRelay { get; set; }

        public bool IntrusionSignalingEnabled { get; set; }

        public int ActuationTime { get; set; }

        public bool CredentialVersionEnabled { get; set; }

        public EntranceDirectionTypeEnum EntranceDirectionType { get; set; }

        public int ReaderCount { get; set; }

        public int TerminalNumber { get; set; }

        public int LastDay { get; set; }

        public int MemoryPercent { get; set; }

        public DateTime StartOfLastFault { get; set; }

        /// <summary>
        /// This is typed as DateTime, not as TimeSpan, and it is copied unchanged. Any conversion
        /// is left to the reader of EquipmentStatus.
        /// </summary>
        public DateTime DurationOfLastFault { get; set; }

        public bool ConditionAC { get; set; }

        public ListStatusEnum StatusListType { get; set; }

        public int CurrentFunction { get; set; }

        /// <summary>
        /// Both DST bounds are nullable and copied directly, so a null here stays null in the
        /// serialized status.
        /// </summary>
        public DateTime? DstDateBegin { get; set; }

        public DateTime? DstDateEnd { get; set; }

        /// <summary>
        /// A setter is exposed, so a caller can replace the dictionary. Assigning null makes
        /// GetSerialization throw NullReferenceException at its first ContainsKey call.
        /// </summary>
        public IDictionary<FormatReadingTypeEnum, bool> FormatReadingTypeDictionary { get; set; }

        /// <summary>
        /// This is copied directly after the format loop, whether or not any reading format is
        /// present.
        /// </summary>
        public FormatReadingRegistrationNumberType? FormatReadingRegistrationNumber { get; set; }

        public bool IsWiegand35Enabled { get; set; }

        public bool IsWiegand34Enabled { get; set; }

        /// <summary>
        /// Assigned to EquipmentStatus regardless of whether the Wiegand37 key exists in
        /// FormatReadingTypeDictionary.
        /// </summary>
        public PatternWiegand37TypeEnum? Wiegand37PatternType { get; set; }

        /// <summary>
        /// If this is replaced with null, GetSerialization throws only when it reaches a format
        /// whose key is in FormatReadingTypeDictionary. With no such keys, a null here is never
        /// touched.
        /// </summary>
        public IDictionary<FormatReadingTypeEnum, string> CardFormatDictionary { get; set; }

        public bool HasWiegandParityReading { get; set; }

        /// <summary>
        /// The encryption type, together with the two vectors and two verifiers that follow, is
        /// copied verbatim. The strings are not parsed or validated.
        /// </summary>
        public EncryptionTypeEnum? EncryptionType { get; set; }

        public string Vector1 { get; set; }

        public string Vector2 { get; set; }

        public string Verifier1 { get; set; }

        public string Verifier2 { get; set; }

        /// <summary>
        /// This is nullable and copied directly. The two 2-of-5 integers below are sent alongside
        /// it whether or not a customization is set.
        /// </summary>
        public CardCustomizationType? CardCustomization { get; set; }

        public int Customization2Of5MaxDigitCount { get; set; }

        public int Customization2Of5Code { get; set; }

        public int SmartCardSector { get; set; }

        public int SmartCardBlockNumber { get; set; }

        public int SmartCardOffset { get; set; }

        public string SmartCardEncryptedKey { get; set; }

        public int SmartCardMaxDigitCount { get; set; }

        public string CfgFileName { get; set; }

        public bool HasSpecialFormatABA { get; set; }

        public bool HasSpecialFormatMagnetic { get; set; }

        public int TimeUtilyBattery { get; set; }

        public AccessTypeEnum? AccessType { get; set; }

        /// <summary>
        /// This nullable type and the identification and behavior types are copied directly, so
        /// null means that no value is sent.
        /// </summary>
        public AuthenticationTypeEnum? BiometricAuthenticationType { get; set; }

        public IdentificationTypeEnum? IdentificationType { get; set; }

        public BehaviorTypeEnum? BehaviorAuthenticationType { get; set; }

        public int ShowCredentialDigitsInDisplay { get; set; }

        /// <summary>
        /// The capacity and occupation pairs for persons, credentials, fingerprints and supervisors
        /// are copied independently. Nothing checks that an occupation stays within its capacity.
        /// </summary>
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
        /// Kept as a short and copied unchanged. The name is used exactly as the EquipmentStatus
        /// member it is assigned to.
        /// </summary>
        public short LenghtBobbin { get; set; }

        /// <summary>
        /// The byte range limits this value to 0 through 255.
        /// </summary>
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
        /// Kept as text here, but GetSerialization parses it with Int64.Parse. A null or empty
        /// string leaves the target unset. Non-numeric text throws FormatException, and text
        /// outside the long range throws OverflowException.
        /// </summary>
        public string TotalRecordsPoint { get; set; }

        /// <summary>
        /// Subject to the same parsing rules as TotalRecordsPoint. For example, "1500" becomes
        /// 1500L, while "" is skipped.
        /// </summary>
        public string RecordsPointToCollect { get; set; }

        public bool IsAFDGeneration { get; set; }

        public bool IsRIMGeneration { get; set; }

        /// <summary>
        /// The security levels for the biometric vendors are single bytes copied unchanged, so each
        /// is limited to 0 through 255.
        /// </summary>
        public byte SecurityLevelSagem { get; set; }

        public byte SecurityLevelSuprema { get; set; }

        public string SerialNumberPlate { get; set; }

        public PrinterProgressTypeEnum? PrinterProgressType { get; set; }

        public PrinterCutTypeEnum? PrinterCutType { get; set; }

        public PowerSupplyEnumType? PowerSupplyType { get; set; }

        public BatteryEnumLevel? BatteryLevel { get; set; }

        public BobbinStateEnumType? BobbinState { get; set; }

        public EquipmentModeTypeEnum? OperationMode { get; set; }

        public bool ExistsRecord { get; set; }

        public bool ExistsFingerprint { get; set; }

        public bool ExistsFace { get; set; }

        public bool IsBiometricIdentificationEnabled { get; set; }

        public bool HasAccessByKeyboard { get; set; }

        /// <summary>
        /// Unlike TotalRecordsPoint, both event sequence numbers stay strings all the way into
        /// EquipmentStatus, with no parsing.
        /// </summary>
        public string CurrentSystemEventSequentialNumber { get; set; }

        public string LastSystemEventSequentialNumberCollected { get; set; }

        /// <summary>
        /// The sensor readings below are copied as raw integers with no unit conversion.
        /// </summary>
        public int PaperCompartmentHumidity { get; set; }

        public int PaperCompartmentTemperature { get; set; }

        public int BoardTemperature { get; set; }

        public int XAxisAcceleration { get; set; }

        public int YAxisAcceleration { get; set; }

        public int ZAxisAcceleration { get; set; }

        /// <summary>
        /// Each enabled-sensor flag is nullable and copied directly, independent of whether its
        /// reading is nonzero.
        /// </summary>
        public EEnabledSensorType? PaperCompartmentHumidityTemperatureSensor { get; set; }

        public EEnabledSensorType? BoardTemperatureSensor { get; set; }

        public EEnabledSensorType? AccelerationSensor { get; set; }

        public bool BiometricRecognition180 { get; set; }

        public byte SecurityLevelVirdi { get; set; }

        public byte SecurityLevelVisica { get; set; }

        public EFirmwareType? FirmwareType { get; set; }

        /// <summary>
        /// The three AFD and three RIM start and end slots are nullable and copied one by one.
        /// Nothing checks that a start comes before its end.
        /// </summary>
        public DateTime? LastAFDEnd1 { get; set; }

        public DateTime? LastAFDEnd2 { get; set; }

        public DateTime? LastAFDEnd3 { get; set; }

        public DateTime? LastAFDStart1 { get; set; }

        public DateTime? LastAFDStart2 { get; set; }

        public DateTime? LastAFDStart3 { get; set; }

        public DateTime? LastRIMEnd1 { get; set; }

        public DateTime? LastRIMEnd2 { get; set; }

        public DateTime? LastRIMEnd3 { get; set; }

        public DateTime? LastRIMStart1 { get; set; }

        public DateTime? LastRIMStart2 { get; set; }

        public DateTime? LastRIMStart3 { get; set; }

        public int PowerSupplyVoltage { get; set; }

        public int NoBreakBatteryVoltage { get; set; }

        public int NoBreakBatteryPercentage { get; set; }

        /// <summary>
        /// Kept as a string and copied without parsing.
        /// </summary>
        public string RtcBatteryMinutesUsage { get; set; }

        public bool InMaintenance { get; set; }

        public bool ViolationPowerOutageSensorCaseMicrocontroller { get; set; }

        public bool ViolationResetSWIMPin { get; set; }

        public bool ViolationForcedMainMicrocontroller { get; set; }

        public bool Sensor1Violated { get; set; }

        public bool Sensor2Violated { get; set; }

        public bool ViolationFirstExecutionSensorCaseMicrocontroller { get; set; }

        public bool ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller { get; set; }

        /// <summary>
        /// A bool here but an enum in EquipmentStatus: true is sent as
        /// ViolationSensorType.DoorSensor and false as ViolationSensorType.TamperSensor. Leaving it
        /// unset therefore sends TamperSensor.
        /// </summary>
        public bool ViolationSensor1 { get; set; }

        /// <summary>
        /// This is mapped the same way as ViolationSensor1.
        /// </summary>
        public bool ViolationSensor2 { get; set; }

        public EBiometricSensorType? BiometricSensor { get; set; }

        public string BootLoaderFirmwareVersion { get; set; }

        public string BiometricSensorFirmwareVersion { get; set; }

        public string FacialSensorFirmwareVersion { get; set; }

        /// <summary>
        /// This is not nullable, so an instance that never sets it sends the enum's zero value
        /// rather than null. The same holds for FacialModuleType below.
        /// </summary>
        public EFacialSensorType FacialSensorType { get; set; }

        public FacialModuleTypeEnum FacialModuleType { get; set; }

        public int FaceCapacity { get; set; }

        public int FaceOccupation { get; set; }

        public int FaceModuleCapacity { get; set; }

        /// <summary>
        /// Copied as a plain integer offset with no range check.
        /// </summary>
        public int TimeZoneGmt { get; set; }

        /// <summary>
        /// Keyboard and card each have an enabled flag, an access type and an authentication type.
        /// The two types are not nullable, so the zero value is sent when unset, even if the
        /// matching flag is false.
        /// </summary>
        public bool KeyBoard_Enabled { get; set; }

        public TypeOfAccessRoadEnum KeyBoard_AccessType { get; set; }

        public AuthenticationTypeEnum KeyBoard_AuthenticationType { get; set; }

        public bool Card_Enabled { get; set; }

        public TypeOfAccessRoadEnum Card_AccessType { get; set; }

        public AuthenticationTypeEnum Card_AuthenticationType { get; set; }

        public bool WatchInterference { get; set; }

        /// <summary>
        /// The facial settings from here to DoorSensorFacialType mix nullable enums and plain
        /// integers. The enums keep null when unset, while the integers default to zero.
        /// </summary>
        public CardReadFacialType? CardReadFacial { get; set; }

        public CapturePhotoModeFacialType? CapturePhotoModeFacial { get; set; }

        public VerificationModeFacialType? VerificationModeFacial { get; set; }

        public int TimerOfVerification { get; set; }

        public LanguageFacialType? LanguageFacial { get; set; }

        public int Volume { get; set; }

        public int HibernationTime { get; set; }

        public int AlertVerificationLog { get; set; }

        public int AlertLogSystem { get; set; }

        public int UnlockTime { get; set; }

        public int TimeoutOpenDoor { get; set; }

        public SensorFacialType? DoorSensorFacialType { get; set; }

        /// <summary>
        /// Builds the EquipmentStatus in stages: an initializer for the core fields, one guarded
        /// block per reading format, then direct assignments. Returns whatever
        /// SerializationHelper.Serialize produces for that object. A call can throw from
        /// Int64.Parse or from a null dictionary, and in that case no bytes are returned.
        /// </summary>
        public byte[] GetSerialization()
        {
            // Enum.IsDefined is applied only to Actuation and BatchAccess. It turns an undeclared
            // value into a typed null, so the nullable target receives null instead of the raw
            // number.
            var equipmentStatus = new EquipmentStatus
            {
                CurrentDateTime = CurrentDateTime,
                FirmwareVersion = FirmwareVersion,
                BootloaderVersion = BootloaderVersion,
                RecordCount = RecordCount,
                RecordBufferSize = RecordBufferSize,
                CredentialCount = CredentialCount,
                CredentialListSize = CredentialListSize,
                MaxDigitCount = MaxDigitCount,
                Actuation = Enum.IsDefined(typeof(ActuationTypeEnum), Actuation) ? Actuation : (ActuationTypeEnum?)null,
                Checker = Checker,
                Activated = Activated,
                ControlledAccess = ControlledAccess,
                BatchAccess = Enum.IsDefined(typeof(BatchAccessTypeEnum), BatchAccess) ? BatchAccess : (BatchAccessTypeEnum?)null,
                SecondRelay = SecondRelay,
                IntrusionSignalingEnabled = IntrusionSignalingEnabled,
                ActuationTime = ActuationTime,
                CredentialVersionEnabled = CredentialVersionEnabled,
                EntranceDirectionType = EntranceDirectionType,
                ReaderCount = ReaderCount,
                TerminalNumber = TerminalNumber,
                LastDay = LastDay,
                MemoryPercent = MemoryPercent,
                StartOfLastFault = StartOfLastFault,
                DurationOfLastFault = DurationOfLastFault,
                ConditionAC = ConditionAC,
                StatusListType = StatusListType,
                CurrentFunction = CurrentFunction,
                DstDateBegin = DstDateBegin,
                DstDateEnd = DstDateEnd,
            };

            // Each format block follows the same pattern. If the key is present, its bool becomes
            // the Exists flag, and the card format is taken from CardFormatDictionary or set to
            // null when that dictionary lacks the key. For example, {Interleaved25: true} with no
            // card format sets ExistsInterleaved25 to true and FormatInterleaved25 to null.
            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Interleaved25))
            {
                equipmentStatus.ExistsInterleaved25 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Interleaved25];
                equipmentStatus.FormatInterleaved25 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Interleaved25) ? CardFormatDictionary[FormatReadingTypeEnum.Interleaved25] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Interleaved25Special))
            {
                equipmentStatus.ExistsInterleaved25Special = FormatReadingTypeDictionary[FormatReadingTypeEnum.Interleaved25Special];
                equipmentStatus.FormatInterleaved25Special = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Interleaved25Special) ? CardFormatDictionary[FormatReadingTypeEnum.Interleaved25Special] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Format39))
            {
                equipmentStatus.ExistsFormat39 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Format39];
                equipmentStatus.FormatFormat39 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Format39) ? CardFormatDictionary[FormatReadingTypeEnum.Format39] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Magnetic))
            {
                equipmentStatus.ExistsMagnetic = FormatReadingTypeDictionary[FormatReadingTypeEnum.Magnetic];
                equipmentStatus.FormatMagnetic = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Magnetic) ? CardFormatDictionary[FormatReadingTypeEnum.Magnetic] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.ABA))
            {
                equipmentStatus.ExistsABA = FormatReadingTypeDictionary[FormatReadingTypeEnum.ABA];
                equipmentStatus.FormatABA = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.ABA) ? CardFormatDictionary[FormatReadingTypeEnum.ABA] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.SmartCard))
            {
                equipmentStatus.ExistsSmartCard = FormatReadingTypeDictionary[FormatReadingTypeEnum.SmartCard];
                equipmentStatus.FormatSmartCard = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.SmartCard) ? CardFormatDictionary[FormatReadingTypeEnum.SmartCard] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Ean13))
            {
                equipmentStatus.ExistsEan13 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Ean13];
                equipmentStatus.FormatEan13 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Ean13) ? CardFormatDictionary[FormatReadingTypeEnum.Ean13] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand26))
            {
                equipmentStatus.ExistsWiegand26 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand26];
                equipmentStatus.FormatWiegand26 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand26) ? CardFormatDictionary[FormatReadingTypeEnum.Wiegand26] : null;
            }

            // Only the Exists flag is assigned for Wiegand32Special. Any text under this key in
            // CardFormatDictionary is not read.
            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand32Special))
            {
                equipmentStatus.ExistsWiegand32Special = FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand32Special];
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand34))
            {
                equipmentStatus.ExistsWiegand34 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand34];
                equipmentStatus.FormatWiegand34 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand34) ? CardFormatDictionary[FormatReadingTypeEnum.Wiegand34] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand35))
            {
                equipmentStatus.ExistsWiegand35 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand35];
                equipmentStatus.FormatWiegand35 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand35) ? CardFormatDictionary[FormatReadingTypeEnum.Wiegand35] : null;
            }

            if (FormatReadingTypeDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand37))
            {
                equipmentStatus.ExistsWiegand37 = FormatReadingTypeDictionary[FormatReadingTypeEnum.Wiegand37];
                equipmentStatus.FormatWiegand37 = CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand37) ? CardFormatDictionary[FormatReadingTypeEnum.Wiegand37] : null;
            }

            // Assignment order no longer matters from here on. Each line writes a distinct
            // EquipmentStatus member from one property.
            equipmentStatus.Wiegand37PatternType = Wiegand37PatternType;
            equipmentStatus.FormatReadingRegistrationNumber = FormatReadingRegistrationNumber;
            equipmentStatus.EncryptionType = EncryptionType;
            equipmentStatus.Vector1 = Vector1;
            equipmentStatus.Vector2 = Vector2;
            equipmentStatus.Verifier1 = Verifier1;
            equipmentStatus.Verifier2 = Verifier2;
            equipmentStatus.CardCustomization = CardCustomization;
            equipmentStatus.Customization2Of5MaxDigitCount = Customization2Of5MaxDigitCount;
            equipmentStatus.Customization2Of5Code = Customization2Of5Code;

            equipmentStatus.HasWiegandParityReading = HasWiegandParityReading;

            equipmentStatus.AccessType = AccessType;
            equipmentStatus.BiometricAuthenticationType = BiometricAuthenticationType;
            equipmentStatus.IdentificationType = IdentificationType;
            equipmentStatus.IsBiometricIdentificationEnabled = IsBiometricIdentificationEnabled;
            equipmentStatus.BehaviorAuthenticationType = BehaviorAuthenticationType;

            equipmentStatus.PersonCapacity = PersonCapacity;
            equipmentStatus.PersonOccupation = PersonOccupation;
            equipmentStatus.CredentialCapacity = CredentialCapacity;
            equipmentStatus.CredentialOccupation = CredentialOccupation;
            equipmentStatus.BiometricModuleCapacity = BiometricModuleCapacity;
            equipmentStatus.FingerPrintCapacity = FingerPrintCapacity;
            equipmentStatus.FingerPrintOccupation = FingerPrintOccupation;
            equipmentStatus.SupervisorCapacity = SupervisorCapacity;
            equipmentStatus.SupervisorOccupation = SupervisorOccupation;

            equipmentStatus.PrinterProgressType = PrinterProgressType;
            equipmentStatus.EnergyPrinter = EnergyPrinter;
            equipmentStatus.PrinterCutType = PrinterCutType;
            equipmentStatus.BobbinState = BobbinState;
            equipmentStatus.LenghtBobbin = LenghtBobbin;
            equipmentStatus.PowerSupplyType = PowerSupplyType;
            equipmentStatus.OperationMode = OperationMode;

            equipmentStatus.MRPState = MRPState;
            equipmentStatus.MRPSerialNumber = MRPSerialNumber;
            equipmentStatus.MRPSealNumber = MRPSealNumber;
            equipmentStatus.MRPFirmwareVersion = MRPFirmwareVersion;
            // The IsNullOrEmpty guard leaves TotalRecordsPoint at the EquipmentStatus default for
            // null or "". Whitespace-only text passes the guard, and Int64.Parse then throws
            // FormatException.
            if (!string.IsNullOrEmpty(TotalRecordsPoint))
                equipmentStatus.TotalRecordsPoint = Int64.Parse(TotalRecordsPoint);
            // The same guard and parsing rules apply here. For example, "42" becomes 42L.
            if (!string.IsNullOrEmpty(RecordsPointToCollect))
                equipmentStatus.RecordsPointToCollect = Int64.Parse(RecordsPointToCollect);

            equipmentStatus.ExistsRecord = ExistsRecord;
            equipmentStatus.ExistsFingerprint = ExistsFingerprint;
            equipmentStatus.ExistsFace = ExistsFace;
            equipmentStatus.ShowCredentialDigitsInDisplay = ShowCredentialDigitsInDisplay;
            equipmentStatus.IsRIMGeneration = IsRIMGeneration;
            equipmentStatus.IsAFDGeneration = IsAFDGeneration;
            equipmentStatus.HasAccessByKeyboard = HasAccessByKeyboard;
            equipmentStatus.SecurityLevelSuprema = SecurityLevelSuprema;
            equipmentStatus.SecurityLevelSagem = SecurityLevelSagem;
            equipmentStatus.MRPOccupationInClustersPercentage = MRPOccupationInClustersPercentage;
            equipmentStatus.FinallyNSR = FinallyNSR;
            equipmentStatus.SerialNumber = SerialNumber;
            equipmentStatus.SerialNumberPlate = SerialNumberPlate;
            equipmentStatus.MACAddress = MACAddress;
            equipmentStatus.LevelBattery = LevelBattery;
            equipmentStatus.TimeUtilityBattery = TimeUtilyBattery;

            equipmentStatus.LanguageFacial = LanguageFacial;
            equipmentStatus.Volume = Volume;
            equipmentStatus.VerificationModeFacial = VerificationModeFacial;
            equipmentStatus.CapturePhotoModeFacial = CapturePhotoModeFacial;
            equipmentStatus.HibernationTime = HibernationTime;
            equipmentStatus.AlertVerificationLog = AlertVerificationLog;
            equipmentStatus.AlertLogSystem = AlertLogSystem;
            equipmentStatus.TimerOfVerification = TimerOfVerification;
            equipmentStatus.UnlockTime = UnlockTime;
            equipmentStatus.TimeoutOpenDoor = TimeoutOpenDoor;
            equipmentStatus.DoorSensorFacialType = DoorSensorFacialType;
            equipmentStatus.WatchInterference = WatchInterference;
            equipmentStatus.CardReadFacial = CardReadFacial;

            equipmentStatus.CurrentSystemEventSequentialNumber = CurrentSystemEventSequentialNumber;
            equipmentStatus.LastSystemEventSequentialNumberCollected = LastSystemEventSequentialNumberCollected;
            equipmentStatus.PaperCompartmentHumidity = PaperCompartmentHumidity;
            equipmentStatus.PaperCompartmentTemperature = PaperCompartmentTemperature;
            equipmentStatus.BoardTemperature = BoardTemperature;
            equipmentStatus.XAxisAcceleration = XAxisAcceleration;
            equipmentStatus.YAxisAcceleration = YAxisAcceleration;
            equipmentStatus.ZAxisAcceleration = ZAxisAcceleration;
            equipmentStatus.PaperCompartmentHumidityTemperatureSensor = PaperCompartmentHumidityTemperatureSensor;
            equipmentStatus.BoardTemperatureSensor = BoardTemperatureSensor;
            equipmentStatus.AccelerationSensor = AccelerationSensor;
            equipmentStatus.BiometricRecognition180 = BiometricRecognition180;
            equipmentStatus.SecurityLevelVirdi = SecurityLevelVirdi;
            equipmentStatus.SecurityLevelVisica = SecurityLevelVisica;

            equipmentStatus.FirmwareType = FirmwareType;
            equipmentStatus.LastAFDEnd1 = LastAFDEnd1;
            equipmentStatus.LastAFDEnd2 = LastAFDEnd2;
            equipmentStatus.LastAFDEnd3 = LastAFDEnd3;
            equipmentStatus.LastAFDStart1 = LastAFDStart1;
            equipmentStatus.LastAFDStart2 = LastAFDStart2;
            equipmentStatus.LastAFDStart3 = LastAFDStart3;
            equipmentStatus.LastRIMEnd1 = LastRIMEnd1;
            equipmentStatus.LastRIMEnd2 = LastRIMEnd2;
            equipmentStatus.LastRIMEnd3 = LastRIMEnd3;
            equipmentStatus.LastRIMStart1 = LastRIMStart1;
            equipmentStatus.LastRIMStart2 = LastRIMStart2;
            equipmentStatus.LastRIMStart3 = LastRIMStart3;
            equipmentStatus.PowerSupplyVoltage = PowerSupplyVoltage;
            equipmentStatus.NoBreakBatteryVoltage = NoBreakBatteryVoltage;
            equipmentStatus.NoBreakBatteryPercentage = NoBreakBatteryPercentage;
            equipmentStatus.RtcBatteryMinutesUsage = RtcBatteryMinutesUsage;

            equipmentStatus.InMaintenance = InMaintenance;
            equipmentStatus.ViolationPowerOutageSensorCaseMicrocontroller = ViolationPowerOutageSensorCaseMicrocontroller;
            equipmentStatus.ViolationResetSWIMPin = ViolationResetSWIMPin;
            equipmentStatus.ViolationForcedMainMicrocontroller = ViolationForcedMainMicrocontroller;
            equipmentStatus.Sensor1Violated = Sensor1Violated;
            equipmentStatus.Sensor2Violated = Sensor2Violated;
            equipmentStatus.ViolationFirstExecutionSensorCaseMicrocontroller = ViolationFirstExecutionSensorCaseMicrocontroller;
            equipmentStatus.ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller = ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller;
            // The bool-to-enum mapping happens only here. Reversing the condition would swap
            // DoorSensor and TamperSensor for every status sent.
            equipmentStatus.ViolationSensor1 = ViolationSensor1 ? ViolationSensorType.DoorSensor : ViolationSensorType.TamperSensor;
            equipmentStatus.ViolationSensor2 = ViolationSensor2 ? ViolationSensorType.DoorSensor : ViolationSensorType.TamperSensor;

            equipmentStatus.BiometricSensor = BiometricSensor;
            equipmentStatus.BootLoaderFirmwareVersion = BootLoaderFirmwareVersion;
            equipmentStatus.BiometricSensorFirmwareVersion = BiometricSensorFirmwareVersion;
            equipmentStatus.FacialSensorFirmwareVersion = FacialSensorFirmwareVersion;
            equipmentStatus.FacialSensorType = FacialSensorType;
            equipmentStatus.FacialModuleType = FacialModuleType;
            equipmentStatus.FaceCapacity = FaceCapacity;
            equipmentStatus.FaceModuleCapacity = FaceModuleCapacity;
            equipmentStatus.FaceOccupation = FaceOccupation;
            equipmentStatus.TimeZoneGmt = TimeZoneGmt;

            equipmentStatus.KeyBoard_Enabled = KeyBoard_Enabled;
            equipmentStatus.KeyBoard_AccessType = KeyBoard_AccessType;
            equipmentStatus.KeyBoard_AuthenticationType = KeyBoard_AuthenticationType;
            equipmentStatus.Card_Enabled = Card_Enabled;
            equipmentStatus.Card_AccessType = Card_AccessType;
            equipmentStatus.Card_AuthenticationType = Card_AuthenticationType;

            // Serialization is the last step, so every assignment above must finish first. An
            // exception earlier in the method means that Serialize is never called.
            return SerializationHelper.Serialize(equipmentStatus);
        }
    }
}
