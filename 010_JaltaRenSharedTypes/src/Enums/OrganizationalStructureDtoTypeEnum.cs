/*
 * Tells a company node from a department node; the default 0 is Company.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum OrganizationalStructureDtoTypeEnum
    {
        Company = 0,
        Department = 1
    }
}
