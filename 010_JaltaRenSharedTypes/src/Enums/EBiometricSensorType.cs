namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EBiometricSensorType
    {
        None = 0,
        Fujitsu = 1,
        ILock = 2,
        InstallThenRestartDevice = 3,
        InvalidCode = 4,
        NotDetected = 5,
        Sagem = 6,
        Suprema = 7,
        Undefined = 8,
        Virdi = 9,
        Visica = 10
    }
}
