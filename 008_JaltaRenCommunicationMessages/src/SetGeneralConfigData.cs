/*
 * Collects a terminal's general configuration, covering actuation and batch access, inputs and
 * outputs, card formats, smart card, printer, biometric and facial settings. Most enum settings
 * are nullable so they can stay unset, and no property is validated. PopulateSmartCardParameters
 * is the only behaviour: once CfgFileName is set, it reads that file and fills the five smart card
 * properties from it.
 */
using System;
using System.Collections.Generic;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetGeneralConfigData que herda IMessageData 
    /// </summary>
    public class SetGeneralConfigData : IMessageData
    {
        /// <summary>
        /// Null leaves the actuation type unset, and ActuationTime is a decimal, so it can hold
        /// fractional values.
        /// </summary>
        public ActuationTypeEnum? Actuation { get; set; }
        public decimal ActuationTime { get; set; }
        public BatchAccessTypeEnum? EntranceBatchAccess { get; set; }
        public BatchAccessTypeEnum? ExitBatchAccess { get; set; }
        public int MaxDigitCount { get; set; }
        public CheckerTypeEnum? Checker { get; set; }
        public bool EncryptionEnabled { get; set; }
        public SecondRelayTypeEnum? SecondRelay { get; set; }
        public bool IntrusionSignalingEnabled { get; set; }
        public bool CredentialVersionEnabled { get; set; }
        public int ReaderCount { get; set; }
        public int ClientCode { get; set; }
        public EquipmentModeTypeEnum? EquipmentModeType { get; set; }
        public bool PasswordRequired { get; set; }
        public EntranceDirectionTypeEnum? EntranceDirectionType { get; set; }
        /// <summary>
        /// Both dates are nullable, so either end of the DST range can stay unset.
        /// </summary>
        public DateTime? DstDateBegin { get; set; }
        public DateTime? DstDateEnd { get; set; }
        public EquipmentAuthenticationEnumBio? AuthenticationTypeBio { get; set; }
        public int Address { get; set; }
        public int Debounce { get; set; }
        public QuiescentSignalType? QuiescentSignalType { get; set; }
        public EncryptionTypeEnum? EncryptionType { get; set; }
        /// <summary>
        /// The vector and verifier values are kept as plain strings, with no length or format
        /// check.
        /// </summary>
        public string Vector1 { get; set; }
        public string Vector2 { get; set; }
        public string Verifier1 { get; set; }
        public string Verifier2 { get; set; }
        /// <summary>
        /// The sensor, actuation request, Burla and access-not-completed groups each combine a
        /// nullable input number, a nullable quiescent signal and an int debounce.
        /// </summary>
        public InputNumberType? SensorEntryNumber { get; set; }
        public SensorInputType? SensorType { get; set; }
        public QuiescentSignalType? SensorQuiescentSignal { get; set; }
        public int SensorTimeout { get; set; }
        public bool IsSensorSignalingIntrusion { get; set; }
        public int SensorDebounce { get; set; }
        public InputNumberType? ActuationRequestEntryNumber { get; set; }
        public ActuationInputType? ActuationRequestType { get; set; }
        public QuiescentSignalType? ActuationRequestQuiescentSignal { get; set; }
        public int ActuationRequestDebounce { get; set; }
        public InputNumberType? BurlaEntryNumber { get; set; }
        public QuiescentSignalType? BurlaQuiescentSignal { get; set; }
        public int BurlaDebounce { get; set; }
        public InputNumberType? AccessNotCompletedEntryNumber { get; set; }
        public QuiescentSignalType? AccessNotCompletedQuiescentSignal { get; set; }
        public int AccessNotCompletedDebounce { get; set; }
        /// <summary>
        /// Two nullable exit numbers share one quiescent signal and one pulse time.
        /// </summary>
        public ExitNumberType? ActuationExitNumber { get; set; }
        public ExitNumberType? SafeActuationExitNumber { get; set; }
        public QuiescentSignalType? ActuationQuiescentSignal { get; set; }
        public int ActuationPulseTime { get; set; }
        public bool IsAllowedContinuousActuation { get; set; }
        public bool IsBlockedAfterRansack { get; set; }
        public bool IsAccessiblebyKeyboard { get; set; }
        public bool IsReadingOpenedDoorEnabled { get; set; }
        public AccessDirectionType? AccessDirection { get; set; }
        public bool HasBiometricOneToMany { get; set; }
        public int SecurityLevelSensor { get; set; }
        public int NumAttemptsOfFingerprint { get; set; }
        public BatchModeInListType? BatchModeInList { get; set; }
        public BatchModeNotInListType? BatchModeNotInList { get; set; }
        public CardCustomizationType? CardCustomization { get; set; }
        public PositionReadingTypeEnum? PositionReading { get; set; }
        public bool HasWiegandParityReading { get; set; }
        public int Customization2Of5MaxDigitCount { get; set; }
        /// <summary>
        /// Both dictionaries are keyed by reading format: one holds a flag per format and the other
        /// a string per format. Neither is created here, so both stay null until assigned.
        /// </summary>
        public IDictionary<FormatReadingTypeEnum, bool> FormatReadingTypeDictionary { get; set; }
        public IDictionary<FormatReadingTypeEnum, string> CardFormatDictionary { get; set; }
        public FormatReadingRegistrationNumberType? FormatReadingRegistrationNumber { get; set; }
        public PatternWiegand37TypeEnum? Wiegand37PatternType { get; set; }
        public bool HasSpecialMagneticFormat { get; set; }
        public bool HasSpecialABAFormat { get; set; }
        public bool HasSpecialWiegand32Format { get; set; }
        /// <summary>
        /// PopulateSmartCardParameters overwrites these five properties, so any values set before
        /// calling it are lost.
        /// </summary>
        public int SmartCardSector { get; set; }
        public int SmartCardBlockNumber { get; set; }
        public int SmartCardOffset { get; set; }
        public string SmartCardEncryptedKey { get; set; }
        public int SmartCardMaxDigitCount { get; set; }
        public string CfgFileName { get; set; }
        public bool IsParcialConfiguration { get; set; }
        public PrinterProgressTypeEnum? PrinterProgressType { get; set; }
        public PrinterCutTypeEnum? PrinterCutType { get; set; }
        public EnergyPrinterTypeEnum? EnergyPrinterType { get; set; }
        public short LenghtBobbin { get; set; }
        public IdentificationTypeEnum? IdentificationType { get; set; }
        public AuthenticationTypeEnum? AuthenticationType { get; set; }
        public BehaviorTypeEnum? BehaviorType { get; set; }
        /// <summary>
        /// The per-module security levels are bytes, so the type limits each one to 0–255.
        /// </summary>
        public byte SecurityLevelSagem { get; set; }
        public byte SecurityLevelSuprema { get; set; }
        public bool EnabledBiometry180Graus { get; set; }
        public byte SecurityLevelSecukey { get; set; }
        public byte SecurityLevelVisica { get; set; }
        /// <summary>
        /// Face capacity, occupation and module capacity are plain ints, and nothing ties them to
        /// each other.
        /// </summary>
        public int FaceCapacity { get; set; }
        public int FaceOccupation { get; set; }
        public int FaceModuleCapacity { get; set; }
        public FacialModuleTypeEnum FacialSensorFormatTemplateType { get; set; }
        public bool WatchInterference { get; set; }
        public CardReadFacialType? CardReadFacial { get; set; }
        public CapturePhotoModeFacialType? CapturePhotoModeFacial { get; set; }
        public VerificationModeFacialType? VerificationModeFacial { get; set; }
        /// <summary>
        /// The facial timer, volume and time values are ints with no range check.
        /// </summary>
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
        /// Builds the path from the directory returned by ExePath, a backslash and CfgFileName,
        /// reads that file through the smart card library, and then copies sector, block, offset,
        /// key and digit count across. The read happens before any assignment, so if ReadFile
        /// throws, none of the five properties changes.
        /// </summary>
        public void PopulateSmartCardParameters()
        {
            SmartCardCFGLibrary.SmartCardProperties smartCardProperties = new SmartCardCFGLibrary.SmartCardFileHandlerFacade("00000000-0000-0000-0000-000000000000")
                .ReadFile(SharedTypes.Util.Functions.ExePath() + "\\" + CfgFileName);

            SmartCardSector = smartCardProperties.Setor;
            SmartCardBlockNumber = smartCardProperties.Bloco;
            SmartCardOffset = smartCardProperties.OffSet;
            SmartCardEncryptedKey = smartCardProperties.ChaveCriptografia;
            SmartCardMaxDigitCount = smartCardProperties.QtdDigitos;
        }

        /// <summary>
        /// These are declared after the method but are plain properties like the rest: keyboard and
        /// card each get a nullable access road type and a nullable authentication type.
        /// </summary>
        public TypeOfAccessRoadEnum? KeyboardCodeUsed { get; set; }
        public TypeOfAccessRoadEnum? CardCodeUsed { get; set; }
        public AuthenticationTypeEnum? KeyboardAuthenticationType { get; set; }
        public AuthenticationTypeEnum? CardAuthenticationType { get; set; }
    }
}
