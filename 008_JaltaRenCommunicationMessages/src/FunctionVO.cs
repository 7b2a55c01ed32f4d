/*
 * Describes one function as a code, a text and fourteen boolean switches covering activation, card
 * list inquiry, actuation, keyboard access, storing blocked or allowed records, protection, a set
 * of checks, callback and permanence. The parameterless constructor leaves every flag false and
 * both strings null so that callers can fill it through setters. The other constructor sets every
 * property in one call.
 */
namespace JaltaRen.Communication.Messages
{
    public class FunctionVO
    {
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

        public FunctionVO()
        {
        }

        /// <summary>
        /// Takes all sixteen values positionally in property order; because fourteen of them are
        /// bools, swapping two arguments still compiles, so call sites must follow this order
        /// exactly.
        /// </summary>
        public FunctionVO(string code, string text, bool activateFunction, bool inquireCardList, bool respectActuation, bool allowAccessThroughKeyboard, bool storeBlockedRecords, bool storeAllowedRecords, bool protectedFunction, bool checkVersion, bool checkMessage, bool checkPassword, bool checkTimeSlot, bool checkInquireAccess, bool callbackFunction, bool permanentFunction)
        {
            this.Code = code;
            this.Text = text;
            this.ActivateFunction = activateFunction;
            this.InquireCardList = inquireCardList;
            this.RespectActuation = respectActuation;
            this.AllowAccessThroughKeyboard = allowAccessThroughKeyboard;
            this.StoreBlockedRecords = storeBlockedRecords;
            this.StoreAllowedRecords = storeAllowedRecords;
            this.ProtectedFunction = protectedFunction;
            this.CheckVersion = checkVersion;
            this.CheckMessage = checkMessage;
            this.CheckPassword = checkPassword;
            this.CheckTimeSlot = checkTimeSlot;
            this.CheckInquireAccess = checkInquireAccess;
            this.CallbackFunction = callbackFunction;
            this.PermanentFunction = permanentFunction;
        }
    }
}
