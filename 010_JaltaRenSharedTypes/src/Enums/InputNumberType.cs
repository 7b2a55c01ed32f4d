namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum InputNumberType
    {
        Disabled = 0,
        Entrance1 = 1,
        Entrance2 = 2,
        Entry1 = 3,
        Entry2 = 4,
        Normal = 5,
        PowerOff = 6,
        Reset = 7
    }
}
