/*
 * Supervisor permission choices 0 to 5; TechnicalMenuAndChangeDateAndTime at 4 is its own value,
 * not a combination of 0 and 1.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum SupervisorPermissionEnum
    {
        TechnicalMenu = 0,
        ChangeDateAndTime = 1,
        ReplacePaperRoll = 2,
        OperationsWithPendrive = 3,
        TechnicalMenuAndChangeDateAndTime = 4,
        PinMaster = 5
    }
}
