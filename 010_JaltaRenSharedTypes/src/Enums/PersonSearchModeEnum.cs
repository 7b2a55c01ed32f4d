/*
 * Person lookup by registration or by name, numbered from 1.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PersonSearchModeEnum
	{
		Registration = 1,
		Name = 2
	}
}
