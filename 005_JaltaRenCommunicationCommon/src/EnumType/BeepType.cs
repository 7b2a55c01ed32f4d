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
        None = 6
    }
}
