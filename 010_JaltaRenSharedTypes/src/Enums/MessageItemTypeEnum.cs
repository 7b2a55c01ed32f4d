namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum MessageItemTypeEnum
    {
        AccessGranted = 0,
        AuthorizedAccess = 1,
        BlockedByList = 2,
        CardData = 3,
        ContactMasterReleasingAccess = 4,
        DefaultMessage = 5,
        DeniedAccess = 6,
        Disconnect = 7,
        EntranceAccessGranted = 8,
        ExitAccessGranted = 9,
        InquiryStatus = 10,
        InquiryTurnOut = 11,
        InvalidPassword = 12,
        ModuleFailure = 13,
        OvertimeTryingAccess = 14,
        PersonNotIdentifiedAccess = 15,
        ReaderState = 16,
        SensorTurnedOff = 17,
        Silence = 18,
        TryAgainReleasingAccess = 19,
        UserWithoutFingerprint = 20,
        WaitingReleasingAccess = 21,
        Welcome = 22
    }
}
