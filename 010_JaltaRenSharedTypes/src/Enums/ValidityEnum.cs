using System;

namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// Enum para validade de refeições
	/// </summary>
	public enum ValidityEnum
	{
		/// <summary>
		/// para vlaidar por dias - O Sistema não tem mais, tudo é baseado por horas
		/// </summary>
		Days = 0,
		/// <summary>
		/// Para validar por horas
		/// </summary>
		Hours = 1
	}
}
