namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BatchModeNotInListType
    {
        Block = 0,
        DisabledWithoutBatchSend = 1,
        EnabledWithoutBatchSend = 2,
        Release = 3
    }
}
