namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ControlTimeTypeEnum
    {
        Liberation = 0,
        Restriction = 1
    }
}
