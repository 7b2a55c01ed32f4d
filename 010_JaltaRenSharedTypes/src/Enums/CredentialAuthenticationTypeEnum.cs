namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CredentialAuthenticationTypeEnum
    {
        Unknown = 0,
        Credential = 1,
        Person = 2,
        TurnBasedAccess = 3,
        Visitor = 4
    }
}
