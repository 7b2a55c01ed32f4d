/*
 * Template counts where 0 is undefined and two naming styles coexist: OneFinger and TwoFinger at 1
 * and 2, then One, Three and Two at 4 to 6.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum QuantityTemplateBiometricTypeEnum
	{
		Indefined = 0,
		OneFinger = 1,
		TwoFinger = 2,
		CD_PADRAO = 3,
		One = 4,
		Three = 5,
		Two = 6
	}
}
