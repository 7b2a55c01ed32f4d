/*
 * Wiegand 37 layout choices numbered 1 to 8, so a default 0 matches none.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PatternWiegand37TypeEnum
	{
		H10302 = 1,
		H10304 = 2,
		HID_Generic = 3,
		Manual = 4,
		PCSA_PCS = 5,
		Pattern = 6,
		Pattern1 = 7,
		Pattern2 = 8
	}
}
