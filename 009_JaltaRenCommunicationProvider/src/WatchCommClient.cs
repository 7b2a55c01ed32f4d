/*
 * Adapts a WatchComm connection to the NetworkClient base. Connecting opens the WatchComm
 * connection, disconnecting and disposing close it, and sending and receiving do nothing.
 */
using JaltaRen.Communication.Common.Exceptions;
using org.pelravio.brividex.watchComm.api;
using org.pelravio.brividex.watchComm.impl;

namespace JaltaRen.Communication.Provider
{
    public class WatchCommClient : NetworkClient
    {
        private const int DEFAULT_PORT = 3000;

        private int _port;
        private WatchComm _watchComm;

        public WatchCommClient(WatchComm watchComm, string host, int port = DEFAULT_PORT)
            : base(host)
        {
            _port = port;
            _watchComm = watchComm;
            // Info reads as host and port joined by a colon, for example ending in ":3000" when
            // the default port is used.
            Info = string.Format("{0}:{1}", host, port);
            ReceiveOnConnect = false;
        }

        protected override void ProcessConnect()
        {
            // Closes any connection still open before reopening, so a repeated connect never calls
            // OpenConnection on a link that is already open.
            ProcessDispose();
            try
            {
                // With no WatchComm instance, this silently opens nothing.
                _watchComm?.OpenConnection();
            }
            catch (DeviceConnectionException ex)
            {
                // Rewraps the library exception as EquipmentConnectionException, keeping its
                // message and passing the original as the inner exception.
                throw new EquipmentConnectionException(ex.Message, ex);
            }
        }

        protected override void ProcessDisconnect()
        {
            ProcessDispose();
        }

        protected override void ProcessSend(string message)
        {
            // no data from client
        }

        protected override string ProcessReceive()
        {
            // Always reports no data, since all traffic goes through WatchComm itself.
            return string.Empty;
        }

        protected override void ProcessDispose()
        {
            // Closes only when a connection is open, so disconnecting twice or before connecting
            // does nothing.
            if (_watchComm != null && _watchComm.Connected)
            {
                _watchComm.CloseConnection();
            }
        }
    }
}
