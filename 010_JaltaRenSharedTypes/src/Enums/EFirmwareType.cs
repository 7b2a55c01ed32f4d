namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EFirmwareType
    {
        AlphaAIT = 0,
        H2D = 1,
        MiniPrint = 2,
        MiniREPSagem = 3,
        MiniREPSuprema = 4,
        PrintPointOptimus = 5,
        PrintPointV2 = 6,
        PrintPointV3 = 7,
        REP = 8,
        REPC = 9,
        REPHome = 10,
        REPIII = 11,
        Targus = 12,
        TargusMEMMapped = 13
    }
}
