// Stand-in for the device maker's WatchComm SDK: the full PrintPoint/MiniPrint/REP-C status
// (WatchComm.GetPrintPointStatus), filled by the stand-in from the device's memory (WatchComm.cs).
using System;
using FacialModuleTypeEnum = JaltaRen.SharedTypes.Enums.FacialModuleTypeEnum;
using org.cesar.dmplight.watchComm.business;

namespace org.cesar.dmplight.watchComm.impl.printpoint
{
    public class PrintPointStatusResponse
    {
        public DateTime DataAndTime { get; set; }
        public DateTime? DSTStart { get; set; }
        public DateTime? DSTEnd { get; set; }
        public int TimeZoneGmt { get; set; }

        public bool Enabled_2Of5Intercalary { get; set; }
        public string Format_2Of5Intercalary { get; set; }
        public bool Enabled_2of5Brivevan { get; set; }
        public string Format_2of5Brivevan { get; set; }
        public bool Enabled_3Of9 { get; set; }
        public string Format_3Of9 { get; set; }
        public bool Enabled_MagneticBRIVEVAN { get; set; }
        public string Format_MagneticBRIVEVAN { get; set; }
        public bool Enabled_ABA { get; set; }
        public string Format_ABA { get; set; }
        public bool Enabled_Wiegand26Bits { get; set; }
        public string Format_Wiegand26Bits { get; set; }
        public bool Enabled_Wiegand34Bits { get; set; }
        public string Format_Wiegand34Bits { get; set; }
        public bool Enabled_Wiegand35Bits { get; set; }
        public string Format_Wiegand35Bits { get; set; }
        public bool Enabled_SpecialWiegand32Bits { get; set; }
        public bool EnabledWiegandParityRead { get; set; }
        public EPrintPointWiegand37BitsUseType Wiegand37BitsUseType { get; set; }
        public bool SpecialFormatABA1 { get; set; }
        public bool SpecialFormatMagneticBrivevan1 { get; set; }

        public EPrintPointSmartCardUseType SmartCardUseType { get; set; }
        public int SmartCardSector { get; set; }
        public int SmartCardBlock { get; set; }
        public int SmartCardOffSet { get; set; }
        public int SmartCardDigitsNumber { get; set; }
        public string Format_SmartCard { get; set; }

        public EPrintPointPersonalizationType PersonalizationType { get; set; }
        public int PersonalizationDigitsNumber { get; set; }
        public int PersonalizationCode { get; set; }
        public EPrintPointEncryptionType EncryptionType { get; set; }
        public string Vector1 { get; set; }
        public string Vector2 { get; set; }
        public string Checker1 { get; set; }
        public string Checker2 { get; set; }

        public bool KeyBoard_Enabled { get; set; }
        public EPrintPointAccessType KeyBoard_AccessType { get; set; }
        public EPrintPointAuthenticationType KeyBoard_AuthenticationType { get; set; }
        public bool Card_Enabled { get; set; }
        public EPrintPointAccessType Card_AccessType { get; set; }
        public EPrintPointAuthenticationType Card_AuthenticationType { get; set; }
        public int ShowCredentialDigitsInDisplay { get; set; }
        public bool Identification_Enabled { get; set; }
        public EPrintPointAuthenticationTypeIdentification Identification_AuthenticationTypeIdentification { get; set; }
        public EPrintPointBiometricAuthenticationType Authentication { get; set; }
        public byte SecurityLevelSagem { get; set; }
        public byte SecurityLevelSuprema { get; set; }
        public byte SecurityLevelVirdi { get; set; }
        public byte SecurityLevelVisica { get; set; }
        public bool BiometricRecognition180 { get; set; }

        public int EmployeesCapacity { get; set; }
        public int EmployeesOccupation { get; set; }
        public int CredentialsCapacity { get; set; }
        public int CredentialsOccupation { get; set; }
        public int BiometricModuleCapacity { get; set; }
        public int FingerPrintCapacity { get; set; }
        public int FingerPrintOccupation { get; set; }
        public int MasterCapacity { get; set; }
        public int MasterOccupation { get; set; }
        public int FaceCapacity { get; set; }
        public int FaceModuleCapacity { get; set; }
        public int FaceOccupation { get; set; }

