/*
 * Digital output states with gaps: 2, 4 and 5 are written in hex, then 6 to 8 follow, so 0, 1 and
 * 3 match no member.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum OutputDigitalStatusTypeEnum
	{
		Disable = 0x2,
		Deactivated = 0x04,
		Activated = 0x05,
		Off = 6,
		On = 7,
		Throbbing = 8
	}
}
