/*
 * Paper cut options with Partial as the zero default and NoCut at 4.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PrinterCutTypeEnum
	{
		Partial = 0,
		Total = 1,
		Cut = 2,
		Full = 3,
		NoCut = 4
	}
}
