/*
 * Accepts TCP connections from devices on one address and port on a background thread, reads a
 * single message from each connection and, for the SmartFace protocol, decodes it and reacts.
 * Listening checks the address and port and then starts the thread; StopListening sets the stop
 * flag, stops the listener and aborts the thread. Clock-update messages from serial numbers in the
 * shared dictionary get an acknowledgement and may raise watchConnectEvent, while access inquiries
 * raise messageEvent. Both events carry the Id stored for that serial number, and their handlers
 * run on the listening thread.
 */
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider.SmartFace;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    public class Mb360Listener
    {
        public TcpListener _socketListener { get; private set; }
        /// <summary>
        /// Holds the connection being served; each accepted client replaces it, the catch block
        /// resets it to null, and ProcessReceive, ProcessSend and ProcessRxSmartFace all read it.
        /// </summary>
        private TcpClient _socketClient { get; set; }

        /// <summary>
        /// StopListening sets this and the loop in ListeningThreadForFace polls it; once it is set,
        /// the catch block skips its restart and the loop ends.
        /// </summary>
        public bool listeningThreadStop { get; private set; }

        public int _listenPort { get; private set; }

        private ProtocolTypeEnum _hardwareType { get; set; }

        public IPAddress _listenAdress { get; private set; }

        public Thread _listeningThread { get; private set; }

        public delegate void DelWatchConnect(int watchID, TcpClient watchConnection);

        public event DelWatchConnect watchConnectEvent;

        public delegate void DelMessageEvent(int watchID, IMessageData message, TcpClient watchConnection);

        public event DelMessageEvent messageEvent;

        /// <summary>
        /// Maps serial numbers to device objects; only serials found here get replies or events,
        /// and the stored Id becomes the watchID passed to handlers.
        /// </summary>
        Dictionary<string, Mb360Object> _serialNumberAndMb360Object = new Dictionary<string, Mb360Object>();


        public Mb360Listener(string listenAdress, int listenPort, Dictionary<string, Mb360Object> serialNumberAndMb360Object,
           ProtocolTypeEnum hardwareType)
        {
            // IPAddress.Parse throws FormatException for text that is not an IP address.
            _listenAdress = IPAddress.Parse(listenAdress);
            _listenPort = listenPort;
            // Keeps the caller's dictionary reference in place of the empty one from the field
            // initializer, so later changes the caller makes to it are seen here.
            _serialNumberAndMb360Object = serialNumberAndMb360Object;
            _hardwareType = hardwareType;
        }
         
        private void WatchConnectEventListener(int watchID, TcpClient watchConnection)
        {
            if (watchConnectEvent != null)
            {
                watchConnectEvent(watchID, watchConnection);
            }
        }
        private void MessageEventSend(int watchID, IMessageData message, TcpClient watchConnection)
        {
            if (messageEvent != null)
            {
                messageEvent(watchID, message, watchConnection);
            }
        }

        /// <summary>
        /// Reads once into a zeroed 4000-byte buffer, blocking in EndReceive until data arrives,
        /// then decodes the whole buffer as UTF-8 and keeps the text before the first NUL. A
        /// 10-byte message therefore yields those 10 characters. If no NUL is found (end is -1) or
        /// the first byte is NUL (end is 0), the result is an empty string.
        /// </summary>
        private String ProcessReceive()
        {
            Byte[] bytesReceived = new Byte[4000];
            Encoding encoding = Encoding.UTF8;

            var rxMessage = string.Empty;
            StringBuilder responseData = new StringBuilder();
            IAsyncResult aEvent = _socketClient.Client.BeginReceive(bytesReceived, 0,
                                                    bytesReceived.Length,
                                                    SocketFlags.None,
                                                    null, // No callback
                                                    bytesReceived); // Async state, Byte array
            _socketClient.Client.EndReceive(aEvent);

            String dataReceived = encoding.GetString(bytesReceived);
            responseData.Append(dataReceived);

            int end = responseData.ToString().IndexOf('\0');

            if (end > 0)
            {
                rxMessage = responseData.ToString().Substring(0, end);
            }
            return rxMessage;
        }

        private void ProcessSend(string message)
        {
            byte[] dataSend = Util.ConvertStringToByte(message);
            _socketClient.Client.Send(dataSend);

        }


        private void ProcessRxSmartFace(string dataRX)
        {
            // A new protocol instance is built for each message from the remote endpoint text, and
            // a null result from DecodeMessage is dropped without a reply.
            SmartFaceProtocol mb360 = new SmartFaceProtocol(null, _socketClient.Client.RemoteEndPoint.ToString());
            BaseMessage decodedMessage = mb360.DecodeMessage(dataRX);
            if (decodedMessage != null)
            {
                if (decodedMessage.Type == Common.EnumType.MessageType.ClockUpdate)
                {
                    KeepAliveData messageData = (KeepAliveData)decodedMessage.Data;
                    // Serial numbers missing from the dictionary get no acknowledgement and raise
                    // no event.
                    if (CheckSerialNumberInContext(messageData.SerialNumber))
                    {
                        AckData ack = new AckData();
                        // Maps the keep-alive Type to the acknowledgement: 1 gives
                        // AccessResponseMessage, 2 gives SuccessMessage, and 0 or any other value
                        // gives UnexpectedMessage.
                        if (messageData.Type == 0)
                        {
                            ack.DefaultMessage = Common.EnumType.DefaultMessageType.UnexpectedMessage;
                        }
                        else if (messageData.Type == 1)
                        {
                            ack.DefaultMessage = Common.EnumType.DefaultMessageType.AccessResponseMessage;
                        }
                        else if (messageData.Type == 2)
                        {
                            ack.DefaultMessage = Common.EnumType.DefaultMessageType.SuccessMessage;
                        }
                        else
                        {
                            ack.DefaultMessage = Common.EnumType.DefaultMessageType.UnexpectedMessage;
                        }
                        BaseMessage messageAck = MessageFactory.Create(ack);
                        string rxMessage = mb360.EncodeMessage(messageAck);
                        ProcessSend(rxMessage);
                        // The acknowledgement goes out before the event, so for Type 1 the device
                        // already has its reply when watchConnectEvent handlers receive the same
                        // TcpClient.
                        if (messageData.Type == 1)
                        {
                            WatchConnectEventListener(_serialNumberAndMb360Object[messageData.SerialNumber].Id, _socketClient);
                        }
                    }
                }
                else if (decodedMessage.Type == Common.EnumType.MessageType.InquireAccess)
                {

                    InquireAccessData messageData = (InquireAccessData)decodedMessage.Data;
                    if (CheckSerialNumberInContext(messageData.SerialNumber))
                    {
                        // This path sends nothing itself; handlers receive the decoded inquiry
                        // together with the open connection.
                        MessageEventSend(_serialNumberAndMb360Object[messageData.SerialNumber].Id, messageData, _socketClient);
                    }
                }
            }
        }


        /// <summary>
        /// Serves one connection per pass: accept it, read a single message, then dispatch it. Any
        /// exception lands in the catch, including the one AcceptTcpClient raises when
        /// StopListening stops the listener. If the loop is not stopping, the catch rebuilds the
        /// listener and waits 30 seconds before accepting again.
        /// </summary>
        private void ListeningThreadForFace()
        {
            _socketListener = new TcpListener(_listenAdress, _listenPort);
            _socketClient = null;
            while (listeningThreadStop == false)
            {
                try
                {
                    Thread.Sleep(200);
                    _socketListener.Start();
                    _socketClient = _socketListener.AcceptTcpClient();
                    Thread.Sleep(200);
                    var rxMessage = ProcessReceive();
                    // Messages for any other hardware type are read and then dropped.
                    if (_hardwareType == ProtocolTypeEnum.SmartFace)
                    {
                        ProcessRxSmartFace(rxMessage);
                    }
                }
                catch (Exception)
                {
                    if (listeningThreadStop == false)
                    {
                        _socketListener.Stop();
                        _socketListener = new TcpListener(_listenAdress, _listenPort);
                        _socketClient = null;
                        Thread.Sleep(30000);
                    }
                }
            }
        }

        /// <summary>
        /// Both checks throw before the thread exists, so a bad address or a busy port fails in the
        /// caller rather than inside the loop.
        /// </summary>
        public void Listening()
        {
            CheckIpAvailable();
            CheckPortAvailable();
            _listeningThread = new Thread(new ThreadStart(ListeningThreadForFace));
            _listeningThread.Start();
        }
        public void StopListening()
        {
            // The flag is set first so that when stopping the listener interrupts AcceptTcpClient,
            // the catch block sees it and exits instead of rebuilding the listener.
            listeningThreadStop = true;
            if (_socketListener != null)
            {
                _socketListener.Stop();
                _socketListener = null;
            }
            if (_listeningThread != null)
            {
                _listeningThread.Abort();
                _listeningThread = null;
            }
        }

        private Boolean CheckSerialNumberInContext(string serialNumber)
        {
            // A null dictionary counts as having no known serial numbers.
            return (_serialNumberAndMb360Object != null && _serialNumberAndMb360Object.ContainsKey(serialNumber));
        }

        private void CheckPortAvailable()
        {
            // Compares ports only, so a listener on the same port at any local address makes
            // Listening throw.
            var activePorts = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            foreach (var p in activePorts)
            {
                if (p.Port == this._listenPort)
                {
                    throw new Exception("Port already in use");
                }
            }
        }

        /// <summary>
        /// Accepts the address if an active listener already uses it, if it is IPAddress.Any or
        /// IPv6Any, or if a local network interface holds it as a unicast address; otherwise it
        /// throws.
        /// </summary>
        private void CheckIpAvailable()
        {
            var activePorts = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            foreach (var p in activePorts)
            {
                if (p.Address.Equals(this._listenAdress))
                {
                    return;
                }
            }
            if (this._listenAdress.Equals(IPAddress.Any) || this._listenAdress.Equals(IPAddress.IPv6Any))
            {
                return;
            }
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (var ua in nic.GetIPProperties().UnicastAddresses)
                {
                    if (ua.Address.Equals(this._listenAdress))
                    {
                        return;
                    }
                }
            }
            throw new Exception("Invalid IP for this machine");
        }
    }
}
