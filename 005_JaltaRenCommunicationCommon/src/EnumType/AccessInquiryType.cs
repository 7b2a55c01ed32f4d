using System.Runtime.Serialization;

namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Values start at 0, so an unset field deserializes as Card. Members are serialized by number,
    /// so reordering or renumbering breaks peers that stored or sent the old codes.
    /// </summary>
    [DataContract]
    public enum AccessInquiryType
    {
        /// <summary>
        /// Proximity card
        /// </summary>
        [EnumMember]
        Card = 0,

        /// <summary>
        /// Smart card
        /// </summary>
        [EnumMember]
        SmartCard = 1,

        /// <summary>
        /// Numerical password
        /// </summary>
        [EnumMember]
        Password = 2,

        /// <summary>
        /// Master numerical password
        /// </summary>
        [EnumMember]
        Master = 3,

        /// <summary>
        /// Equipment keyboard
        /// </summary>
        [EnumMember]
        Keyboard = 4,

        /// <summary>
        /// Fingerprint
        /// </summary>
        [EnumMember]
        Fingerprint = 5,

        /// <summary>
        /// Access button
        /// </summary>
        [EnumMember]
        AccessButton = 6,

        /// <summary>
        /// Remote ID or fingerprint
        /// </summary>
        [EnumMember]
        RemoteFingerprint = 7,

        /// <summary>
        /// Allows a free exit by inquiring for the request an access command or apply a pulse in the "request to exit" input
        /// </summary>
        [EnumMember]
        AllowAnAccess = 8,

        /// <summary>
        /// Face
        /// </summary>
        [EnumMember]
        Face = 9,

        /// <summary>
        /// Proximity or smart card or fingerprint
        /// </summary>
        [EnumMember]
        CardOrFinger = 10,

        /// <summary>
        /// Proximity or smart card or keyboard password
        /// </summary>
        [EnumMember]
        CardOrPassword = 11,

        /// <summary>
        /// Proximity or smart card and fingerprint
        /// </summary>
        [EnumMember]
        CardAndFinger = 12,

        /// <summary>
        /// Proximity or smart card and keyboard password
        /// </summary>
        [EnumMember]
        CardAndPassword = 13,

        /// <summary>
        /// Other ID qualifier type
        /// </summary>
        [EnumMember]
        Others = 14,

        /// <summary>
        /// Veicular
        /// </summary>
        [EnumMember]
        Vehicle = 15
    }
}
