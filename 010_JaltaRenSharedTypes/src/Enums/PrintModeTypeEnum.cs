/*
 * Printing policy with automatic printing as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PrintModeTypeEnum
	{
		PrintAutomatically = 0,
		NotPrintAutomatically = 1,
		AskBeforePrint = 2
	}
}
