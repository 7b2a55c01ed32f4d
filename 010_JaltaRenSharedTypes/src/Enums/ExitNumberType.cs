namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ExitNumberType
    {
        Disabled = 0,
        Exit1 = 1,
        Exit2 = 2
    }
}
