namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// All is 0, so an unset value removes everything.
	/// </summary>
	public enum RemoveTypeEnum
	{
		/// <summary>
		/// TODOS (FACES E CREDENCIAIS)
		/// </summary>
		All = 0,
		/// <summary>
		/// TODAS AS FACES E CREDENCIAIS
		/// </summary>
		AllAndCredential = 1,
		HardRemove = 2,
		None = 3,
		SoftRemove = 4
	}
}
