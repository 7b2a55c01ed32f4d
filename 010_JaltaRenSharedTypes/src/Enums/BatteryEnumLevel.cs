namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BatteryEnumLevel
    {
        Bad = 0,
        Base = 1,
        Good = 2,
        Half = 3,
        Maximum = 4,
        Regular = 5,
        Small = 6,
        Urgent = 7,
        VerySmall = 8
    }
}
