/*
 * The target for the MRP records pointer: a nullable date and an Nsr string.
 */
using System;

namespace JaltaRen.Communication.Messages
{
    public class RepositioningMRPRecordsPointerData : IMessageData
    {
        public DateTime? Date { get; set; }

        public string Nsr { get; set; }
    }
}
