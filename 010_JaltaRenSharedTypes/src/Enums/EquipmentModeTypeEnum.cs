namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Members with another spelling of the same item are aliases with its value.
    /// </summary>
    public enum EquipmentModeTypeEnum
    {
        Undefined = 0,
        Access = 1,
        AccessMode = 2,
        AfdPortaria = 3,
        AfdRepC = 4,
        Alarm = 5,
        Alarmed = 6,
        AuthorizeOffline = 7,
        Auto = 8,
        Batch = 9,
        BootLoader = 10,
        Bootloader = BootLoader,
        Controlled = 11,
        Deactivated = 12,
        Debug = 13,
        Disabled = 14,
        Firmware = 15,
        Free = 16,
        Inactive = 17,
        Inboard = 18,
        Intelligence = 19,
        Maintenance = 20,
        Monitoring = 21,
        Normal = 22,
        OffLine = 23,
        Offline = OffLine,
        Online = 24,
        OperationalDisabled = 25,
        OperationalEnabledConfiguration = 26,
        OperationCameraLPR = 27,
        PassThrough = 28,
        Pedestal = 29,
        PrintPoint = 30,
        PrintPointREP = 31,
        Programming = 32,
        Realtime = 33,
        RealTime = Realtime,
        RealTimeWithoutPassword = 34,
        RealTimeWithPassword = 35,
        TwoPersons = 36,
        WarningLV1 = 37
    }
}
