namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EEnabledSensorType
    {
        Unknown = 0,
        Disabled = 1,
        Enabled = 2,
        Installed = 3,
        NotConfigured = 4,
        NotInstalled = 5
    }
}
