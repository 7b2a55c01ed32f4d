/*
 * Signal transition kinds with Up as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
	public enum TransitionTypeEnum
	{
		Up = 0,
		Down = 1,
		Activation = 2,
		Deactivation = 3
	}
}
