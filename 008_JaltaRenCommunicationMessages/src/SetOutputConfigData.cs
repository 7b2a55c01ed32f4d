/*
 * Holds one output's configuration: output type, behaviour, pulse type, transition, pulse reset
 * type and pulse duration.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetOutputConfigData que herda IMessageData
    /// </summary>
    public class SetOutputConfigData : IMessageData
    {
        public OutputTypeEnum OutputType { get; set; }
        public BehaviorOutputTypeEnum BehaviorOutputType { get; set; }
        public PulseTypeEnum PulseType { get; set; }
        public TransitionTypeEnum TransitionType { get; set; }
        public PulseDurationResetTypeEnum PulseDurationResetType { get; set; }
        /// <summary>
        /// A plain int with no range check, so zero or negative durations pass through unchanged.
        /// </summary>
        public int DurationPulseInMilliseconds { get; set; }
    }
}
