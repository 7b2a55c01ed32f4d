// Stand-in for the device maker's WatchComm SDK, org.cesar.dmplight.watchComm.impl.printpoint and
// .impl.RepC: the PrintPoint/MiniPrint/REP-C value sets, fingerprint and face messages, the full
// status and the device's refusal exception. The pelravio printpoint enums name values of these
// (see Pelravio.cs), which is why some enums here hold both families' names.
using System;
using EFingerPrintType = org.pelravio.brividex.watchComm.impl.printpoint.EFingerPrintType;

namespace org.cesar.dmplight.watchComm.impl.printpoint
{
    public enum EPrintPointAccessType { NORMAL, SHOW, AccessLiberated, AccessRestrict, AccessInROb, IdentificationByCard, IdentificationByCardAndKeyboard }

    public enum EPrintPointAdvanceSizeType { SMALL, LARGE, BRAZILIAN, TwoLines, OneLine, TotalCutting, Progressive, Micropoint, Pure }

    public enum EPrintPointAuthenticationType
    {
        CARD, PASSWORD, CARD_PASSWORD, PASSWORD_CARD, FINGERPRINT_CARD_LATER, BiometricAndCard, BiometricOrCard, OnlyBiometric, OnlyCard,
        OnlyBiometricAndCard, Fingerprint, TemplateFace, FingerPrintAndTemplateFace, FingerprintAndTemplateFaceOrTemplateFace,
        FingerprintAndTemplateFaceOrFingerprintOrTemplateFace
    }

    public enum EPrintPointCutType { TOTAL, PARTIAL, NoCut, Cut, Partial, Full }

    public enum EPrintPointEnergyPrinter { NONE, PULSE, SERIAL, MinimumEnergy, NormalEnergy, IntemediumEnergy, Normal, High, Maximum }

    public enum EPrintPointAuthenticationTypeIdentification { AccessLiberated, AccessRestrict, OneToN, OneToMany }

    public enum EPrintPointBiometricAuthenticationType { ConfirmationForRegisteredBiometrics, ConfirmationForConfigurationFAR, RapidAuthentication, SafeAuthentication }

    public enum EPrintPointEncryptionType { WithoutEncryption, VigenereCipher_1x, VigenereCipher_1x100Times, OSDPPattern, NoEncrypted, Compatibility, PDF447, Additional }

    public enum EPrintPointPersonalizationType { Null, Client, Personalization2of5, NoPersonalization, Principal, Additional }

    public enum EPrintPointSmartCardUseType { NotUsed, MaximumNumberDigits, SmartCardGroup, RegisterNumber, SmartCard }

    public enum EPrintPointWiegand37BitsUseType { NotUsed, ProximityAccessCard, Site, Site_Record, Pattern, Manual }

    public enum EfingerPrintSensor { NoSensor, Sensor1, Sensor2, Sensor5, Green, White }

    public enum EFirmwareType { PrintPointV2, PrintPointV3, PrintPointOptimus, AlphaAIT, Targus, TargusMEMMapped, H2D, MiniPrint, REPC }

    public enum EBiometricSensorType { NotDetected, Suprema, Virdi, Sagem, Visica, InstallThenRestartDevice, InvalidCode }

    public enum EEnabledSensorType { Unknown, Installed, NotInstalled }

    public enum EFacialSensorType { Interno, LojaSmart }

    public enum EPowerSupplyType { External, NoBreak }

    public enum EmployeerType { Unknown, CNPJ, CEI }

    public enum InquiryFingerPrintType { FingerWithOneMatch, FingerprintEmployee }

    public enum InquiryFaceType { FaceWithOneMatch, FaceWithManyMatches }

    public enum EFaceTemplateFormat { TEMPLATE }

    public enum InvalidMessageType
    {
        CodeCredentialAlreadyExist = 4, MaxCapacity = 5, ListaCheiaCantopSensor = 6, MRPPapelEmFimDeCiclo = 7,
        TimeoutErroReceberCabecalhoRequisicao = 8, ErroReceberDadosRequisicao = 9, FuncaoInvalida = 10
    }

    /// <summary>The device refused a command.</summary>
    public class InvalidMessageException : Exception
    {
        public InvalidMessageException(InvalidMessageType invalidMessageType, string message) : base(message)
        {
            InvalidMessageType = invalidMessageType;
        }

        public InvalidMessageType InvalidMessageType { get; }
    }

    public class PrintPointFingerPrintMessage
    {
        public string PIS { get; set; }
        public string Cpf { get; set; }
        public string FingerPrint { get; set; }
        public EFingerPrintType FingerprintTypeOne { get; set; }
        public EFingerPrintType FingerprintTypeTwo { get; set; }
        public EfingerPrintSensor Sensor { get; set; }
    }

    public class PrintPointFaceTemplateMessage
    {
        public string PIS { get; set; }
        public string FaceDataTemplate { get; set; }
        public EFaceTemplateFormat FaceTemplateFormat { get; set; }
        public bool IsValid => !string.IsNullOrEmpty(FaceDataTemplate);
    }
}

namespace org.cesar.dmplight.watchComm.impl.RepC
{
    using org.cesar.dmplight.watchComm.impl.printpoint;

    public class RepCFaceTemplateMessage
    {
        public string Cpf { get; set; }
        public string FaceDataTemplate { get; set; }
        public EFaceTemplateFormat FaceTemplateFormat { get; set; }
        public bool IsValid => !string.IsNullOrEmpty(FaceDataTemplate);
    }
}
