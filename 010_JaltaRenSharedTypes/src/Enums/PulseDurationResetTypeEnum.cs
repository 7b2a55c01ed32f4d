/*
 * Pulse duration reset trigger with NotStart as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PulseDurationResetTypeEnum
	{
		NotStart = 0,
		Start = 1,
		DI = 2,
		Relay = 3
	}
}
