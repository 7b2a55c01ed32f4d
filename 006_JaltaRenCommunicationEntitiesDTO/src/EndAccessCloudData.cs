/*
 * Carries end-of-access data: code, event type, function, time, terminal number, direction and
 * inquiry type. It also holds the origin and destination restriction flags and current area also
 * found on AccessResponse. Unlike AccessResponse, its direction is not nullable, so an unset
 * direction reads as the enum's default value.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class EndAccessCloudData
    {
        public string Code { get; set; }
        public AccessEventType EndAccessEventType { get; set; }
        public string Function { get; set; }
        public DateTime DateAndTime { get; set; }
        public int TerminalNumber { get; set; }
        public AccessDirectionType AccessDirection { get; set; }
        public bool ExistsOriginAccessProfileRestrictionControls { get; set; }
        public bool ExistsDestinationAccessProfileRestrictionControls { get; set; }
        public bool OriginAccessProfileRestrictionControlsTime { get; set; }
        public bool OriginAccessProfileRestrictionUpdateLastAccess { get; set; }
        public bool DestinationAccessProfileRestrictionControlsTime { get; set; }
        public bool DestinationAccessProfileRestrictionUpdateLastAccess { get; set; }
        public int CurrentAreaId { get; set; }
        public bool StartedAuthorizationExceptionalOnEquipment { get; set; }
        public AccessInquiryType AccessInquiryType { get; set; }
    }
}
