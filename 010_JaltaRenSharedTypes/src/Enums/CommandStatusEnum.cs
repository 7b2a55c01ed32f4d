namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CommandStatusEnum
    {
        Cancelled = 0,
        Cancelling = 1,
        EquipmentNotUnderMaintenance = 2,
        Error = 3,
        ErrorAndResent = 4,
        ListCapacityReachedMaximumValue = 5,
        NotSupported = 6,
        Processing = 7,
        Sent = 8,
        Success = 9,
        SuccessWithWarning = 10,
        WaitingToRetry = 11,
        Warning = 12
    }
}
