namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ListOfExpressionsBooleanExcludeTypeEnum
    {
        ASCII = 0,
        Binary = 1,
        Decimal = 2,
        EtherCATErrors = 3,
        Events = 4,
        Exclude = 5,
        Hexadecimal = 6,
        UserDefined = 7
    }
}
