using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Starts at 1, so a default 0 is not a valid beep; use None to ask for silence.
    /// </summary>
    [DataContract]
    public enum BeepType
    {
        /// <summary>
        /// System wants to play granted beep
        /// </summary>
        [EnumMember]
        AccessGranted = 1,

        /// <summary>
        /// System wants to play denied beep
        /// </summary>
        [EnumMember]
        AccessDenied = 2,

        /// <summary>
        /// System wants to play warning beep
        /// </summary>
        [EnumMember]
        Warning = 3,

        /// <summary>
        /// System wants to play long beep
        /// </summary>
        [EnumMember]
        Long = 4,

        /// <summary>
        /// System wants to play short beep
        /// </summary>
        [EnumMember]
        Short = 5,

        /// <summary>
        /// System does not want to play any beep
        /// </summary>
        [EnumMember]
        None = 6,

        [EnumMember]
        BeepLink = REQUEST_GENERIC,

        [EnumMember]
        Block = REQUEST_DENY,

        [EnumMember]
        CONTRACT_FAIL = 9,

        [EnumMember]
        CONTRACT_SUCCESS = 10,

        [EnumMember]
        DoubleBeep = 11,

        [EnumMember]
        Failure = REQUEST_DENY,

        [EnumMember]
        Off = 13,

        [EnumMember]
        OnBip = 14,

        [EnumMember]
        OnNegado = 15,

        [EnumMember]
        OnOk = 16,

        [EnumMember]
        OnOkAndNegado = 17,

        [EnumMember]
        QuadripleBeep = 18,

        [EnumMember]
        REQUEST_DENY = 19,

        [EnumMember]
        REQUEST_GENERIC = 20,

        [EnumMember]
        RingingBeep = 21,

        [EnumMember]
        SUPERVISION_ERROR = 22,

        [EnumMember]
        TripleBeep = 23,

        [EnumMember]
        VibrateOnOk = 24,
        OFF = Off,
        Normal = REQUEST_GENERIC,
        LongBeep = Long,
        ShortBeep = Short
    }
}
