namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum FormatReadingRegistrationNumberNewType
    {
        AsciiTj = 0,
        AsciiWhithPadding = 1,
        BcdTj = 2,
        BcdWhithPadding = 3,
        BinaryWhithOutPadding = 4,
        BinaryWhithPadding = 5,
        Deativated = BinaryWhithOutPadding,
        Format14TypeSuica = BinaryWhithPadding,
        FormatDisabled = BinaryWhithOutPadding,
        GetID = BinaryWhithPadding,
        GetRegistration = AsciiWhithPadding,
        GetRegistrationHex = BcdTj,
        SpecialFormatSmartCard1 = BcdWhithPadding,
        SpecialFormatSmartCard2 = AsciiTj
    }
}
