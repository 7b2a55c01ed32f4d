/*
 * Holds one command sent to an equipment: the sending user and IP address, type, status, send
 * time, cancel and resend flags, a binary parameter and a reason. It also holds a parent command
 * id, processed and total counts, an entity description and a base time for resending. CommandLog
 * reads its Id, CommandType, SendDateTime, UserIPAddress, TotalCount and ProcessedCount.
 */
using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    public class Command : BaseEntity
    {
        [Field("CD_COMANDO")]
        [DataMember()]
        public decimal Id { get; set; }
        [Field("CD_USUARIO")]
        [DataMember()]
        public int UserId { get; set; }
        [Field("TP_COMANDO")]
        [DataMember()]
        public CommandTypeEnum CommandType { get; set; }
        [Field("DT_ENVIO")]
        [DataMember()]
        public DateTime SendDateTime { get; set; }
        [Field("FL_CANCELADO")]
        [DataMember()]
        public bool Cancelled { get; set; }
        [Field("FL_REENVIADO")]
        [DataMember()]
        public bool Resent { get; set; }
        [Field("TX_PARAMETRO")]
        [DataMember()]
        public byte[] Parameter { get; set; }
        [Field("TX_MOTIVO")]
        [DataMember()]
        public string Reason { get; set; }
        [Field("CD_EQUIPAMENTO")]
        [DataMember()]
        public int EquipmentId { get; set; }
        [Field("TP_STATUS")]
        [DataMember()]
        public CommandStatusEnum CommandStatus { get; set; }
        /// <summary>
        /// ParentCommandId is a plain decimal, so it cannot hold null when a command has no parent.
        /// </summary>
        [Field("CD_COMANDO_RELACIONADO")]
        [DataMember()]
        public decimal ParentCommandId { get; set; }
        [Field("DS_IP_USUARIO")]
        [DataMember()]
        public string UserIPAddress { get; set; }
        [Field("QT_PROCESSADA")]
        [DataMember()]
        public int ProcessedCount { get; set; }
        [Field("QT_TOTAL")]
        [DataMember()]
        public int TotalCount { get; set; }
        /// <summary>
        /// This is the one property with neither a Field nor a DataMember attribute.
        /// </summary>
        public bool IsProcessedInCloud { get; set; }
        [Field("DS_ENTIDADE")]
        [DataMember()]
        public string EntityDescription { get; set; }
        [Field("DT_BASE_REENVIO_COMANDO_REL")]
        [DataMember()]
        public DateTime? BaseDateTimeReensetCommandParent { get; set; }
    }
}
