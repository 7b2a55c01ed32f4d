namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Estados do REP (próprio)
    /// </summary>
    public enum REPStateEnumType
    {
        /// <summary>
        /// NormalOperation is 0, so an unset state reads as normal operation.
        /// </summary>
        NormalOperation = 0,
        Maintenance = 1
    }
}
