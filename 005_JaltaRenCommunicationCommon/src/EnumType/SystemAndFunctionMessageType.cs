/*
 * Tells system messages (0) from function messages (1).
 */
namespace JaltaRen.Communication.Common.EnumType
{
    public enum SystemAndFunctionMessageType
    {
        SystemMessage = 0,
        FunctionMessage = 1
    }
}
