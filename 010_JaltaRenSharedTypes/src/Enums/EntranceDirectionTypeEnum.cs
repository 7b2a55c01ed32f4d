namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EntranceDirectionTypeEnum
    {
        AntiHorario = 0,
        Clockwise = 1,
        Entrance = 2,
        Entry = 3,
        Exit = 4,
        Horario = 5,
        Left = 6,
        NonExit = 7,
        Right = 8
    }
}