        public EPrintPointAdvanceSizeType PrinterAdvanceSize { get; set; }
        public EPrintPointEnergyPrinter EnergyPrinter { get; set; }
        public EPrintPointCutType PrinterCutType { get; set; }
        public short LenghtBobbin { get; set; }
        public BobbinStateType BobbinState { get; set; }
        public AlimentationType AlimentationType { get; set; }
        public MRPStateType MRPState { get; set; }
        public REPStateType REPState { get; set; }
        public RIMGenerationType RIMGeneration { get; set; }
        public AFDGenerationType AFDGeneration { get; set; }

        public int MRPOccupationInClustersPercentage { get; set; }
        public string FinallyNSR { get; set; }
        public string TotalRecordsPoint { get; set; }
        public string RecordsPointToCollect { get; set; }
        public bool HasMarkingPoints { get; set; }
        public bool HasNewFingerprints { get; set; }
        public string CurrentSystemEventSequentialNumber { get; set; }
        public string LastSystemEventSequentialNumberCollected { get; set; }
        public DateTime? LastAFDStart1 { get; set; }
        public DateTime? LastAFDStart2 { get; set; }
        public DateTime? LastAFDStart3 { get; set; }
        public DateTime? LastAFDEnd1 { get; set; }
        public DateTime? LastAFDEnd2 { get; set; }
        public DateTime? LastAFDEnd3 { get; set; }
        public DateTime? LastRIMStart1 { get; set; }
        public DateTime? LastRIMStart2 { get; set; }
        public DateTime? LastRIMStart3 { get; set; }
        public DateTime? LastRIMEnd1 { get; set; }
        public DateTime? LastRIMEnd2 { get; set; }
        public DateTime? LastRIMEnd3 { get; set; }

        public string SerialNumber { get; set; }
        public string SerialNumberPlate { get; set; }
        public string MRPSerialNumber { get; set; }
        public string MRPSealNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public string MRPFirmwareVersion { get; set; }
        public string BootLoaderFirmwareVersion { get; set; }
        public string BiometricSensorFirmwareVersion { get; set; }
        public string FacialSensorFirmwareVersion { get; set; }
        public string MACAddress { get; set; }
        public EFirmwareType FirmwareType { get; set; }
        public EBiometricSensorType BiometricSensor { get; set; }
        public EFacialSensorType FacialSensorType { get; set; }
        public FacialModuleTypeEnum FacialSensorFormatTemplateType { get; set; }

        public byte LevelBattery { get; set; }
        public int TimeUtilyBattery { get; set; }
        public EPowerSupplyType PowerSupplyType { get; set; }
        public int PowerSupplyVoltage { get; set; }
        public int NoBreakBatteryVoltage { get; set; }
        public int NoBreakBatteryPercentage { get; set; }
        public string RtcBatteryMinutesUsage { get; set; }
        public int PaperCompartmentHumidity { get; set; }
        public int PaperCompartmentTemperature { get; set; }
        public int BoardTemperature { get; set; }
        public int XAxisAcceleration { get; set; }
        public int YAxisAcceleration { get; set; }
        public int ZAxisAcceleration { get; set; }
        public EEnabledSensorType PaperCompartmentHumidityTemperatureSensor { get; set; }
        public EEnabledSensorType BoardTemperatureSensor { get; set; }
        public EEnabledSensorType AccelerationSensor { get; set; }
        public bool InMaintenance { get; set; }
        public bool ViolationPowerOutageSensorCaseMicrocontroller { get; set; }
        public bool ViolationResetSWIMPin { get; set; }
        public bool ViolationForcedMainMicrocontroller { get; set; }
        public bool ViolationFirstExecutionSensorCaseMicrocontroller { get; set; }
        public bool ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller { get; set; }
        public bool Sensor1Violated { get; set; }
        public bool Sensor2Violated { get; set; }
        public bool ViolationSensor1 { get; set; }
        public bool ViolationSensor2 { get; set; }
    }
}
