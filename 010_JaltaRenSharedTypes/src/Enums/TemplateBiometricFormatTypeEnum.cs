namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum TemplateBiometricFormatTypeEnum
    {
        CD_JALTAREN_2016 = 0,
        Digital_persona_20 = 1,
        Digital_persona_30 = 2,
        DigitalPersona_US_4000b = 3,
        IcamPX = 4,
        Morpho_Template_HD = 5,
        Morpho_Template_ISO_HD = 6,
        Morpho_Template_Ver02 = 7,
        Morpho_Template_Ver09_09 = 8,
        Morpho_Template_Ver09_09_HD = 9,
        Morpho_Template_Ver10 = 10,
        Morpho_Template_Ver10_HD = 11,
        Morpho_Template_Ver10_ISO_HD = 12,
        Morpho_Template_Ver10_ISO_Old = 13,
        Morpho_Template_Ver8 = 14,
        Startek_Finger = 15
    }
}
