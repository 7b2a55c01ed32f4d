namespace JaltaRen.SharedTypes.Enums
{
	/// <summary>
	/// The values 2 and 5 are combined options, not the sums of other members.
	/// </summary>
	public enum TimeSlotTypeRestrictionPrecedenceTypeEnum
	{
		/// <summary>
		/// Acesso
		/// </summary>
		Access = 0,
		/// <summary>
		/// Registro
		/// </summary>
		Register = 1,
		/// <summary>
		/// Ambos
		/// </summary>
		AccessAndRegister = 2,
		/// <summary>
		/// Máscara
		/// </summary>
		Mask = 3,
		/// <summary>
		/// Temperatura
		/// </summary>
		Temperature = 4,
		/// <summary>
		/// Máscara e Temperatura
		/// </summary>
		MaskAndTemperature = 5 
	}
}
