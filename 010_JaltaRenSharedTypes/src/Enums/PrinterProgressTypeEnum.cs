/*
 * Twelve print style values from 0 to 11 in one flat list, with Short as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PrinterProgressTypeEnum
	{
		Short = 0,
		Medium = 1,
		Long = 2,
		Brazilian = 3,
		Large = 4,
		Micropoint = 5,
		OneLine = 6,
		Progressive = 7,
		Pure = 8,
		Small = 9,
		TotalCutting = 10,
		TwoLines = 11
	}
}
