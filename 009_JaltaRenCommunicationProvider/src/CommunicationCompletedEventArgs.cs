/*
 * Carries the result of an asynchronous device communication. The error, cancellation flag and
 * user state go to AsyncCompletedEventArgs, and the ids, message and control data sit in
 * properties that only this constructor sets.
 */
using JaltaRen.Communication.Messages;
using System;
using System.ComponentModel;

namespace JaltaRen.Communication.Provider
{
    public class CommunicationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public int CommunicationId { get; private set; }
        public int HardwareId { get; private set; }
        public IMessageData MessageData { get; private set; }
        public ControlData ControlData { get; private set; }

        /// <summary>
        /// ControlData defaults to null when omitted, and messageData is stored as given, so
        /// handlers should null-check both.
        /// </summary>
        public CommunicationCompletedEventArgs(Exception error, bool cancelled, object state,
                                                    int communicationId, int hardwareId,
                                                    IMessageData messageData,
                                                    ControlData controlData = null)
            : base(error, cancelled, state)
        {
            this.CommunicationId = communicationId;
            this.HardwareId = hardwareId;
            this.MessageData = messageData;
            this.ControlData = controlData;
        }
    }
}
