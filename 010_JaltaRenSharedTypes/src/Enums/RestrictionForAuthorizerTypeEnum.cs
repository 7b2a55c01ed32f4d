namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Tipificação de tipos de regras para numero de visitas
	/// </summary>
	public enum RestrictionForAuthorizerTypeEnum
	{
		/// <summary>
		/// The value 3 is 1 plus 2, so it combines DefaultOnly and AdvencedOnly.
		/// </summary>
		None = 0,
		DefaultOnly = 1,
		AdvencedOnly = 2,
		DefaultAndAdvenced = 3
	}
}
