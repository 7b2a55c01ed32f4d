namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Tipificação para Types regras
	/// </summary>
	public enum RuleTypeEnum
	{
		/// <summary>
		/// Values start at 1, so a default of 0 matches no rule type.
		/// </summary>
		Default = 1,
		Advanced = 2		
	}
}
