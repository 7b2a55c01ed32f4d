namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ExtraFieldTypeEnum
    {
        Boolean = 0,
        Date = 1,
        DateTime = 2,
        Email = 3,
        Numeric = 4,
        Text = 5,
        Time = 6
    }
}
