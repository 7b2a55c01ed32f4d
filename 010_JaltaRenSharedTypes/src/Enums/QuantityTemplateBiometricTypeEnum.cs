namespace JaltaRen.SharedTypes.Enums
{
	public enum QuantityTemplateBiometricTypeEnum
	{
		/// <summary>
		/// Indefined is 0, so an unset field reads as an undefined finger count.
		/// </summary>
		Indefined = 0,
		OneFinger = 1,
		TwoFinger = 2
	}
}
