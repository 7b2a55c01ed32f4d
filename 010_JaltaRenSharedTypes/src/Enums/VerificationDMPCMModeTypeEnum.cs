/*
 * Verification modes 0 to 6 that combine card, fingerprint and password, with Fingerprint as the
 * zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum VerificationDMPCMModeTypeEnum
    {
        Fingerprint = 0,
        Card = 1,
        CardOrFingerprint = 2,
        CardAndFingerprint = 3,
        CardAndPassword = 4,
        CardOrPassword = 5,
        Password = 6
    }
}
