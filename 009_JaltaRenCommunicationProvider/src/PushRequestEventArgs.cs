/*
 * Carries a TCP client together with the ZKAIPush request data paired with it, for event handlers.
 */
using JaltaRen.Communication.Provider.ZKAIPush;
using System;
using System.Net.Sockets;

namespace JaltaRen.Communication.Provider
{
    public class PushRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Private setters leave both values fixed after construction.
        /// </summary>
        public TcpClient Client { get; private set; }
        public ZKAIPushRequestData PushRequestData { get; private set; }

        public PushRequestEventArgs(TcpClient client, ZKAIPushRequestData pushRequestData)
        {
            Client = client;
            PushRequestData = pushRequestData;
        }
    }
}
