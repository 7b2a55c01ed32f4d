/*
 * Plate validation with None at 1 and Brazil at 2, the same numbering as
 * VehiclePlateValidationType.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum VehiclePlateValidateTypeEnum
    {
        None = 1,
        Brazil = 2
    }
}
