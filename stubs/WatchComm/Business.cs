// Stand-in for the device maker's WatchComm SDK, org.cesar.dmplight.watchComm.business: the device's
// states, configuration keys, employees, marking-point records (MRP) and the InBio data types.
// Where the PrintPoint and MiniPrint code name one state or setting under two names, the second name
// is an alias of the first (same value), so both families read back what either one set.
using System;
using System.Collections.Generic;
using FingerprintTypeEnum = JaltaRen.SharedTypes.Enums.FingerprintTypeEnum;

namespace org.cesar.dmplight.watchComm.business
{
    public enum AFDGenerationType { Inactive, AFD, Active = AFD }

    public enum RIMGenerationType { Disable, RIM, Enable = RIM }

    public enum AlimentationType { ExternalPowerSupply, TensionFall, Source = ExternalPowerSupply, Battery = TensionFall }

    public enum BatteryLevel { Optimal, Ok, Nok, Maximum = Optimal, Half = Ok, Urgent = Nok }

    public enum BobbinStateType { Normal, Low, Empty, NoBobbin, Bobbin_Nearly_Full, Bobbin_Fill = Normal, Bobbin_Nearly_Empty_or_Low = Low, Bobbin_Empty = Empty }

    public enum MRPStateType
    {
        NORMAL, NEAR_ENDING, PAPER_ENDING, OUT_OF_PAPER, DISABLED, UNKNOWN, Door_opened, MRP_is_plotting_invoices, MRP_not_ready, MRP_error,
        MRP_ready = NORMAL, Bobbin_End = OUT_OF_PAPER
    }

    public enum REPStateType { INACTIVE, ACTIVE, Equipment_disable_print_REP = INACTIVE, Equipment_enable_print_REP = ACTIVE }

    /// <summary>Settings keys; the PrintPoint (Portuguese) names are aliases of the MiniPrint ones.</summary>
    public enum EConfigurationType
    {
        DST, Enabled_2Of5Intercalary, Format_2Of5Intercalary, Enabled_2of5Brivevan, Format_2of5Brivevan, Enabled_3Of9, Format_3Of9,
        Enabled_MagneticBRIVEVAN, Format_MagneticBRIVEVAN, Enabled_ABA, Format_ABA, Enabled_Wiegand26Bits, Format_Wiegand26Bits,
        Enabled_Wiegand34Bits, Format_Wiegand34Bits, Enabled_Wiegand35Bits, Format_Wiegand35Bits, Format_Wiegand37Bits, Wiegand37BitsUseType,
        Enabled_SpecialWiegand32Bits, EnabledWiegandParityRead, SpecialFormatABA, SpecialFormatMagneticBrivevan, Enabled_Proximity, Format_Proximity,
        SmartCardUseType, SmartCardSector, SmartCardBlock, SmartCardOffSet, SmartCardDigitsNumber, SmartCardKey, Format_SmartCard, EncryptionType,
        KeyBoard_Enabled, Card_AccessType, Card_AuthenticationType, Card_DigitsNumber, Identification_Enabled, Identification_AuthenticationTypeIdentification,
        Authentication, SecurityLevelSagem, SecurityLevelSuprema, PrinterAdvanceSize, PrinterCutType, EnergyPrinter, LenghtBobbin, PersonalizationType,
        FlagWiegand32, FormatWiegand32, FlagModoAcessoLeitorProximidade, AcessoLeitorProximidadeTipoAutenticacao, ModoLeitorCartaoProgramadoTCP,
        NivelSegurancaVirdi, NivelSegurancaVisica, FlagBiometria180Graus,
        DSTPeriod = DST, Flag2of5Intercalado = Enabled_2Of5Intercalary, Format2of5Intercalado = Format_2Of5Intercalary,
        FlagBrivevan2of5 = Enabled_2of5Brivevan, FormatBrivevan2of5 = Format_2of5Brivevan, Flag3of9 = Enabled_3Of9, Format3of9 = Format_3Of9,
        FlagMagneticoBrivevan = Enabled_MagneticBRIVEVAN, FormatMagneticoBrivevan = Format_MagneticBRIVEVAN, FlagABA = Enabled_ABA, FormatABA = Format_ABA,
        FlagWiegand26Bits = Enabled_Wiegand26Bits, FormatWiegand26Bits = Format_Wiegand26Bits, FlagWiegand34Bits = Enabled_Wiegand34Bits,
        FormatWiegand34Bits = Format_Wiegand34Bits, FlagWiegand35Bits = Enabled_Wiegand35Bits, FormatWiegand35Bits = Format_Wiegand35Bits,
        CodigoInstalacao = Wiegand37BitsUseType, CodigoCadastramento = Format_Wiegand37Bits, FlagWiegand32Bits = Enabled_SpecialWiegand32Bits,
        FlagParidadeWiegand = EnabledWiegandParityRead, FlagABAParaFormatoMagneticoBrivevan = SpecialFormatABA,
        FlagMagneticoBrivevanParaFormatoABA = SpecialFormatMagneticBrivevan, FormatoNumeroCracha = SmartCardUseType, SmartCardEncryptedKey = SmartCardKey,
        FormatSmartCard = Format_SmartCard, TipoCriptografia = EncryptionType, FlagLeitorProximidadeHabilitado = KeyBoard_Enabled,
        AccessTypeReaderProximityCardModeTCP = Card_AccessType, AccessTypeAuthenticationReaderProximityCardModeTCP = Card_AuthenticationType,
        CapacidadeNumeroCredencialCodigoAcesso = Card_DigitsNumber, Habilitado1paraN = Identification_Enabled,
        FlagIdentificacaoTipoAutenticacao = Identification_AuthenticationTypeIdentification, FlagTipoAutenticacaoBiometria = Authentication,
        NivelSegurancaSagem = SecurityLevelSagem, NivelSegurancaSuprema = SecurityLevelSuprema, PrintPointPrinterProgressType = PrinterAdvanceSize,
        PrintPointPrinterCutType = PrinterCutType, PrintPointEnergyPrinterType = EnergyPrinter
    }

