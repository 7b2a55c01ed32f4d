namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// TIPO DE SENSORES
	/// </summary>
	public enum SensorInputType
	{
		/// <summary>
		/// Door is 0, so an unset value means a door sensor.
		/// </summary>
		Door = 0,
		ReturnAccessCompleted = 1,
		Illuminate = 2,
		NotIlluminate = 3
	}
}
