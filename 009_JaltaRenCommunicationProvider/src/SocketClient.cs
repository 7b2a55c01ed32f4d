/*
 * TCP version of NetworkClient over IPv4, port 3000 by default. Connect opens a new socket, send
 * writes the message's chars as bytes, and receive blocks until data arrives. Any socket failure
 * during a read closes the socket and surfaces as EquipmentConnectionException, which
 * NetworkClient reports through ReceiveCompleted.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;

using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.Exceptions;

namespace JaltaRen.Communication.Provider
{
    public class SocketClient : NetworkClient
    {
        private const int DEFAULT_PORT = 3000;

        int _port;
        Socket _clientSocket;
        /// <summary>
        /// Measures the time since the connection or the last received data; it is reset when the
        /// peer closes.
        /// </summary>
        Stopwatch swAnyReceiveTimeout;

        public SocketClient(string host, int port = DEFAULT_PORT)
            : base(host)
        {
            this._port = port;

            this.Info = string.Format("{0}:{1}", host, port);
            this.ReceiveOnConnect = true;
        }

        protected override void ProcessConnect()
        {
            ProcessDispose();

            _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Lingering is disabled, so Close returns at once without waiting for unsent data.
            this._clientSocket.LingerState = new LingerOption(false, 0);
            try 
            {
                _clientSocket.Connect(this.Host, this._port);

                swAnyReceiveTimeout = new Stopwatch();
                swAnyReceiveTimeout.Start();
            }
            catch (SocketException e)
            {
                throw new EquipmentConnectionException(e.Message, e);
            }

        }

        protected override void ProcessDisconnect()
        {
            ProcessDispose();
        }

        protected override void ProcessSend(string message)
        {
            byte[] data = Util.ConvertStringToByte(message);
            _clientSocket.Send(data);
        }

        protected override string ProcessReceive()
        {
            var message = string.Empty;

            var state = new NetworkState();
            try 
            {
                // A timeout is reported here only after the socket was disposed and more than
                // 10000 ms have passed since the last data; the watch is reset first.
                if (_clientSocket == null && swAnyReceiveTimeout.ElapsedMilliseconds > 10000)
                {
                    swAnyReceiveTimeout.Reset();
                    throw new SocketException((int)SocketError.TimedOut);
                }

                // Blocks until at least one byte arrives. TCP keeps no message boundaries, so the
                // returned text can be part of one device message or several of them.
                var read = _clientSocket.Receive(state.Buffer);

                IsSocketConected = true;

                // Zero bytes means the remote side closed the connection; it becomes
                // ConnectionReset so it takes the same dispose-and-wrap path as real socket
                // errors.
                if (read > 0)
                {
                    message = Util.ConvertByteToString(state.Buffer, 0, read);
                    swAnyReceiveTimeout.Restart();
                }
                else
                {
                    swAnyReceiveTimeout.Reset();
                    throw new SocketException((int)SocketError.ConnectionReset);
                } 
            }
            catch (SocketException socketExep)
            {
                ProcessDispose();

                throw new EquipmentConnectionException(socketExep.Message, socketExep);
            }               
            

            return message;
        }

        protected override void ProcessDispose()
        {
            if (_clientSocket != null)
            {
                _clientSocket.Close();
            }
            IsSocketConected = false;
            _clientSocket = null;
        }
    }
}
