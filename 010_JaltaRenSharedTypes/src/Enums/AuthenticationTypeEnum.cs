namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AuthenticationTypeEnum
    {
        BiometricAndCard = 0,
        BiometricOrCard = 1,
        BiometricOrPassword = 2,
        Both = 3,
        Card = 4,
        CardPassword = 5,
        DoesnotRequestPassword = 6,
        Fingerprint = 7,
        FingerPrintAndTemplateFace = 8,
        FingerprintAndTemplateFaceOrFingerprintOrTemplateFace = 9,
        FingerprintAndTemplateFaceOrTemplateFace = 10,
        FingerprintCardLater = 11,
        OnlyBiometric = 12,
        OnlyBiometricAndCard = 13,
        OnlyCard = 14,
        OnlyPassword = 15,
        Password = 16,
        PasswordCard = 17,
        TemplateFace = 18
    }
}
