namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum CheckerTypeEnum
    {
        BiometryRequired = 0,
        Contact = 1,
        Disable = 2,
        DisableTemporarily = 3,
        ElectricalFeedback = 4,
        Enable = 5,
        FacialAndBiometryRequired = 6,
        FacialRequired = 7,
        ModuleEleven = 8,
        ModuleTen = 9,
        NoChecking = 10,
        Prox = 11,
        SemVerificador = Enable,
        SIGNAL = 13,
        TIMER = 14,
        VerificadorModulo10 = Disable,
        VerificadorModulo11 = DisableTemporarily,
        Waken = 17
    }
}
