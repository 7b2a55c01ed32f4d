namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Tipo de sensor facial
    /// </summary>
    public enum SensorFacialType
    {
        /// <summary>
        /// None is 0, so an unset value means no facial sensor.
        /// </summary>
        None = 0,
        NormallyOpen = 1,
        NormallyClosed = 2
    }
}
