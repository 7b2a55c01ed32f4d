/*
 * Working time period kinds, numbered 1 to 3.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum WorkingTimeTypeEnum
    {
        Weekly = 1,
        Monthly = 2,
        Periodically = 3
    }
}
