namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BiometricCommandEnum
    {
        ClearDigitals = 0,
        ClearUser = 1,
        EnableTerminal1Minute = 2,
        EnableTerminal3Minutes = 3,
        EnableTerminal5Minutes = 4,
        EnableTerminalAllTheTime = 5,
        HandleError = 6,
        Inexistent = 7,
        LearningMode = 8,
        ReceiveDigital = 9,
        RemoveAllDigits = 10,
        SecurityLevel = 11,
        UserAuthentication = 12,
        UserIdentify = 13,
        VigilantAccessMode = 14,
        Waiting = 15
    }
}
