namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AccessAuthenticationTypeEnum
    {
        None = 0,
        FingerPrint = 1,
        Password = 2
    }
}
