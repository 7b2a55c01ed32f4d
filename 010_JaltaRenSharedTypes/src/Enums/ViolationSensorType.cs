/*
 * Violation sensor kinds and states, with Closed as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum ViolationSensorType
	{
		Closed = 0,
		Open = 1,
		DoorSensor = 2,
		TamperSensor = 3
	}
}
