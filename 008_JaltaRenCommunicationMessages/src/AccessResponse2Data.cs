/*
 * Holds an access response as its own message data type, with the same twelve properties as
 * AccessResponseData but no inheritance from it. Its only constructor copies each of those
 * properties from an existing AccessResponseData, so every instance is built from one.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
namespace JaltaRen.Communication.Messages
{
    public class AccessResponse2Data : IMessageData
    {


        /// <summary>
        /// The data argument must not be null, because its properties are read directly. Reference
        /// values such as Code, Password and Fingerprint end up shared with the source object.
        /// </summary>
        public AccessResponse2Data(AccessResponseData data)
        {
            AccessDirectionType = data.AccessDirectionType;
            AccessResponseType = data.AccessResponseType; 
            BeepType= data.BeepType;
            Code= data.Code;
            Fingerprint= data.Fingerprint;
            FingerprintType= data.FingerprintType;
            MessageToDisplay = data.MessageToDisplay;
            Password = data.Password;
            RepeatInquireFingerprint = data.RepeatInquireFingerprint; 
            ResponseFingerprintInvalid = data.ResponseFingerprintInvalid;
            StoreCard = data.StoreCard; 
            TerminalNumber = data.TerminalNumber;

    }
        public AccessResponseType AccessResponseType { get; set; }

        public BeepType BeepType { get; set; }

        public string MessageToDisplay { get; set; }

        public AccessDirectionType? AccessDirectionType { get; set; }

        public bool StoreCard { get; set; }

        public string Code { get; set; }

        public string Password { get; set; }

        public FingerprintTypeEnum? FingerprintType { get; set; }

        public string Fingerprint { get; set; }

        public int TerminalNumber { get; set; }

        public bool RepeatInquireFingerprint { get; set; }

        public bool ResponseFingerprintInvalid { get; set; }

    }
}
