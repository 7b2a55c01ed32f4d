/*
 * Second relay trigger conditions 0 to 7, with upper-case names at 4 to 6 among PascalCase ones;
 * NeverTriggers is the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum SecondRelayTypeEnum
	{
		NeverTriggers = 0,
		TriggersInViolation = 1,
		TriggersInBlockedAccesses = 2,
		Alarm = 3,
		NEVER_OPEN = 4,
		OPEN_DENIED_ACCESS = 5,
		OPEN_VIOLATION = 6,
		SupervisionTime = 7
	}
}
