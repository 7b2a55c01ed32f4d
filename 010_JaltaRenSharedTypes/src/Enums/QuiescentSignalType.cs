namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Indica como o sinal do Output Programavel Inicializara.
	/// </summary>
	public enum QuiescentSignalType
	{
		/// <summary>
		/// Opened is 0, so an unset value makes the signal start open.
		/// </summary>
		Opened = 0,
		Short = 1,
		Closed = 2,
		NeutralOrOpen = 3,
		Open = 4
	}
}
