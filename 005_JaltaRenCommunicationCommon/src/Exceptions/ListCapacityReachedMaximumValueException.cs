/*
 * An exception with no message or data, recognised only by its type.
 */
using System;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class ListCapacityReachedMaximumValueException : Exception
    {
        public ListCapacityReachedMaximumValueException()
        {
        }
    }
}
