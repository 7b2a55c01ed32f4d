namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum FormatReadingRegistrationNumberNewType
    {
        AsciiTj = 0,
        AsciiWhithPadding = 1,
        BcdTj = 2,
        BcdWhithPadding = 3,
        BinaryWhithOutPadding = 4,
        BinaryWhithPadding = 5,
        Deativated = 6,
        Format14TypeSuica = 7,
        FormatDisabled = 8,
        GetID = 9,
        GetRegistration = 10,
        GetRegistrationHex = 11,
        SpecialFormatSmartCard1 = 12,
        SpecialFormatSmartCard2 = 13
    }
}
