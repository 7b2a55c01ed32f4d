/*
 * Message shape naming a host, a manager id, a list of shift ids and an optional manager status.
 */
using System.Collections.Generic;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    public class QueueMessageSynQtCounterDto {
        public string Host { get; set; }
        public int ManagerId { get; set; }
        public List<int> ShiftIds { get; set; }
        public ManagerStatusTypeEnum? ManagerStatus { get; set; }
    }
}
