namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// None is 0, so an unset value applies no passage order.
	/// </summary>
	public enum TimeSlotRoleRestrictionPrecedenceTypeEnum
	{
		/// <summary>
		/// Devera conter alguma permissão de acesso
		/// </summary>
		None = 0,
		/// <summary>
		/// Deverá mandar uma restrição de não poder passar por outro bloqueio no caso entrada depois saida
		/// </summary>
		ThereCanBeNoPassage = 1,
		/// <summary>
		/// Deverá mandar uma nova restrição de odrem para que do por onde chegou saia por outro bloqueio
		/// </summary>
		ThereMustBePassage = 2
	}
}
