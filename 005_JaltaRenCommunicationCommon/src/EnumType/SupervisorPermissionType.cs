namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Both is a separate value, not a bit combination of DateAndTime and
    /// TechnicalMenuAndDigitalInclusionExclusion.
    /// </summary>
    public enum SupervisorPermissionType
    {
        /// <summary>
        /// Date and time
        /// </summary>
        DateAndTime = 0,

        /// <summary>
        /// Technical menu and digital inclusion exclusion
        /// </summary>
        TechnicalMenuAndDigitalInclusionExclusion = 1,

        /// <summary>
        /// Allows exchange coil
        /// </summary>
        AllowsExchangeCoil = 2,

        /// <summary>
        /// Operations with pendrive
        /// </summary>
        OperationsWithPendrive = 3,

        /// <summary>
        /// Both Date and Time and Technical Menu and Digital Inclusion Exclusion
        /// </summary>
        Both = 4
    }
}
