namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum GroupControlSortitionTypeEnum
    {
        None = 0,
        Both = 1,
        Destination = 2,
        Origin = 3
    }
}
