using System;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetDSTData que herda IMessageData
    /// </summary>
    public class SetDSTData : IMessageData
    {
        /// <summary>
        /// Optional daylight-saving start and end; either may be null.
        /// </summary>
        public DateTime? DstDateBegin { get; set; }
        public DateTime? DstDateEnd { get; set; }
    }
}
