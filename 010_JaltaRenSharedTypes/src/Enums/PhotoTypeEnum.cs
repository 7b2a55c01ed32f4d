/*
 * Photo kind, either a face or one of two document sides, with Face as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum PhotoTypeEnum
    {
        Face = 0,
        DocFront = 1,
        DocVerse = 2
    }
}
