namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum DurationTypeEnum
    {
        Permanent = 0,
        Temporary = 1
    }
}
