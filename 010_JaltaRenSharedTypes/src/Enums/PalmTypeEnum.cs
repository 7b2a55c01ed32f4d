/*
 * Data-contract enum choosing the left or right palm, with left as the zero default.
 */
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.Enums
{
    [DataContract]
    public enum PalmTypeEnum
    {
        LeftPalm = 0,
        RightPalm = 1
    }
}
