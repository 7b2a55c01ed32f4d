/*
 * Completion data for NetworkClient events. The base class carries the error, cancellation and
 * state; this adds the client's Id and the received text, which is empty except for
 * ReceiveCompleted reads that returned data.
 */
using System;
using System.ComponentModel;

namespace JaltaRen.Communication.Provider
{
    public class NetworkClientCompletedEventArgs : AsyncCompletedEventArgs
    {
        public int Id { get; private set; }

        public string Message { get; private set; }

        public NetworkClientCompletedEventArgs(Exception error, bool cancelled, object state, int id, string message = "")
            : base(error, cancelled, state)
        {
            this.Id = id;
            this.Message = message;
        }
    }
}
