namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Function definition; the comment on Code gives the upper limit of 32767 even though it is
    /// typed as a string.
    /// </summary>
    public class AddFunctionData : IMessageData
    {
        /// <summary>
        /// Function code (maximum 32767)
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Used to store the function text
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Activate function or not
        /// </summary>
        public bool ActivateFunction { get; set; }
        /// <summary>
        /// Ask for a card read
        /// </summary>
        public bool InquireCardList { get; set; }
        /// <summary>
        /// Respect the hours flag.
        /// </summary>
        public bool RespectActuation { get; set; }
        /// <summary>
        /// Allow the user to type the function on keyboard
        /// </summary>
        public bool AllowAccessThroughKeyboard { get; set; }
        /// <summary>
        /// Store blocked access signals
        /// </summary>
        public bool StoreBlockedRecords { get; set; }
        /// <summary>
        /// Store the access release signals
        /// </summary>
        public bool StoreAllowedRecords { get; set; }
        /// <summary>
        /// Highlight of security
        /// </summary>
        public bool ProtectedFunction { get; set; }
        /// <summary>
        /// Validate the card version
        /// </summary>
        public bool CheckVersion { get; set; }
        /// <summary>
        /// Check the Message
        /// </summary>
        public bool CheckMessage { get; set; }
        /// <summary>
        /// Check the Password
        /// </summary>
        public bool CheckPassword { get; set; }
        /// <summary>
        /// Check Time slot
        /// </summary>
        public bool CheckTimeSlot { get; set; }
        /// <summary>
        /// Check inquire access
        /// </summary>
        public bool CheckInquireAccess { get; set; }
        /// <summary>
        /// Allow only one door release per function
        /// </summary>
        public bool CallbackFunction { get; set; }
        /// <summary>
        /// Enable "Ignore passback" mode
        /// </summary>
        public bool PermanentFunction { get; set; }
    }
}
