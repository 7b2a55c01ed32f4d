/*
 * Carries the outcome of an asynchronous device operation, adding the device Id, the kind of
 * message and an optional payload to the standard error, cancellation and user-state values; all
 * three extra properties are fixed at construction.
 */
using JaltaRen.Communication.Common.EnumType;
using System;
using System.ComponentModel;

namespace JaltaRen.Communication.Provider
{
    public class CompletedEventArgsFaceAccess :
        AsyncCompletedEventArgs
    {
        public int Id { get; private set; }
        public MessageType MessageType { get; private set; }
        public Object Data { get; private set; }

        public CompletedEventArgsFaceAccess(
          Exception error,
          Boolean cancelled,
          Object state,
          int id,
          MessageType messageType,
          object data = null) :
          base(error, cancelled, state)
        {
            this.Id = id;
            this.MessageType = messageType;
            this.Data = data;
        }
    }
}
