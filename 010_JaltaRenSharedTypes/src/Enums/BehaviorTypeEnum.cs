namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BehaviorTypeEnum
    {
        Always = 0,
        ConfirmationForConfigurationFAR = 1,
        ConfirmationForRegisteredBiometrics = 2,
        Partial = 3,
        RapidAuthentication = 4,
        SafeAuthentication = 5
    }
}
