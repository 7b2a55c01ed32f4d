using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Numbered from 1, so the default 0 matches no member; values are serialized by number and
    /// must not change.
    /// </summary>
    [DataContract]
    public enum AccessResponseType
    {
        /// <summary>
        /// Access is granted, just open the door
        /// </summary>
        [EnumMember]
        AccessGranted = 1,

        /// <summary>
        /// Access is denied, play the denied beep and do not open door
        /// </summary>
        [EnumMember]
        AccessDenied = 2,

        /// <summary>
        /// System request the password
        /// </summary>
        [EnumMember]
        PasswordRequired = 3,

        /// <summary>
        /// System request the fingerprint
        /// </summary>
        [EnumMember]
        FingerprintRequired = 4,

        /// <summary>
        /// Storing a user card in the equipment
        /// </summary>
        [EnumMember]
        StoreCard = 5,

        /// <summary>
        /// Access is granted and additional data is sent
        /// </summary>
        [EnumMember]
        AditionalData = 6,

        [EnumMember]
        ACTUATE_ACCESS_BLOCK = 7,

        [EnumMember]
        Allow = 8,

        [EnumMember]
        Allowed = 9,

        [EnumMember]
        AllowedAndRecord = 10,

        [EnumMember]
        AllowedWithFringerprintFromTheDatabase = 11,

        [EnumMember]
        AllowedWithoutRegistration = 12,

        [EnumMember]
        BlockedAndRecord = 13,

        [EnumMember]
        CardRequired = 14,

        [EnumMember]
        Close = 15,

        [EnumMember]
        ConfirmAccessWithLed = 16,

        [EnumMember]
        ConfirmAccessWithLedAndPassword = 17,

        [EnumMember]
        ConfirmAccessWithoutLed = 18,

        [EnumMember]
        Fingerprint = 19,

        [EnumMember]
        LiberatedAccess = 20,

        [EnumMember]
        Negado = 21,

        [EnumMember]
        Ok = 22,

        [EnumMember]
        Open = 23,

        [EnumMember]
        OpenWithSequence = 24,

        [EnumMember]
        Password = 25,

        [EnumMember]
        PositiveConfirmation = 26,

        [EnumMember]
        Snapshot = 27,
        ACTUATE_ACCESS = AccessGranted,
        ReleasePassage = AccessGranted,
        Authorize = AccessGranted,
        CONTINUE_ACCESS_BLOCK = AccessDenied,
        BlockAccess = AccessDenied,
        Denied = AccessDenied,
        DoNotAuthorize = AccessDenied,
        CONTINUE_ACCESS = PasswordRequired,
        AccessRequestPassword = PasswordRequired,
        AccessRequestFingerprint = PasswordRequired
    }
}
