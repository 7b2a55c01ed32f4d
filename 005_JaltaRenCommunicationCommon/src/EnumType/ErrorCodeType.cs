/*
 * Error codes 0 to 3, with CapacityReachedMaximumValue an alias that shares value 1.
 */
namespace JaltaRen.Communication.Common.EnumType
{
    public enum ErrorCodeType
    {
        InconsistentData = 0,
        ListCapacityReachedMaximumValueException = 1,
        InvalidCrc = 2,
        TimeOut = 3,
        CapacityReachedMaximumValue = ListCapacityReachedMaximumValueException
    }
}
