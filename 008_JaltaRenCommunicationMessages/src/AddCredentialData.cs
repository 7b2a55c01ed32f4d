using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Credential to program into the terminal; the List* flags choose which fields the list uses.
    /// </summary>
    public class AddCredentialData : IMessageData
    {
        public string Code { get; set; }
        /// <summary>
        /// Used to store the credential password
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Used to store the credential version
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Byte form of Version, kept separately from the string; nothing here keeps the two in
        /// step.
        /// </summary>
        public byte VersionInBytes { get; set; }
        /// <summary>
        /// used to store the list status field command
        /// </summary>
        public bool ListStatus { get; set; }
        /// <summary>
        /// used to store the list password field command
        /// </summary>
        public bool ListPassword { get; set; }
        /// <summary>
        /// used to store the list version field command
        /// </summary>
        public bool ListVersion { get; set; }
        /// <summary>
        /// Used to store the document number 
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Number of digits in the credential code.
        /// </summary>
        public int DigitCount { get; set; }

        /// <summary>
        /// May be null; the class does not create the list.
        /// </summary>
        public List<UserAuthorizeData> UserAuthorizeList { get; set; }
    }
}
