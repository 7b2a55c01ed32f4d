/*
 * Derives from AccessResponseData without adding members. It adds a copy constructor that turns a
 * plain response into this type by assigning each inherited property.
 */
namespace JaltaRen.Communication.Messages
{
    public class AccessResponseExtendedData : AccessResponseData
    {
        /// <summary>
        /// Leaves every property at its default, for callers that fill the object one property at a
        /// time.
        /// </summary>
        public AccessResponseExtendedData()
        {
        }

        /// <summary>
        /// responseData must not be null.
        /// </summary>
        public AccessResponseExtendedData(AccessResponseData responseData)
        {
            AccessDirectionType = responseData.AccessDirectionType;
            AccessResponseType = responseData.AccessResponseType;
            BeepType = responseData.BeepType;
            Code = responseData.Code;
            Fingerprint = responseData.Fingerprint;
            FingerprintType = responseData.FingerprintType;
            MessageToDisplay = responseData.MessageToDisplay;
            Password = responseData.Password;
            RepeatInquireFingerprint = responseData.RepeatInquireFingerprint;
            ResponseFingerprintInvalid = responseData.ResponseFingerprintInvalid;
            StoreCard = responseData.StoreCard;
            TerminalNumber = responseData.TerminalNumber;
        }
    }
}
