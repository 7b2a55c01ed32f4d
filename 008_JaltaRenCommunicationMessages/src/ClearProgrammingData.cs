/*
 * Clears the programming for the list chosen by its ListType property.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class ClearProgrammingData : IMessageData
    {
        public ListType ListType { get; set; }
    }
}
