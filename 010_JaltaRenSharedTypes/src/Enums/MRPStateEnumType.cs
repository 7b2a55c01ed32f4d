namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum MRPStateEnumType
    {
        Unknown = 0,
        BobbinEnd = 1,
        Disabled = 2,
        DoorOpened = 3,
        Error = 4,
        Initializing = 5,
        MRPError = 6,
        MRPNotaReady = 7,
        MRPReady = 8,
        NearEnd = 9,
        Normal = 10,
        NormalOperation = 11,
        OutOfPaper = 12,
        PaperEnding = 13,
        PlottingInvoicesMRP = 14,
        WithoutEmployer = 15,
        WithoutInitialActivation = 16
    }
}
