/*
 * Reader and sensor position settings in one flat list from 0 to 14, mixing sensor sides, combined
 * modes and input sources, with LeftSensor as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum PositionReadingTypeEnum
	{
		LeftSensor = 0,
		RightSensor = 1,
		Independent = 2,
		DownSensor = 3,
		UpSensor = 4,
		Both = 5,
		BothExternalAppSupport = 6,
		BothWithEnabledSensorBiometric = 7,
		External1InputBoth = 8,
		ExternalInput = 9,
		Facade = 10,
		InternalInput = 11,
		OnlyInside = 12,
		OnlyInsideExternalAppSupport = 13,
		OnlyOutside = 14
	}
}
