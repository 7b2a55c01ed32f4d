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
        Vehicle = 15,

        [EnumMember]
        Abnormal = 16,

        [EnumMember]
        AccessInquiry = 17,

        [EnumMember]
        Allowed = 18,

        [EnumMember]
        Biometry = 19,

        [EnumMember]
        BiometryOrAccessCode = 20,

        [EnumMember]
        CardOrRegistration = 21,

        [EnumMember]
        Closed = 22,

        [EnumMember]
        DoubleScan = 23,

        [EnumMember]
        Event = 24,

        [EnumMember]
        FingerprintDatabase = 25,

        [EnumMember]
        HasNoAuthority = 26,

        [EnumMember]
        INQUIRE_ACCESS_21 = 27,

        [EnumMember]
        INQUIRE_ACCESS_24 = 28,

        [EnumMember]
        INQUIRE_ACCESS_LOG = 29,

        [EnumMember]
        INQUIRE_ACCESS_STATUS = 30,

        [EnumMember]
        INQUIRE_ACCESS_STATUS_AND_STORED_EVENTS = 31,

        [EnumMember]
        INQUIRE_ACCESS_TEMPERATURE = 32,

        [EnumMember]
        INQUIRE_ACCESS_VENTILATION = 33,

        [EnumMember]
        NONE = 34,

        [EnumMember]
        Normal = 35,

        [EnumMember]
        OnlyAccessCode = 36,

        [EnumMember]
        OnlyBiometry = 37,

        [EnumMember]
        OnlyRegistration = 38,

        [EnumMember]
        OnlyRegistrationAndAccessCode = 39,

        [EnumMember]
        OnlyRegistrationAndAccessCodeAndBiometry = 40,

        [EnumMember]
        OnlyRegistrationAndBiometry = 41,

        [EnumMember]
        Opened = 42,

        [EnumMember]
        Refused = 43,

        [EnumMember]
        TEMP_FACE = 44,

        [EnumMember]
        UNLOCK_FACE = 45,

        [EnumMember]
        UNLOCK_RF = 46,

        [EnumMember]
        Undefined = 47,

        [EnumMember]
        WithoutValidationAcessCodeOrRegistration = 48
    }
}
