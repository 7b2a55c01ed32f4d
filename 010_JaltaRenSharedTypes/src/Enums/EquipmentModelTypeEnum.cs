namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EquipmentModelTypeEnum
    {
        BioPointII = 0,
        BioPointK = 1,
        CameraIP = 2,
        CameraLPR = 3,
        CentralIO = 4,
        CentralMDA6702 = 5,
        ConcentradoraCM3 = 6,
        ConcentradoraMDA6701 = 7,
        DMPCM = 8,
        DMPCop = 9,
        DoorControler = 10,
        FaceAccess = 11,
        MD0705 = 12,
        MD2701 = 13,
        MD2707 = 14,
        MD3707 = 15,
        MD5704 = 16,
        MD5704Sensor5 = 17,
        MD5711F = 18,
        MD5712F = 19,
        MD5715F = 20,
        MDCM = 21,
        MDEVO = 22,
        MDREP = 23,
        MDZKAIPush = 24,
        MicropointIP = 25,
        MicropointS = 26,
        MicropointXP = 27,
        Miniprint = 28,
        PrintPointII = 29,
        PrintPointIII = 30,
        QUABETROCop = 31,
        REPC = 32,
        SensorMDA6702 = 33,
        SmartAccess = 34,
        SmartFace = 35,
        Terminal6701 = 36,
        TerminalCM3 = 37,
        Visica = 38,
        ZKAIPush = 39
    }
}
