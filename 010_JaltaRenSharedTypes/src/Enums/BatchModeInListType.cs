namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BatchModeInListType
    {
        Block = 0,
        DisabledBatchSend = 1,
        DontValidate = 2,
        EnabledBatchSend = 3,
        EnabledOptimizedBatchSend = 4,
        EnabledPartialOptimizedBatchSend = 5,
        EnabledUnoptimizedBatchSend = 6,
        NotWrittenInMemory = 7,
        Release = 8,
        ReleaseWithFingerprint = 9,
        ReleaseWithFingerprintIfAny = 10,
        ReleaseWithFingerprintOrPassword = 11,
        Validate = 12,
        WrittenInMemory = 13
    }
}
