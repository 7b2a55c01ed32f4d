namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BiometricStatusEnum
    {
        Command = 0,
        Communicating = 1,
        CurrentlyReading = 2,
        IdentifyDigital = 3,
        Initialize = 4,
        SensorDisabled = 5,
        SensorEnabled = 6,
        SensorEnabledAllTheTime = 7,
        SensorEnabledForFiveMinutes = 8,
        SensorEnabledForOneMinute = 9,
        ToIdentification = 10,
        Wait = 11
    }
}
