namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AccessProfileRuleTypeEnum
    {
        ByQuantity = 0,
        ByShift = 1,
        ByWorkingTime = 2
    }
}
