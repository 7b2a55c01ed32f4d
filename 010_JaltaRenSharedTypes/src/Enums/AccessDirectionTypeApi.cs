namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AccessDirectionTypeApi
    {
        Capture = 0,
        Entrance = 1,
        Exit = 2
    }
}
