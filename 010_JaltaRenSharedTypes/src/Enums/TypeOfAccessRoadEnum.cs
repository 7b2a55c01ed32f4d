/*
 * Access identification kinds 0 to 5, with Credential as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum TypeOfAccessRoadEnum
    {
        Credential = 0,
        PIS = 1,
        CPF = 2,
        AccessInROb = 3,
        AccessLiberated = 4,
        AccessRestrict = 5
    }
}
