/*
 * Outcome codes where 3 equals 1 plus 2, so NotUsedMask and TemperatureOffRange combine like bits
 * even though the enum has no Flags attribute.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum PrecedenceUseMaskAndTemperatureTypeEnum
    {
        OK = 0,
        NotUsedMask = 1,
        TemperatureOffRange = 2,
        NotUsedMaskAndTemperatureOffRange = 3
    }
}
