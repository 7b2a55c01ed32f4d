namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ActuationTypeEnum
    {
        None = 0,
        AcionamentoComFimDeCursoPassagemIndevida = 1,
        AcionamentoComFimDeCursoPassagemReversa = 2,
        AcionamentoComSensoresConvergentes = 3,
        AcionamentoComSensoresConvergentesIntercalados = 4,
        AcionamentoComSensoresConvergentesInvResetaContagem = 5,
        AcionamentoComSensoresDeIntercalamentoComResetDeContagem = 6,
        AcionamentoComSensoresDuplaEntradaIndevidaNegado = 7,
        AcionamentoComSensoresDuplaEntradaIndevidaXOR = 8,
        AcionamentoComSensoresDuplaEntradaReversaNegado = 9,
        AcionamentoComSensoresDuplaEntradaReversaXOR = 10,
        AcionamentoContinuo = 11,
        AcionamentoPulso = 12,
        AcionamentoPulsoContinuo = 13,
        BidirectionalTurnstile = 14,
        BidirectionalTurnstileDirectionDependingOnCardPassage = 15,
        BidirectionalTurnstileDirectionDependingOnReader = 16,
        BidirectionalTurnstileDirectionNotDependingOnReader = 17,
        BidirectionalTurnstileWithSafe = 18,
        ControlsVehicleWithGate = 19,
        ControlsVehicleWithoutActuation = 20,
        DoorLockWithoutSensor = 21,
        DoorLockWithoutSensorWithSafe = 22,
        DoorLockWithSafeWithoutSensor = 23,
        DoorLockWithSafeWithSensor = 24,
        DoorLockWithSensor = 25,
        DoubleDoorLock = 26,
        EntranceTurnstile = 27,
        EntranceTurnstileWithFreeExit = 28,
        ExitTurnstile = 29,
        NoneWithSafe = 30,
        Pulse = 31,
        SemDefinicao = 32,
        Switch = 33,
        TurnstileWithSafeAndThreeReaders = 34,
        TurnstileWithSafeAndTwoReaders = 35,
        UnidirectionalTurnstile = 36,
        UnidirectionalTurnstileWithSafe = 37
    }
}
