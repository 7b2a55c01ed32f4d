namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum MasterTypeEnum
    {
        IsMaster = 0,
        IsMasterInProfile = 1,
        NotMaster = 2
    }
}
