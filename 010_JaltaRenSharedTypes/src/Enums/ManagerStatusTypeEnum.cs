namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ManagerStatusTypeEnum
    {
        Offline = 0,
        Online = 1,
        Prepare = 2
    }
}
