namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CardCustomizationType
    {
        ClientCode = 0,
        Customized = 1,
        Personalization2of5 = 2,
        ReadingInDefinedDigits = 3,
        ReadingInWholeCard = 4,
        Standard = 5
    }
}
