/*
 * Push notification actions for a visitor check-in and a visit in progress, numbered from 1.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum PushNotificationActionType
    {
        VisitorDoneCheckin = 1,
        VisitInProgress = 2
    }
}
