/*
 * Wiegand output format choice, with Wiegand26 as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum OutputSignalTypeEnum
	{
		Wiegand26 = 0,
		Wiegand34 = 1
	}
}
