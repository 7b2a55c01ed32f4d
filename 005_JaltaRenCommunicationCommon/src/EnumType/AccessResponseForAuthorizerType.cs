/*
 * Eight authorizer response kinds, each with a distinct power-of-two value from 1 to 128, so each
 * member takes its own bit of one byte.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.Communication.Common.EnumType
{
    [DataContract]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AccessResponseForAuthorizerType
    {
        /// <summary>
        /// StringEnumConverter and DataContract both use the EnumMember Value text, so
        /// PasswordSentSoftToHard (8) is written as the string "PasswordSentSoftToHard = 8", and
        /// only that exact string reads back.
        /// </summary>
        [EnumMember(Value = "FingerPrint1NBatch = 1")]
        FingerPrint1NBatch = 1,
        [EnumMember(Value = "FingerPrint1NRemote = 2")]
        FingerPrint1NRemote = 2,
        [EnumMember(Value = "FingerPrint1To1SentSoftToHard = 4")]
        FingerPrint1To1SentSoftToHard = 4,
        [EnumMember(Value = "PasswordSentSoftToHard = 8")]
        PasswordSentSoftToHard = 8,
        [EnumMember(Value = "PasswordSentHardToSoft = 16")]
        PasswordSentHardToSoft = 16,
        [EnumMember(Value = "CredentialSentSoftToHard = 32")]
        CredentialSentSoftToHard = 32,
        [EnumMember(Value = "CredentialSentHardToSoft = 64")]
        CredentialSentHardToSoft = 64,
        [EnumMember(Value = "AditionalDataSetHardToSoft = 128")]
        AditionalDataSetHardToSoft = 128
    }
}
