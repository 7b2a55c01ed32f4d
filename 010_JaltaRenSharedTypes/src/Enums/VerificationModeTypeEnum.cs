/*
 * Face verification modes 0 to 4 that line up with VerificationModeFacialType shifted by 9; for
 * example FaceAndCard 2 pairs with FaceECard 11.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum VerificationModeTypeEnum
    {
        FaceOrCardOrPassword = 0,
        OnlyFace = 1,
        FaceAndCard = 2,
        FaceAndPassword = 3,
        FaceAndCardAndPassword = 4
    }
}
