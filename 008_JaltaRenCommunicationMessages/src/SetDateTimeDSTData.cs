using System;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetDateTimeDSTData que herda IMessageData
    /// </summary>
    public class SetDateTimeDSTData : IMessageData
    {
        /// <summary>
        /// Current date and time plus an optional daylight-saving window; null begin or end values
        /// leave the window unset.
        /// </summary>
        public DateTime CurrentDate { get; set; }
        public DateTime? DstDateBegin { get; set; }
        public DateTime? DstDateEnd { get; set; }
        /// <summary>
        /// Offset from GMT for the terminal clock.
        /// </summary>
        public int GmtTimeZone { get; set; }
    }
}
