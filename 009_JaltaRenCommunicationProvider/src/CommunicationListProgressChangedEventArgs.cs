/*
 * Reports one item of an ongoing list operation. Besides the identifiers and list type it shares
 * with the completion arguments, it carries the item's position (Index out of Count) and its
 * message data. It derives from AsyncCompletedEventArgs, so it also holds error, cancellation and
 * user state.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using System.ComponentModel;

namespace JaltaRen.Communication.Provider
{
    public class CommunicationListProgressChangedEventArgs : AsyncCompletedEventArgs
    {
        public int CommunicationId { get; private set; }
        public int HardwareId { get; private set; }
        public ListType ListRequestType { get; private set; }
        public bool Operation { get; private set; }
        public int Index { get; private set; }
        public int Count { get; private set; }
        public IMessageData MessageData { get; private set; }
        /// <summary>
        /// Operation comes last so that it can default to true.
        /// </summary>
        public CommunicationListProgressChangedEventArgs(System.Exception error, bool cancelled, object state, int communicationId, int hardwareId, ListType listRequestType, int index, int count, IMessageData messageData, bool operation = true) : base(error, cancelled, state)
        {
            CommunicationId = communicationId;
            HardwareId = hardwareId;
            ListRequestType = listRequestType;
            Index = index;
            Count = count;
            MessageData = messageData;
            Operation = operation;
        }
    }
}