    /// <summary>Keys of a partial settings change: the same values as EConfigurationType.</summary>
    public enum ParcialConfigurationType
    {
        DST = EConfigurationType.DST, DSTPeriod = EConfigurationType.DST, PrinterAdvanceSize = EConfigurationType.PrinterAdvanceSize,
        PrintPointPrinterProgressType = EConfigurationType.PrinterAdvanceSize, PrinterCutType = EConfigurationType.PrinterCutType,
        PrintPointPrinterCutType = EConfigurationType.PrinterCutType, EnergyPrinter = EConfigurationType.EnergyPrinter,
        PrintPointEnergyPrinterType = EConfigurationType.EnergyPrinter, LenghtBobbin = EConfigurationType.LenghtBobbin
    }

    public class ImmediateStatusResponse
    {
        public BobbinStateType BobbinState { get; set; }
        public BatteryLevel BatteryLevel { get; set; }
        public AlimentationType AlimentationType { get; set; }
        public MRPStateType MRPState { get; set; }
        public REPStateType RepState { get; set; }
        public RIMGenerationType RIMGeneration { get; set; }
        public AFDGenerationType AFDGeneration { get; set; }
        public int TimeUtilyBattery { get; set; }
        public bool HasMarkingPoints { get; set; }
        public bool HasNewFingerprints { get; set; }
        public impl.printpoint.EFirmwareType FirmwareType { get; set; }
    }

    public class PrintPointEmployee
    {
        public string Pis { get; set; }
        public string Cpf { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
    }

    public class MRPRecord
    {
        public string NSR { get; set; }
    }

    public class MRPRecord_RegistrationMarkingPoint : MRPRecord
    {
        public DateTime DateTimeMarkingPoint { get; set; }
        public string Pis { get; set; }
    }

    public class MRPRecord_RegistrationMarkingPointWithCpf : MRPRecord
    {
        public DateTime DateTimeMarkingPoint { get; set; }
        public string Cpf { get; set; }
        public int TimeZoneGmt { get; set; }
    }

    // InBio (ZK access panel) types

    public class Transaction
    {
        public enum VerifiedTypeEnum
        {
            ALL = 0, OnlyFinger = 1, OnlyPassWord = 3, OnlyCard = 4, FP_Card = 6, PASSWORD_OTHER = 7, CARD_PLUS_FP = 9,
            FP_PLUS_PASSWORD = 10, CARD_PLUS_PASSWORD = 11, PASSWORD_FP = 12, NUM_CARD_PLUS_PASS = 13
        }

        public DateTime Time { get; set; }
        public string PersonId { get; set; }
        public string CardNumber { get; set; }
        public int DoorId { get; set; }
        public int InOutState { get; set; }
        public int Verified { get; set; }
        public int EventType { get; set; }
    }

    public class CardF300AC
    {
        public long? CardId { get; set; }
    }

    public class PersonAllDataF300AC
    {
        public string PersonNumber { get; set; }
        public string PasswordAccess { get; set; }
        public CardF300AC CardData { get; set; }
    }

    public class ListPersonAllDataF300AC : List<PersonAllDataF300AC>
    {
    }

    public class PersonAuthorize
    {
        public string PersonId { get; set; }
        public int TimeZoneId { get; set; }
    }

    public class PrintPointLiFingerPrint
    {
        public int EmployeeID { get; set; }
        public FingerprintTypeEnum FingerPrintType { get; set; }
        public string FingerPrint { get; set; }
    }

    public enum TZTypeEnum { TZ_SUNDAY, TZ_MONDAY, TZ_TUESDAY, TZ_WEDNESDAY, TZ_THURSDAY, TZ_FRIDAY, TZ_SATURDAY, HOLIDAY, HOLIDAY2, HOLIDAY3 }

    public enum TZNumberTypeEnum { TZNUMBER1, TZNUMBER2, TZNUMBER3 }

    public class InBioTimeZone
    {
        public int TimezoneId { get; set; }

        /// <summary>Begin and end of each interval, by day and interval number.</summary>
        public Dictionary<Tuple<TZTypeEnum, TZNumberTypeEnum>, Tuple<TimeSpan, TimeSpan>> Times { get; } = new Dictionary<Tuple<TZTypeEnum, TZNumberTypeEnum>, Tuple<TimeSpan, TimeSpan>>();

        public void SetTime(TZTypeEnum day, TZNumberTypeEnum number, TimeSpan begin, TimeSpan end)
        {
            Times[Tuple.Create(day, number)] = Tuple.Create(begin, end);
        }
    }
}
