/*
 * Block of collected records marked as a DataContract, so only DataMember properties take part in
 * contract serialization. Records starts as an empty list, so callers can add entries without a
 * null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Messages
{
    [DataContract]
    public class CollectRecordData : IMessageData
    {
        [DataMember]
        public int BlockNumber { get; set; }

        [DataMember]
        public int CredentialDigitsQuantity { get; set; }

        [DataMember]
        public int RecordQuantity { get; set; }

        [DataMember]
        public bool IsNewCollectRecord { get; set; }

        [DataMember]
        public List<RecordVO> Records { get; set; }

        public CollectRecordData()
        {
            Records = new List<RecordVO>();
        }
    }
}
