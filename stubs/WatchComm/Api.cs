// Stand-in for the device maker's WatchComm SDK, org.cesar.dmplight.watchComm.api: the TCP link to a
// device, the protocol and connection kinds, and the connection exception (derived from the one of
// org.pelravio.brividex.watchComm.api, so both names catch it; see Pelravio.cs).
using System;
using System.Net.Sockets;
using System.Text;

namespace org.cesar.dmplight.watchComm.api
{
    public enum WatchProtocolType { PrintPoint, PrintPointOptimus, MiniPrint, RepC, REP, REP_C, ANTI_PROXY, XR, LINUX_AE3 }

    public enum WatchConnectionType { NORMAL, Tcp, Slave }

    public class DeviceConnectionException : org.pelravio.brividex.watchComm.api.DeviceConnectionException
    {
        public DeviceConnectionException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>The protocol a WatchComm speaks.</summary>
    public class WatchProtocol
    {
        public WatchProtocol(WatchProtocolType type)
        {
            Type = type;
        }

        public WatchProtocolType Type { get; }
    }

    /// <summary>A real TCP link to a device: to host:port, or a connection a device opened to a listener.</summary>
    public class TCPComm
    {
        private readonly string _host;
        private readonly int _port;
        private int _timeout = 15000;
        private TcpClient _client;

        public TCPComm(string host, int port)
        {
            _host = host;
            _port = port;
            Endpoint = host + ":" + port;
        }

        public TCPComm(TcpClient client)
        {
            _client = client;
            Endpoint = client.Client.RemoteEndPoint.ToString();
        }

        /// <summary>host:port of the device; its memory is kept under this name.</summary>
        public string Endpoint { get; }

        /// <summary>True while the socket is open and the device has not closed it.</summary>
        public bool Connected
        {
            get
            {
                var socket = _client?.Client;
                return socket != null && socket.Connected && !(socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0);
            }
        }

        public void SetTimeOut(int milliseconds)
        {
            _timeout = milliseconds;
        }

        public void Open()
        {
            if (_host == null)
            {
                throw new DeviceConnectionException("Device " + Endpoint + " is not connected");
            }
            Close();
            var client = new TcpClient();
            try
            {
                var result = client.BeginConnect(_host, _port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(_timeout))
                {
                    throw new TimeoutException("No answer from " + Endpoint);
                }
                client.EndConnect(result);
                client.SendTimeout = _timeout;
                _client = client;
            }
            catch (Exception ex)
            {
                client.Close();
                throw new DeviceConnectionException("Could not connect to device " + Endpoint + ": " + ex.Message, ex);
            }
        }

        public void Close()
        {
            _client?.Close();
            _client = null;
        }

        /// <summary>Writes one command line to the device.</summary>
        public void Send(string line)
        {
            if (!Connected)
            {
                throw new DeviceConnectionException("Device " + Endpoint + " is not connected");
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(line + "\n");
                _client.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Close();
                throw new DeviceConnectionException("Device " + Endpoint + " closed the connection: " + ex.Message, ex);
            }
        }
    }
}
