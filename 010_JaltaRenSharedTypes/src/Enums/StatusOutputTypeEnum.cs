/*
 * Output control states 0 to 5, with Disabled as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum StatusOutputTypeEnum
	{
		Disabled = 0,
		Activated = 1,
		NotControlledBySoftware = 2,
		Free = 3,
		Free_Inverted = 4,
		NonFree = 5
	}
}
