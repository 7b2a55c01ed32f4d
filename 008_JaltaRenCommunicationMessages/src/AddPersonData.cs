/*
 * Gathers the data for one person sent to equipment: identity, card, password, validity window,
 * fingerprint and template data, and door periods.
 */
using JaltaRen.Communication.Entities.DTO;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    public class AddPersonData : IMessageData
    {
        /// <summary>
        /// Only PeriodDoors is created here, so it starts as an empty list, while
        /// FingerPrintSmartFace and TemplateData start null.
        /// </summary>
        public AddPersonData()
        {
            PeriodDoors = new List<PeriodDoor>();
        }
        public string DocumentNumber { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Nullable, so a person can be sent without a card.
        /// </summary>
        public decimal? CardId { get; set; }
        public string PersonNumber { get; set; }

        public byte[] TemplateData { get; set; }

        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidUntil { get; set; }

        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        public string FingerPrintData { get; set; }

        public List<PersonFingerprint> FingerPrintSmartFace { get; set; }

        public bool IsMaster { get; set; }

        public int IndexCommand { get; set; }
        public List<PeriodDoor> PeriodDoors { get; set; }
    }
}
