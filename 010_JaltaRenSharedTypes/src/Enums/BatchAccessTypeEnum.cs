namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum BatchAccessTypeEnum
    {
        AccessDenied = 0,
        AccessGrantedWithoutRegister = 1,
        AccessGrantedWithRegisterDeniedWhenFull = 2,
        AccessGrantedWithRegisterGrantedWhenFull = 3,
        AcessoBloqueado = 4,
        AcessoLiberadoSemRegistro = 5,
        AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver = 6,
        BatchAccess = 7,
        BlockAllCredentials = 8,
        BlockedAccess = 9,
        ConsultaListaECartaoComSenha = 10,
        ConsultaListaECartaoComSenhaEDigital = 11,
        ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria = 12,
        ConsultaListaSoCartao = 13,
        InquireCredentialList = 14,
        InquireCredentialListAndCheckFingeprintIfExists = 15,
        InquireCredentialListAndCheckFingeprintMandatorily = 16,
        InquireCredentialListAndCheckPassword = 17,
        InquireCredentialListAndCheckPasswordAndFingeprint = 18,
        LiberateAllCredentials = 19,
        OpenEntrance = 20,
        OpenExit = 21
    }
}
