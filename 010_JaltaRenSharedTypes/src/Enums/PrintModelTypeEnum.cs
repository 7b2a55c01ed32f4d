/*
 * Printer or label model choices 0 to 5, where Both sits among the single models.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PrintModelTypeEnum
	{
		Deskjet = 0,
		Pimaco = 1,
		Both = 2,
		Zebra = 3,
		PimacoSLP650 = 4,
		DPrint = 5
	}
}
