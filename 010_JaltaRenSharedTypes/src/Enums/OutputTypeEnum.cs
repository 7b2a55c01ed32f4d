/*
 * Output identifiers where the four numbered outputs take 0 to 3 and Idle, Master, Physical and
 * Virtual take 4 to 7 in the same range.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum OutputTypeEnum
	{
		Output1 = 0,
		Output2 = 1,
		Output3 = 2,
		Output4 = 3,
		Idle = 4,
		Master = 5,
		Physical = 6,
		Virtual = 7
	}
}
