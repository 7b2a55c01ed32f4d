namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Members with another spelling of the same item are aliases with its value.
    /// </summary>
    public enum BobbinStateEnumType
    {
        Bobbin_Empty = 0,
        Bobbin_Fill = 1,
        Bobbin_Nearly_Empty_or_Low = 2,
        Bobbin_Nearly_Full = 3,
        BobbinEmpty = Bobbin_Empty,
        BobbinLow = 4,
        LittlePaper = 5,
        NoBobbin = 6,
        NoPaper = 7,
        Normal = 8,
        OK = 9,
        VeryLittlePaper = 10
    }
}
