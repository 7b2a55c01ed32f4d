namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ActuationInputType
    {
        AccessButton = 0,
        AnotherTerminal = 1,
        AnotherTerminalWithActuation = 2,
        OneInput = 3,
        ThreeInputs = 4,
        TwoInputs = 5
    }
}
