/*
 * Channel choice where 0 means all and 3 means none, the same numbering as
 * PresentNotifiesTypeEnum.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum NotificationType
    {
        Alls = 0,
        Emails = 1,
        SMS = 2,
        None = 3
    }
}
