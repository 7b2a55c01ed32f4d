/*
 * Data layout choice in which SeparatedBy is an alias of Separator, so both names share 0 and
 * turning 0 back into a name may give either one.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum ProcessDataTypeEnum
	{
		Separator = 0,
		Positional = 1,
		SeparatedBy = Separator
	}
}
