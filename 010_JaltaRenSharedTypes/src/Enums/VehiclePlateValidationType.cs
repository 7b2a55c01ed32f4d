/*
 * Same values as VehiclePlateValidateTypeEnum, so an int cast between the two maps None to None
 * and Brazil to Brazil.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum VehiclePlateValidationType
    {
        None = 1,
        Brazil = 2
    }
}
