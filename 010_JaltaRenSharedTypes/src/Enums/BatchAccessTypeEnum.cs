namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum BatchAccessTypeEnum
    {
        AccessDenied = 0,
        AccessGrantedWithoutRegister = 1,
        AccessGrantedWithRegisterDeniedWhenFull = 2,
        AccessGrantedWithRegisterGrantedWhenFull = 3,
        AcessoBloqueado = AccessDenied,
        AcessoLiberadoSemRegistro = AccessGrantedWithoutRegister,
        AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver = InquireCredentialListAndCheckFingeprintIfExists,
        BatchAccess = 7,
        BlockAllCredentials = 8,
        BlockedAccess = 9,
        ConsultaListaECartaoComSenha = InquireCredentialListAndCheckPassword,
        ConsultaListaECartaoComSenhaEDigital = InquireCredentialListAndCheckPasswordAndFingeprint,
        ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria = InquireCredentialListAndCheckFingeprintMandatorily,
        ConsultaListaSoCartao = InquireCredentialList,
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
