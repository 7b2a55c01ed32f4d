namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CredencialStatusTypeEnum
    {
        Undefined = 0,
        Active = 1,
        All = Undefined, // Biopoint "02": every credential (RequestListOfFingerprints of 003)
        AllCredential = 3,
        Blocked = 4,
        Inactive = 5,
        OnlyBlocked = 6,
        OnlyReleased = 7,
        RfId = 8,
        Temporary = 9,
        ThirteenDigitsBarcode = 10,
        TwelveDigitsBarcode = 11,
        Valid = 12
    }
}
