using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider.SmartFace;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Face terminal in server mode: the device calls the shared Mb360Server. Its keep-alive
    /// reaches SetTCPConnection, its access requests reach SetMessageEvent and are raised as
    /// InquireAccess; AccessResponse answers on the socket the request came in on.
    /// </summary>
    public class SmartFaceCommunication : Communication
    {
        private const int KEEP_ALIVE_TIMEOUT = 20000;

        private readonly object _syncConnectionStatus = new object();
        private CommunicationConfig _config;
        private TcpClient _requestClient;
        private Timer _pollingTimer;

        protected override EquipmentModeTypeEnum DefaultOperationMode => EquipmentModeTypeEnum.Online;

        public SmartFaceCommunication(CommunicationConfig config)
        {
            this.CommunicationId = config.Id;
            this.OperationTimeout = config.OperationTimeout;
            this.HardwareContexts = new List<HardwareContext>();
            HardwareContext context = new HardwareContext();
            context.HardwareId = config.HardwareConfigs[0].Id;
            context.OperationMode = this.DefaultOperationMode;
            this.HardwareContexts.Add(context);
            this._config = config;
            this.IsConnected = false;
            this.IsCommunicating = false;
            this.Protocol = new SmartFaceProtocol(config, string.Empty);

            this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.Start();
            this._pollingTimer = new Timer(this.PollingTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Called on every keep-alive of the device with the socket it came on.
        /// </summary>
        public override void SetTCPConnection(object objectTCP)
        {
            if (objectTCP is TcpClient tcpClient)
            {
                if (this.Network == null)
                {
                    var endPoints = tcpClient.Client.RemoteEndPoint.ToString().Split(':');
                    this.Protocol = new SmartFaceProtocol(this._config, tcpClient.Client.RemoteEndPoint.ToString());
                    this.Network = new WatchCommClient(null, endPoints[0], 3000);
                    this.Network.ConnectCompleted += this.OnConnectCompleted;
                    this.Network.DisconnectCompleted += this.OnDisconnectCompleted;
                }

                this.OnConnectCompleted(this, new NetworkClientCompletedEventArgs(null, false, objectTCP, this.HardwareContexts[0].HardwareId, ""));
            }
        }

        /// <summary>
        /// An access request of the device; the answer goes back on objectTCP.
        /// </summary>
        public override void SetMessageEvent(int hardwareId, IMessageData message, object objectTCP)
        {
            this._requestClient = objectTCP as TcpClient;
            this.RaiseEvent(MessageType.InquireAccess, null, false, objectTCP, this.HardwareContexts[0].HardwareId, message);
        }

        public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            Exception error = null;
            try
            {
                TcpClient client = Interlocked.Exchange(ref this._requestClient, null);
                if (client == null)
                    throw new InvalidOperationException("No access request waiting for an answer");

                byte[] bytes = Util.ConvertStringToByte(this.Protocol.EncodeMessage(MessageFactory.Create(data)));
                client.Client.Send(bytes);
                client.Close();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                this.RaiseEvent(MessageType.AccessResponse, error, false, null, hardwareId, null, controlData);
            }
        }

        public override void InquireCommunicationStatus(int hardwareId)
        {
            CommunicationStatusResponseData result = new CommunicationStatusResponseData();
            result.OperationModeType = (this.IsCommunicating && this.IsConnected) ? this.DefaultOperationMode : EquipmentModeTypeEnum.Offline;

            this.RaiseEvent(MessageType.CommunicationStatusResponse, null, false, result, hardwareId, result);
        }

        public override void Disconnect()
        {
            // The device connects to the server; there is no link of ours to close.
        }

        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();
            if (e.Error == null)
            {
                this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.Restart();

                if (!this.IsConnected)
                {
                    this.IsConnected = true;
                    this.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
                    this._pollingTimer.Change(this.OperationTimeout, this.OperationTimeout);
                }
            }
            else
            {
                this.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
            }
        }

        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            this.IsConnected = false;
            this.IsCommunicating = false;
            this._pollingTimer.Change(-1, -1);
            this.RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        /// <summary>
        /// A device silent for longer than KEEP_ALIVE_TIMEOUT counts as disconnected.
        /// </summary>
        private void PollingTimerCallback(object state)
        {
            this._pollingTimer.Change(-1, -1);

            if (this.IsConnected && this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.ElapsedMilliseconds > KEEP_ALIVE_TIMEOUT)
            {
                this.OnDisconnectCompleted(this, new NetworkClientCompletedEventArgs(null, false, null, this.HardwareContexts[0].HardwareId, ""));
                return;
            }

            lock (this._syncConnectionStatus)
            {
                if (this.IsConnected && !this.IsCommunicating)
                {
                    this.IsCommunicating = true;
                    this.RaiseEventConnectionStatusChanged();
                }
            }

            this._pollingTimer.Change(this.OperationTimeout, this.OperationTimeout);
        }
    }
}
