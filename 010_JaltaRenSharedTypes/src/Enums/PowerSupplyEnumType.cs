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
		NoBreak = 2
	}
}
