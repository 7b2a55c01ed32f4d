namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CommandResultStatusEnum
    {
        AccessProfileNotExists = 0,
        CredentialAuthenticationNotSupported = 1,
        CredentialBlocked = 2,
        CredentialNotAssociated = 3,
        CredentialNumberNotSupported = 4,
        CredentialOutOfDate = 5,
        CredentialTechnologyNotSupported = 6,
        InvalidMessage = 7,
        ManagerAlreadyStarted = 8,
        ManagerAlreadyStopped = 9,
        PersonBlocked = 10,
        PersonNotFound = 11,
        PersonWithoutCpfOrInvalid = 12,
        PersonWithoutFingerprint = 13,
        PersonWithoutPassword = 14,
        PersonWithoutPIS = 15
    }
}
