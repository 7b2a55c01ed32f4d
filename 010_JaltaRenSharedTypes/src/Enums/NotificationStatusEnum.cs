/*
 * Read state numbered from 1, so a default 0 is neither NotRead nor Read.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum NotificationStatusEnum
    {
        NotRead = 1,
        Read = 2
    }
}
