namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Success is the implicit 0, so an unset result reads as Success.
    /// </summary>
    public enum ResultStatusType
    {
        Success,
        Error,
        Wait,
        PartialProcess
    }
}
