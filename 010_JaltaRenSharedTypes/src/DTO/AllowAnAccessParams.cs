using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// DataMember Order values are the wire positions for serialization. Renumbering or reusing one
    /// breaks clients built against the current order. OpenDoorTimeoutInSeconds accepts 0 to 255:
    /// null means close after 3 seconds and 0 means never close automatically.
    /// </summary>
    [DataContract]
    [Serializable]
    public class AllowAnAccessParams
    {
        /// <summary>
        /// The alternative code.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }
        /// <summary>
        /// Justification for the access.
        /// </summary>
        [DataMember(Order = 2)]
        public string Justification { get; set; }
        /// <summary>
        /// Direction - in or out
        /// </summary>
        [DataMember(Order = 3)]
        public AccessDirectionType AccessDirectionTypeEnum { get; set; }
        /// <summary>
        /// Indicates which door type will be opened after release an person by credential alternative code (normal, line 1 or line 2)
        /// </summary>
        [DataMember(Order = 4)]
        public OpenDoorType? OpenDoorType { get; set; }
        /// <summary>
        /// Indicates which door will be opened after release a person by credential alternative code
        /// </summary>
        [DataMember(Order = 5)]
        public short? IdDoor { get; set; }
        /// <summary>
        /// Configures the timeout in seconds to close the door after it's opened. A null value will close it automatically after 3 seconds the door is opened. A 0 (zero) value will not close the door automatically.
        /// </summary>
        [DataMember(Order = 6)]
        public byte? OpenDoorTimeoutInSeconds { get; set; }
    }
}
