/*
 * Static or dynamic QR code, numbered from 1, so a default 0 matches neither.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum QrCodeAppTypeEnum
	{
		Static = 1,
		Dynamic = 2
	}
}
