namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum ActuationTypeEnum
    {
        None = 0,
        AcionamentoComFimDeCursoPassagemIndevida = EntranceTurnstile,
        AcionamentoComFimDeCursoPassagemReversa = DoorLockWithSensor,
        AcionamentoComSensoresConvergentes = ExitTurnstile,
        AcionamentoComSensoresConvergentesIntercalados = BidirectionalTurnstileDirectionDependingOnReader,
        AcionamentoComSensoresConvergentesInvResetaContagem = DoorLockWithSafeWithoutSensor,
        AcionamentoComSensoresDeIntercalamentoComResetDeContagem = DoorLockWithSafeWithSensor,
        AcionamentoComSensoresDuplaEntradaIndevidaNegado = TurnstileWithSafeAndTwoReaders,
        AcionamentoComSensoresDuplaEntradaIndevidaXOR = TurnstileWithSafeAndThreeReaders,
        AcionamentoComSensoresDuplaEntradaReversaNegado = BidirectionalTurnstileDirectionDependingOnCardPassage,
        AcionamentoComSensoresDuplaEntradaReversaXOR = BidirectionalTurnstileDirectionNotDependingOnReader,
        AcionamentoContinuo = None,
        AcionamentoPulso = DoorLockWithoutSensor,
        AcionamentoPulsoContinuo = DoubleDoorLock,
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
        SemDefinicao = EntranceTurnstileWithFreeExit,
        Switch = 33,
        TurnstileWithSafeAndThreeReaders = 34,
        TurnstileWithSafeAndTwoReaders = 35,
        UnidirectionalTurnstile = 36,
        UnidirectionalTurnstileWithSafe = 37
    }
}
