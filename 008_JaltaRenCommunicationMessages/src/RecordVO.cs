/*
 * Data-contract record of one access event: code and document number, when it happened and its GMT
 * offset, terminal, sensor, door and reader numbers, the event type and optional inquiry, message
 * and list details, plus mask and temperature readings.
 */
using JaltaRen.Communication.Common.EnumType;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Messages
{

    /// <summary>
    /// DataContract serialization is opt-in, so only members marked DataMember are written; a new
    /// property without the attribute is dropped when serialized.
    /// </summary>
    [DataContract()]
    public class RecordVO
    {
        #region GET, SET

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public DateTime AccessDateTime { get; set; }

        /// <summary>
        /// EnumDataType lets DataAnnotations validation reject a number that is no defined
        /// AccessEventType member; serialization itself does not check it.
        /// </summary>
        [DataMember()]
        [EnumDataType( typeof( AccessEventType ) )]
        public AccessEventType AccessEvent { get; set; }

        [DataMember()]
        public string Function { get; set; }

        [DataMember()]
        [EnumDataType( typeof( AccessInquiryType ) )]
        public AccessInquiryType? AccessInquiry { get; set; }

        [DataMember()]
        public int TerminalNumber { get; set; }

        [DataMember()]
        public int SensorNumber { get; set; }

        [DataMember()]
        [EnumDataType( typeof( MessageType ) )]
        public MessageType? RequestMessageType { get; set; }

        [DataMember()]
        [EnumDataType( typeof( ListType ) )]
        public ListType? ListType { get; set; }

        [DataMember()]
        public int ListRecordedQuantity { get; set; }

        [DataMember()]
        public int ListSentQuantity { get; set; }

        [DataMember()]
        public string NSR { get; set; }

        [DataMember()]
        public string DocumentNumber { get; set; }

        [DataMember()]
        public Exception Error { get; set; }

        [DataMember()]
        public int DoorId { get; set; }

        [DataMember()]
        public int ReaderId { get; set; }

        [DataMember()]
		public bool UsedMask { get; set; }

		[DataMember()]
		public decimal Temperature { get; set; }

        [DataMember()]
		public int TimeZoneGmt { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// The three optional enums start null, meaning not given; DataContractSerializer does not
		/// call this constructor when reading a record back.
		/// </summary>
		public RecordVO()
        {
            AccessInquiry = null;
            RequestMessageType = null;
            ListType = null;
        }

        #endregion
    }

}
