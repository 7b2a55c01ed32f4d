namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum EntranceDirectionTypeEnum
    {
        AntiHorario = 0,
        Clockwise = 1,
        Entrance = 2,
        Entry = 3,
        Exit = 4,
        Horario = Clockwise,
        Left = Clockwise,
        NonExit = 7,
        Right = AntiHorario
    }
}
