/*
 * Data-contract parameters that select a digital output, its state and a pulse duration. The
 * DataMember Order values serialize them in that sequence.
 */
using System;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>40.02.34</para>
    /// </summary>
    [Serializable]
    [DataContract]
    public class SetOutputStateParams {
        [DataMember(Order = 1)]
        public short DigitalOutput { get; set; }
        [DataMember(Order = 2)]
        public short StateDigitalOutput { get; set; }
        [DataMember(Order = 3)]
        public int PulseDurationDigitalOutput { get; set; }
    }
}
