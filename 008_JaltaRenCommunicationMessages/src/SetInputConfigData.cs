/*
 * Holds one input's configuration: its type, an int debounce, an optional quiescent signal, and
 * optional DST start and end dates.
 */
using System;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetInputConfigData que herda IMessageData
    /// </summary>
    public class SetInputConfigData : IMessageData
    {
        public InputTypeEnum InputType { get; set; }
        public int Debounce { get; set; }
        public QuiescentSignalType? QuiescentSignalType { get; set; }
        public DateTime? DstDateBegin { get; set; }
        public DateTime? DstDateEnd { get; set; }
    }
}
