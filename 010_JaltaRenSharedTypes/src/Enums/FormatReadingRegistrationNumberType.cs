namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum FormatReadingRegistrationNumberType
    {
        License = 0,
        MaximumNumberDigits = 1,
        ProximityUid = 2,
        R = 3,
        RC = 4,
        ReadID = 5,
        ReadInBCD = 6,
        ReadInHex = 7,
        SmartCard = 8,
        SmartCardGroup = 9,
        SmartCardWithFlag = 10,
        Vehicle = 11,
        VehicleAndTruck = 12
    }
}
