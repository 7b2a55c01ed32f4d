/*
 * Enums with fixed integer values; numbers between them, such as 2 for VerifyModeTypeEnum, name no
 * member.
 */
namespace JaltaRen.Communication.Messages
{
	public enum VerifyModeTypeEnum
	{
		Fingerprint = 1,
		Password = 3,
		Card = 4,
		CardOrFingerprint = 6,
		CardOrPassword = 7,
		CardAndFingerprint = 10,
		CardAndPassword = 11,
	}

	public enum DoorSensorTypeEnum
	{
		NotAvaliable = 0,
		NormalOpen = 1,
		NormalClosed = 2
	}
}
