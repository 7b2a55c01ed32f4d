/*
 * Codes biometric data kinds as ints, with -1 for NotSupported, 0 for Universal and 1 to 9 for
 * specific kinds.
 */
namespace JaltaRen.Communication.Provider.ZKAIPush
{
    public enum BiopetricDataTypeEnum
    {
        NotSupported = -1,
        Universal = 0,
        Fingerprint = 1,
        Face = 2,
        Voiceprint = 3,
        Iris = 4,
        Retina = 5,
        PalmPrint = 6,
        FingerVein = 7,
        Palm = 8,
        LightVisibleFace = 9
    }
}
