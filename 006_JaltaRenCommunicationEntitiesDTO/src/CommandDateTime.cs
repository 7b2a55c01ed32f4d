/*
 * Groups a time to synchronize with optional daylight-saving start and end times.
 */
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class CommandDateTime
    {
        public DateTime? DaylightEnd { get; set; }
        public DateTime? DaylightStart { get; set; }
        public DateTime TimestampToSync { get; set; }
    }
}
