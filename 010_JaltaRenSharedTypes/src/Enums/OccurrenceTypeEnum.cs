namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum OccurrenceTypeEnum
    {
        Undefined = 0,
        AccessButton = 1,
        Actived = 2,
        Disabled = 3,
        DoorClosed = 4,
        DoorOpened = 5,
        EntranceIntrusion = 6,
        ExitIntrusion = 7,
        Intrusion = 8
    }
}
