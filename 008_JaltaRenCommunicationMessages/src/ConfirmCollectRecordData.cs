/*
 * Confirms a collected record block by its number and its begin and end date times.
 */
using System;

namespace JaltaRen.Communication.Messages
{
    public class ConfirmCollectRecordData : IMessageData
    {
        public int BlockNumber { get; set; }

        public DateTime DateTimeRecordBegin { get; set; }

        public DateTime DateTimeRecordEnd { get; set; }
    }
}
