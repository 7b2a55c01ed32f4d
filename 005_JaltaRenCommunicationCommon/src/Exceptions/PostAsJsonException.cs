/*
 * An exception pairing a message with an integer ErrorCode; the constructor sets both, and
 * ErrorCode stays settable afterwards.
 */
using System;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class PostAsJsonException : Exception
    {
        public int ErrorCode { get; set; }

        public PostAsJsonException(int code, string message)
            : base(message)
        {
            ErrorCode = code;
        }
    }
}
