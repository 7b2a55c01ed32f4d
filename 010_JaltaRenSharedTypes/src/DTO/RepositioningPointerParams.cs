/*
 * Data-contract parameters made of an optional date and an NSR string. The DataMember orders place
 * Date before Nsr in serialized output.
 */
using System;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>40.02.33</para>
    /// </summary>
    [Serializable]
    [DataContract]
    public class RepositioningPointerParams {
        [DataMember(Order = 1)]
        public DateTime? Date { get; set; }
        [DataMember(Order = 2)]
        public string Nsr { get; set; }
    }
}
