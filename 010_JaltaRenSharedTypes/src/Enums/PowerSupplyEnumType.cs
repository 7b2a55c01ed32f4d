namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Tipo de fonte de energia
	/// </summary>
	public enum PowerSupplyEnumType
	{
		/// <summary>
		/// ACPowerSupply is 0, so an unset value reads as AC power.
		/// </summary>
		ACPowerSupply = 0,
		BatteryPowerSupply = 1,
		NoBreak = 2,
		Battery = 3,
		ExternalPowerSupply = 4,
		Source = 5,
		TensionFall = 6
	}
}
