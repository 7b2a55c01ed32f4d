/*
 * The outcome of an operation: a status, a processed count and an error code.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class ResultData : IMessageData
    {
        public ResultStatusType Status { get; set; }

        public int ProcessedCount { get; set; }

        public ErrorCodeType ErrorCode { get; set; }
    }
}
