/*
 * An exception whose only content is the message passed to the base.
 */
using System;

namespace JaltaRen.Communication.Common.Exceptions
{
    public class IxverentionTasyException : Exception
    {
        public IxverentionTasyException(string message) : base(message)
        {
        }
    }
}
