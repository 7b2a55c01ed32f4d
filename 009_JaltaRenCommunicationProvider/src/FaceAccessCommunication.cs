using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using org.cesar.dmplight.watchComm.api;
using org.cesar.dmplight.watchComm.impl;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Face terminal in server mode: the device connects to the shared WatchCommServer listener,
    /// which hands the connection to SetTCPConnection; the WatchComm link is built on it as the
    /// PrintPoint and MiniPrint drivers do.
    /// </summary>
    public class FaceAccessCommunication : Communication
    {
        private const int EQUIP_TCP_PORT = 3000;

        private const string WATCHCOMM_KEY = "<WATCHCOMM_KEY>";

        private const string WATCHCOMM_VERSION = "01.00.0000";

        private readonly object _syncConnectionStatus = new object();
        private CommunicationConfig _config;
        private org.cesar.dmplight.watchComm.impl.WatchComm _watchComm;
        private Timer _pollingTimer;

        protected override EquipmentModeTypeEnum DefaultOperationMode
        {
            get
            {
                return EquipmentModeTypeEnum.Online;
            }
        }

        public FaceAccessCommunication(CommunicationConfig config)
        {
            CommunicationId = config.Id;
            OperationTimeout = config.OperationTimeout;
            HardwareContexts = new List<HardwareContext>();
            HardwareContext hardware = new HardwareContext();
            hardware.HardwareId = config.HardwareConfigs[0].Id;
            hardware.OperationMode = DefaultOperationMode;
            HardwareContexts.Add(hardware);
            _config = config;
            IsConnected = false;
            IsCommunicating = false;
            _pollingTimer = new Timer(PollingTimerCallback, null, -1, -1);
        }

        /// <summary>
        /// Takes the device connection from the listener: a TCPComm (face listener) or a TcpClient.
        /// Anything else closes the current link.
        /// </summary>
        public override void SetTCPConnection(object objectTCP)
        {
            string host = _config.Host;
            int port = EQUIP_TCP_PORT;

            if (objectTCP is TCPComm tcpComm)
            {
                _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.XR, tcpComm, 1, WATCHCOMM_KEY,
                    WatchConnectionType.Tcp, WATCHCOMM_VERSION);
            }
            else if (objectTCP is TcpClient tcpClient)
            {
                _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.XR, tcpClient, 1, WATCHCOMM_KEY,
                    WatchConnectionType.Tcp, WATCHCOMM_VERSION);
                var endPoint = tcpClient.Client.RemoteEndPoint.ToString().Split(':');
                host = endPoint[0];
                port = int.Parse(endPoint[1]);
            }
            else
            {
                Disconnect();
                return;
            }

            Network = new WatchCommClient(_watchComm, host, port);
            Network.ConnectCompleted += OnConnectCompleted;
            Network.DisconnectCompleted += OnDisconnectCompleted;

            OnConnectCompleted(this, new NetworkClientCompletedEventArgs(null, false, objectTCP, _config.HardwareConfigs[0].Id, ""));
        }

        public override void Disconnect()
        {
            _pollingTimer.Change(-1, -1);

            if (_watchComm != null && _watchComm.Connected)
            {
                _watchComm.CloseConnection();
            }

            if (IsConnected)
            {
                OnDisconnectCompleted(this, new NetworkClientCompletedEventArgs(null, false, null, _config.HardwareConfigs[0].Id, ""));
            }
        }

        public override void InquireCommunicationStatus(int hardwareId)
        {
            CommunicationStatusResponseData result = new CommunicationStatusResponseData();
            result.OperationModeType = (IsCommunicating && IsConnected) ? DefaultOperationMode : EquipmentModeTypeEnum.Offline;

            RaiseEvent(MessageType.CommunicationStatusResponse, null, false, result, hardwareId, result);
        }

        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();

            ResetHardwareStatus();

            if (e.Error == null)
            {
                IsConnected = true;

                _pollingTimer.Change(OperationTimeout, OperationTimeout);
            }

            RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            IsConnected = false;

            IsCommunicating = false;

            _pollingTimer.Change(-1, -1);

            RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        /// <summary>
        /// The link counts as alive while the WatchComm connection is open.
        /// </summary>
        private void PollingTimerCallback(object state)
        {
            _pollingTimer.Change(-1, -1);

            if (!IsConnected)
                return;

            if (_watchComm == null || !_watchComm.Connected)
            {
                OnDisconnectCompleted(this, new NetworkClientCompletedEventArgs(null, false, null, _config.HardwareConfigs[0].Id, ""));
                return;
            }

            lock (_syncConnectionStatus)
            {
                if (!IsCommunicating)
                {
                    IsCommunicating = true;

                    RaiseEventConnectionStatusChanged();
                }
            }

            _pollingTimer.Change(OperationTimeout, OperationTimeout);
        }
    }
}
