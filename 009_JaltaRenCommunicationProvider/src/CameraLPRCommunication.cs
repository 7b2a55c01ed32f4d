using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Holds the configuration for a plate-reader camera that is reached through the listener
    /// server address and port, not through its own host.
    /// </summary>
    public class CameraLPRCommunication : Communication
    {
        /// <summary>
        /// dados buffer do ultimo evento de Envio vazio.Envia
        /// </summary>
        private EmptyData _emptyData;
        /// <summary>
        /// Id da camera q foi conectado no client
        /// </summary>
        private int _camId;
        private CommunicationTypeEnum _networkType;
        private CommunicationConfig _config;
        private TcpClient _socketClient;
        private System.Threading.Timer _messageEmptyTimer;

        protected override EquipmentModeTypeEnum DefaultOperationMode
        {
            get { return EquipmentModeTypeEnum.OperationCameraLPR; }
        }
        private readonly Object _syncConnectionStatus = new Object();
        private string _host = string.Empty;
        private string _user = string.Empty;
        private string _password = string.Empty;
        private EquipmentOperationTypeEnum _equipmentOperationType;
        private int _port;


        /// <summary>
        /// Only the first hardware entry is used; a config with no hardware entries throws here.
        /// </summary>
        public CameraLPRCommunication(CommunicationConfig config)
        {
            CommunicationId = config.Id;
            OperationTimeout = config.OperationTimeout;

            HardwareContexts = new List<HardwareContext>();

            var hwCtx = new HardwareContext();
            hwCtx.HardwareId = config.HardwareConfigs[0].Id;

            _camId = config.HardwareConfigs[0].Id;
            _password = config.CameraLprPassword;
            _user = config.CameraLprUser;
            _port = config.PortListenerByServer;
            _host = config.IpAddressByServer;
            _equipmentOperationType = !config.HardwareConfigs[0].EquipmentOperationType.HasValue ? EquipmentOperationTypeEnum.AccessControl: config.HardwareConfigs[0].EquipmentOperationType.Value;
            hwCtx.OperationMode = DefaultOperationMode;
            _config = config;
            HardwareContexts.Add(hwCtx);

            IsConnected = false;
            IsCommunicating = false;
            _networkType = config.NetworkType;

            // Any network type other than TCP_IP_Client throws after the fields are set, so
            // construction never completes for other types. The message names the one type that is
            // accepted.
            if (config.NetworkType != CommunicationTypeEnum.TCP_IP_Client)
            {
                throw new NotImplementedException("Config NetworkType TCP_IP_Client not supported");
            }
        }
        public override void SetGeneralConfig(Int32 hardwareId, SetGeneralConfigData data)
        {
        }

    }
}
