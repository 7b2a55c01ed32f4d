/*
 * Carries the result of a list operation for one communication and hardware pair. It adds the list
 * type and an operation flag to the error, cancellation and state held by AsyncCompletedEventArgs.
 */
using JaltaRen.Communication.Common.EnumType;
using System.ComponentModel;

namespace JaltaRen.Communication.Provider
{
    public class CommunicationListCompletedEventArgs : AsyncCompletedEventArgs
    {
        public int CommunicationId { get; private set; }
        public int HardwareId { get; private set; }
        public ListType ListRequestType { get; private set; }
        public bool Operation { get; private set; }
        /// <summary>
        /// Operation is true unless the caller passes false.
        /// </summary>
        public CommunicationListCompletedEventArgs(System.Exception error, bool cancelled, object state, int communicationId, int hardwareId, ListType listRequestType, bool operation = true) : base(error, cancelled, state)
        {
            CommunicationId = communicationId;
            HardwareId = hardwareId;
            ListRequestType = listRequestType;
            Operation = operation;
        }
    }
}
