namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BehaviorOutputTypeEnum
    {
        Absolute = 0,
        Door = 1,
        Level = 2,
        Pulse = 3
    }
}
