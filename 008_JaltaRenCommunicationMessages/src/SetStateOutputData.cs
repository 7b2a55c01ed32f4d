using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetStateOutputData que herda IMessageData 
    /// </summary>
    public class SetStateOutputData : IMessageData
    {
        /// <summary>
        /// Sets one output's state; DurationPulseInMilliseconds gives the pulse length in
        /// milliseconds.
        /// </summary>
        public OutputTypeEnum OutputType { get; set; }
        public StatusOutputTypeEnum StatusOutputType { get; set; }
        public int DurationPulseInMilliseconds { get; set; }
    }
}
