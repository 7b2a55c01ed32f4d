/*
 * Notification channel choice numbered like NotificationType: 0 all, 1 email, 2 SMS, 3 none.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PresentNotifiesTypeEnum
	{
		All = 0,
		Email = 1,
		SMS = 2,
		None = 3
	}
}
