/*
 * Responses to an access check, with DenyAccess as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum SotitionTypeEnum
	{
		DenyAccess = 0,
		AllowAccessWithSoundWarn = 1,
		DenyOnlyThisAccess = 2,
		DenyAccessTimeInterval = 3
	}
}
