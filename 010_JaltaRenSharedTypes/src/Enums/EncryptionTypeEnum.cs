namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum EncryptionTypeEnum
    {
        None = 0,
        AES128 = 1,
        AES256 = 2,
        Compatibility = 3,
        Default = 4,
        Disabled = NonEncripted,
        EightDigits = 6,
        Encrypted = 7,
        EncryptionHasNoEffect = NonEncripted,
        Hidden1 = 9,
        Hidden2 = 10,
        NoEncrypted = 11,
        NonEncripted = 12,
        OSDPPattern = 13,
        QRCode256 = 14,
        QRCode512 = 15,
        Standard1 = 16,
        Standard2 = 17,
        TDES = Default,
        TED = Encrypted,
        TenDigits = 20,
        TwelveDigits = 21,
        Unecrypted = 22,
        VigenereCipher_1x = 23,
        VigenereCipher_1x100Times = 24
    }
}
