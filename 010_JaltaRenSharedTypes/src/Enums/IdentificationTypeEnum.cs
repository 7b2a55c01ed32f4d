namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum IdentificationTypeEnum
    {
        AccessLiberated = 0,
        AccessRestrict = 1,
        DoesnotRequestPassword = 2,
        OneToMany = 3,
        OneToN = 4,
        OnlyPassword = 5,
        OnlyPresence = 6,
        ToShow = 7
    }
}
