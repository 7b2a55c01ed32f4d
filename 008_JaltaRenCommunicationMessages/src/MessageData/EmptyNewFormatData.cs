/*
 * Message payload of independent flags and counts for batch records, operation mode, fingerprints
 * and faces; nothing ties ExistsFace to FaceCount or FaceCount to FaceCountMax.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class EmptyNewFormatData : IMessageData
    {
        public bool ExistsRecordsInBatch { get; set; }
        public OperationModeTypeEnum OperationModeType { get; set; }
        public bool ExistsFingerprint { get; set; }
        public int FingerprintCount { get; set; }
        public bool ExistsFace { get; set; }
        public int FaceCount { get; set; }
        public int FaceCountMax { get; set; }
        public string Filler { get; set; }
    }
}
