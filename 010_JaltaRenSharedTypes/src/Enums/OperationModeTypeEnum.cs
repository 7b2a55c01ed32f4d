/*
 * Operation modes numbered 0 to 3, with RealTime as the default zero value.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum OperationModeTypeEnum
	{
		RealTime = 0,
		Batch = 1,
		Customer = 2,
		Terminal = 3
	}
}
