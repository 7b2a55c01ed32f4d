namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Module values equal the module codes BridgeDictionary sends (Sagem 0, Suprema 1, Inttelix 7, SecuKey 8, 10 to 14 for the newer modules).
    /// </summary>
    public enum BiometricModuleTypeEnum
    {
        FaceCollector = 2,
        FingerprintCollector = 3,
        Green = 4,
        Inttelix = 7,
        NeoKoros = 5,
        NoBiometricModule = 6,
        PalmCollector = 9,
        ProprietaryStoreModule = 15,
        Sagem = 0,
        SagemModule = 16,
        SecuKey = 8,
        Siemens = 17,
        Suprema = 1,
        SuprimaModule = 18,
        Testech317 = 19,
        Testech320 = 20,
        VisicaModule = 21,
        White = 22,
        ZKAIPushBio = 13,
        ZKAIPushFace = 12,
        ZKAIPushPalm = 23,
        ZKInBio = 14,
        ZkMb360Bio = 11,
        ZkMb360FaceAlg7 = 10
    }
}
