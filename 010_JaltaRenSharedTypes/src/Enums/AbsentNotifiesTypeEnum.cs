namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AbsentNotifiesTypeEnum
    {
        None = 0,
        All = 1,
        App = 2,
        EmailAndSms = 3,
        Sms = 4
    }
}
