/*
 * Period table kinds 0 to 7 with Weekly as the zero default; the later members mix schedule kinds
 * with states such as Open and Close.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum PeriodTableTypeEnum
    {
        Weekly = 0,
        Monthly = 1,
        Other = 2,
        Activated = 3,
        Close = 4,
        DateTime = 5,
        Open = 6,
        Variable = 7
    }
}
