namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EFacialSensorType
    {
        Interno = 0,
        LojaSmart = 1
    }
}
