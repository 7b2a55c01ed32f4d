namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AuthenticationTypeEnumForReleaseAnAccessWithAuthentication
    {
        AccessPassword = 0,
        ByCard = 1,
        ByCardAndBiometry = 2,
        BySagem = 3,
        BySecuKey = 4,
        BySulpema = 5,
        ByVirDi = 6,
        Face = 7,
        NotRequired = 8,
        Palm = 9,
        SecurityPassword = 10,
        SimpleCard = 11,
        WaitingPINAndFingerprint = 12,
        WaitingPINOrFingerprint = 13,
        WaitingProximityReaderAndCredentialOrFingerprint = 14,
        WaitingProximityReaderAndFingerprintAndCredential = 15,
        WaitingProximityReaderAndFingerprintOrCredential = 16,
        WaitingProximityReaderAndQRCodeAndCredential = 17
    }
}
