namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Values start at 1, so a default of 0 refers to neither kind.
	/// </summary>
	public enum ReferenceTypeEnum
	{
		/// <summary>
		/// Referencia para pessoa
		/// </summary>
		Person = 1,
		/// <summary>
		/// Referencia para visitante
		/// </summary>
		Visitor = 2
	}
}
