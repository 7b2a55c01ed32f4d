namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// The values are not in left, right, down, up order; Independent sits at 2.
	/// </summary>
	public enum PositionReadingTypeEnum
	{
		LeftSensor = 0,
		RightSensor = 1,
		Independent = 2,
		DownSensor = 3,
		UpSensor = 4		
	}
}
