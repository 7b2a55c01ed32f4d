/*
 * Describes a memory format: maximum digits, card quantity, and flags for whether visitor,
 * counter, version, message, working time and password areas exist, all false by default.
 */
namespace JaltaRen.Communication.Messages
{
    public class MemoryFormatData : IMessageData
    {
        public int MaxDigitCount { get; set; }
        public bool ExistsVisitor { get; set; }
        public bool ExistsAccessCounters { get; set; }
        public bool ExistsVersion { get; set; }
        public bool ExistsMessage { get; set; }
        public bool ExistsWorkingTime { get; set; }
        public bool ExistsPassword { get; set; }
        public int QuantityOfCards { get; set; }
    }
}
