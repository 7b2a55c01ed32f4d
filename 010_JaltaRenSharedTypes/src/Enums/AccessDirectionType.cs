namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// BridgeDictionary sends Both, Entrance, Exit and SameOfInquiry as their own values (GetHashCode), so these four keep 0 to 3.
    /// </summary>
    public enum AccessDirectionType
    {
        Both = 0,
        Entrance = 1,
        Exit = 2,
        SameOfInquiry = 3,
        ApproachAndExitSensor = 4,
        ApproachSensor = 5,
        BIDIRECTIONAL = 6,
        BiDirectional = BIDIRECTIONAL,
        Bidirectional = BIDIRECTIONAL,
        Cardreader = 7,
        DoorButton = 8,
        Entry = 9,
        Evasion = 10,
        ExitSensor = 11,
        Extended = 12,
        IN = 13,
        In = IN,
        InEnvOut = BIDIRECTIONAL,
        Input = 15,
        OpenDoor = 16,
        OUT = 17,
        Out = OUT,
        Output = 18,
        Peripheral = 19,
        RESERVED = 20,
        Undefined = 21,
        Unique = 22
    }
}
