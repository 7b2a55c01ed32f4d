namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EnergyPrinterTypeEnum
    {
        None = 0,
        High = 1,
        IntemediumEnergy = 2,
        Maximum = 3,
        MinimumEnergy = 4,
        Normal = 5,
        NormalEnergy = 6,
        Pulse = 7,
        Serial = 8,
        TenPercentElevated = 9,
        TenPercentReduced = 10
    }
}
