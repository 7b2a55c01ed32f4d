/*
 * Adds an optional validity window, with a begin and an end, to credential data.
 */
using System;

namespace JaltaRen.Communication.Messages
{   
    public class AddCredentialExtendedData : AddCredentialData
    {
        public DateTime? DateTimeValidBegin { get; set; }

        public DateTime? DateTimeValidEnd { get; set; }
    }
}
