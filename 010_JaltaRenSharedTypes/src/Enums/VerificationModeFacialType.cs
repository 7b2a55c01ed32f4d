/*
 * Facial verification modes numbered 9 to 13, so the values 0 to 8 match none.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum VerificationModeFacialType
    {
        FaceOUCardOUPin = 9,
        Face = 10,
        FaceECard=11,
        FaceEPin=12,
        FaceECardEPin=13
    }
}
