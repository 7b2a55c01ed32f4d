namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Sent to face terminals as its value (GetHashCode in BridgeDictionary): None 0, NormallyOpen 1, NormallyClosed 2, as SensorFacialType.
    /// </summary>
    public enum DoorSensorTypeEnum
    {
        None = 0,
        NormallyOpen = 1,
        NormallyClosed = 2
    }
}
