namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum DocumentValidationTypeEnum
    {
        None = 0,
        CPF = 1,
        PIS = 2
    }
}
