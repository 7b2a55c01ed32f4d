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
        AditionalData = 6
    }
}
