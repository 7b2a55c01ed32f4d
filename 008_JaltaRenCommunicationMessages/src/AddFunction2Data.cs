/*
 * Matches AddFunctionData member for member: a code, a text and fourteen boolean flags. It is a
 * separate type with no inheritance, so a flag added to one class does not appear in the other.
 */
namespace JaltaRen.Communication.Messages
{
    public class AddFunction2Data : IMessageData
    {
        /// <summary>
        /// Held as a string, not a number, so no range check happens here.
        /// </summary>
        public string Code { get; set; }
        public string Text { get; set; }
        public bool ActivateFunction { get; set; }
        public bool InquireCardList { get; set; }
        public bool RespectActuation { get; set; }
        public bool AllowAccessThroughKeyboard { get; set; }
        public bool StoreBlockedRecords { get; set; }
        public bool StoreAllowedRecords { get; set; }
        public bool ProtectedFunction { get; set; }
        public bool CheckVersion { get; set; }
        public bool CheckMessage { get; set; }
        public bool CheckPassword { get; set; }
        public bool CheckTimeSlot { get; set; }
        public bool CheckInquireAccess { get; set; }
        public bool CallbackFunction { get; set; }
        public bool PermanentFunction { get; set; }
    }
}
