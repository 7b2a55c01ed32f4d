namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// NeverTriggers is 0, so an unset value leaves the second relay unused.
	/// </summary>
	public enum SecondRelayTypeEnum
	{
		NeverTriggers = 0,
		TriggersInViolation = 1,
		TriggersInBlockedAccesses = 2
	}
}
