/*
 * Pulse modes 0 to 3 with Up as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PulseTypeEnum
	{
		Up = 0,
		Down = 1,
		Pulse = 2,
		Timed = 3
	}
}
