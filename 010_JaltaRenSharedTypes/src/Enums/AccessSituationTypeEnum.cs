namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AccessSituationTypeEnum
    {
        Blocked = 0,
        Multiple = 1,
        PeriodBlocked = 2,
        PeriodValid = 3,
        ProvisionalCredentialBlocked = 4,
        Valid = 5
    }
}
