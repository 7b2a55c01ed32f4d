namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// The value is written as one digit into the list header (Micropoint protocols); Both is Funnel1 plus Funnel2.
    /// </summary>
    public enum FunnelType
    {
        Funnel1 = 1,
        Funnel2 = 2,
        Both = 3
    }
}
