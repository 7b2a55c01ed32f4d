using System;
using JaltaRen.Communication.Common.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using JaltaRen.Communication.Common.Exceptions;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using MiniPrintBusiness = org.cesar.dmplight.watchComm.business;
using MiniPrintComm = org.cesar.dmplight.watchComm.api;
using MiniPrintPrintPoint = org.cesar.dmplight.watchComm.impl.printpoint;
using MiniPrintWatchComm = org.cesar.dmplight.watchComm.impl;
using NASharedTypesEnums = JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Logger;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    ///  Provedor de comunicação para o Mini Print
    /// </summary>    
    public class MiniPrintCommunication : Communication
    {
        #region Constants


        /// <summary>
        /// Porta TCP utilizada para comunicação com o equipamento
        /// </summary>
        private const int EQUIP_TCP_PORT = 3000;

        /// <summary>
        /// Timeout da comunicação TCP (milisegundos)
        /// </summary>
        private const int TCP_WATCHCOMM_TIMEOUT = 15000;

        /// <summary>
        ///  Chave utilizada para autenticação na WatchComm
        /// </summary>
        private const string WATCHCOMM_KEY = "WATCHCOMM-KEY-PLACEHOLDER";

        /// <summary>
        /// Versão do comando da WatchComm/MiniPrint
        /// </summary>
        private const string WATCHCOMM_VERSION = "01.00.0000";

        #endregion        

        #region Private Fields

        /// <summary>
        /// Requisição corrente enviada pelo cliente Ex. MessageType.Status
        /// </summary>
        private IMessageData _currentMessageData;

        /// <summary>
        /// Requisição corrente enviada pelo cliente ListType.Add
        /// </summary>
        private MessageType _currentRequestType;

        /// <summary>
        /// Controlador da comunicação WathComm
        /// </summary>
        private MiniPrintWatchComm.WatchComm _watchComm;

        /// <summary>
        /// Armazena os dados da biometria
        /// </summary>
        private MiniPrintPrintPoint.PrintPointFingerPrintMessage _fingerprint;

        /// <summary>
        /// Armazena os dados da reconhecimento por face
        /// </summary>
        private MiniPrintPrintPoint.PrintPointFaceTemplateMessage _face;

        /// <summary>
        /// Timer para polling
        /// </summary>
        private Timer _pollingTimer;

        /// <summary>
        /// Requisição corrente enviada pelo cliente ListType.Add
        /// </summary>
        private ListType _currentListRequestType;

        /// <summary>
        ///  Indica que a lista enviada ao o equipamento foi cancelada
        /// </summary>
        private bool _listRequestResultCancelled;

        /// <summary>
        ///  TcpClient utilizado em caso de conectar o equipamento via TCP
        /// </summary>
        private TcpClient _watchConnection;

        /// <summary>
        /// Tipo de comunicação TCP ou Serial
        /// </summary>
        private NASharedTypesEnums.CommunicationTypeEnum _networkType;

        /// <summary>
        ///  Configurações da comunicação
        /// </summary>
        private CommunicationConfig _config;

        // Sincronizar os requests com o equipamento 
        readonly object _syncRequest = new object();

        // Sincronizar a obtenção de status da conexão 
        readonly object _syncConnectionStatus = new object();
        private bool _isFirstFingerprintRequest = true;

        #endregion

        #region Propriedades
        protected override NASharedTypesEnums.EquipmentModeTypeEnum DefaultOperationMode
        {
            get { return NASharedTypesEnums.EquipmentModeTypeEnum.PrintPoint; }
        }
        #endregion
        #region Construtores
        /// <summary>
        /// Inicializa uma nova instância de <see cref="MiniPrintCommunication" />.
        /// </summary>
        /// <param name="config">configurações da comunicação</param>
        public MiniPrintCommunication(CommunicationConfig config)
        {
            this.CommunicationId = config.Id;
            this.OperationTimeout = config.OperationTimeout;
            this.HardwareContexts = new List<HardwareContext>();

            HardwareContext hardwareContext = new HardwareContext();
            hardwareContext.HardwareId = config.HardwareConfigs[0].Id;
            hardwareContext.OperationMode = DefaultOperationMode;

            this._config = config;

            this.HardwareContexts.Add(hardwareContext);
            this.IsConnected = false;
            this.IsCommunicating = false;

            this._networkType = config.NetworkType;

            if (config.NetworkType == NASharedTypesEnums.CommunicationTypeEnum.TCP)
            {
                MiniPrintComm.TCPComm tcp = new MiniPrintComm.TCPComm(config.Host, EQUIP_TCP_PORT);
                tcp.SetTimeOut(TCP_WATCHCOMM_TIMEOUT);

                this._watchComm = new MiniPrintWatchComm.WatchComm(MiniPrintComm.WatchProtocolType.PrintPoint,
                                                                    tcp, 1, WATCHCOMM_KEY, MiniPrintComm.WatchConnectionType.Slave, WATCHCOMM_VERSION);

                this._watchComm.MonitoringSendReceiveMessageEvent += this.OnWatchCommMonitoringSendReceiveMessageEvent;
                this.Network = new WatchCommClient(this._watchComm, config.Host, EQUIP_TCP_PORT);
                this.Network.ConnectCompleted += OnConnectCompleted;
                this.Network.DisconnectCompleted += OnDisconnectCompleted;
            }

            this._pollingTimer = new Timer(this.PollingTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }
        #endregion        
        #region Métodos Públicos

        /// <summary>
        /// Recebe um client TCP e usa esse client para o WatchCommClient
        /// </summary>
        /// <param name="objectTCP"></param>
        public override void SetTCPConnection(object objectTCP)
        {
            if (objectTCP is TcpClient)
            {
                _watchConnection = ((TcpClient)objectTCP);

                this._watchComm = new MiniPrintWatchComm.WatchComm(MiniPrintComm.WatchProtocolType.PrintPoint,
                                                                    _watchConnection, 1, WATCHCOMM_KEY, MiniPrintComm.WatchConnectionType.Slave, WATCHCOMM_VERSION);
                try
                {
                    string[] remoteEndpoint = ((TcpClient)objectTCP).Client.RemoteEndPoint.ToString().Split(':');
                    string ip = remoteEndpoint[0];

                    int port = int.Parse(remoteEndpoint[1]);
                    Network = new WatchCommClient(this._watchComm, ip, port);
                }
                catch
                {
                    Network = new WatchCommClient(this._watchComm, "", EQUIP_TCP_PORT);
                }


                Network.ConnectCompleted += OnConnectCompleted;
                Network.DisconnectCompleted += OnDisconnectCompleted;
                this._watchComm.MonitoringSendReceiveMessageEvent += this.OnWatchCommMonitoringSendReceiveMessageEvent;

                NetworkClientCompletedEventArgs args = new NetworkClientCompletedEventArgs(null, false, objectTCP, _config.HardwareConfigs[0].Id, "");
                OnConnectCompleted(this, args);
            }
            else
            {
                if (_watchConnection != null)
                {
                    _pollingTimer.Dispose();
                    _watchConnection.Close();
                    IsConnected = false;
                    IsCommunicating = false;
                }
            }
        }

        /// <summary>
        /// Trata os logs do watchComm
        /// </summary>
        /// <param name="monitoringSendReceiveType"></param>
        /// <param name="monitoring"></param>
        private void OnWatchCommMonitoringSendReceiveMessageEvent(MiniPrintWatchComm.MonitoringSendReceiveType monitoringSendReceiveType, string monitoring)
        {
            string sender = monitoringSendReceiveType == MiniPrintWatchComm.MonitoringSendReceiveType.Send ? "Software" : "Hardware";
            this.LogNetworkTrace(monitoring, sender, this.Network.Info);
        }
        /// <summary>
        ///  Chamado quando a comunicação com o equipamento é estabelecida
        /// </summary>
        /// <param name="sender">objeto que gerou o evento</param>
        /// <param name="e">argumentos do evento</param>
        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();

            this.ResetHardwareStatus();

            if (e.Error == null)
            {
                // indica que a conexão foi bem sucedida
                this.IsConnected = true;

                // configura o timer com o intervalo de consulta ao equipamento
                this._pollingTimer.Change(this.OperationTimeout, this.OperationTimeout);
            }

            this.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        /// <summary>
        ///  Chamado quando a conexão com o equipamento é fechada
        /// </summary>
        /// <param name="sender">objeto que gerou o evento</param>
        /// <param name="e">argumentos do evento</param>
        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            this.IsConnected = false;
            this.IsCommunicating = false;

            this._pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);

            this.RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        #endregion

        #region Private Methods
        private void ResetConnectionStatus()
        {
            lock (_syncConnectionStatus)
            {
                if (this.IsConnected && this.IsCommunicating)
                {
                    this.IsCommunicating = false;
                    ResetHardwareStatus();
                    this.RaiseEventConnectionStatusChanged();
                }
            }
        }

        private void SetConnectionStatus()
        {
            lock (_syncConnectionStatus)
            {
                Util.SetCulture();

                if (this.IsConnected && !this.IsCommunicating)
                {
                    this.IsCommunicating = true;
                    this.RaiseEventConnectionStatusChanged();
                }
            }
        }

        /// <summary>
        ///  Executa a consulta ao equipamento de tempos em tempos
        /// </summary>
        /// <param name="state">estado, não é utilizado</param>
        private void PollingTimerCallback(object state)
        {
            Exception error = null;
            this._pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            try
            {
                if (_currentRequestType == MessageType.Unknown)
                {
                    this.GetImmediateStatus(null);
                }
            }
            catch (MiniPrintComm.DeviceConnectionException ex)
            {
                this.ResetConnectionStatus();
                error = ex;
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "PollingTimerCallback", null, ex);
            }
            catch (Exception ex)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "PollingTimerCallback", null, ex);
            }
            finally
            {
                if (error == null)
                    this.SetConnectionStatus();

                this._pollingTimer.Change(this.OperationTimeout, this.OperationTimeout);
            }

        }

        protected override void LogNetworkTrace(string message, string sender, string host)
        {
            if (string.IsNullOrEmpty(message))
                return;
            CommunicationLogger.Log("NetworkTraceLogger", LogType.Information, message
                , new
                {
                    CommunicationId,
                    Sender = sender,
                    Host = host
                });
        }

        /// <summary>
        /// Inquire the immediate status and send a message if sucessfull
        /// </summary>
        /// <param name="data">status vo</param>
        private void GetImmediateStatus(ImmediateStatusData data = null)
        {
            try
            {
                MiniPrintBusiness.ImmediateStatusResponse tracking = this._watchComm.GetImmediateStatus();

                switch (tracking.BobbinState)
                {
                    case MiniPrintBusiness.BobbinStateType.Bobbin_Nearly_Empty_or_Low:
                        this.HardwareContexts[0].BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Nearly_Empty_or_Low;

                        if (data != null)
                            data.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Nearly_Empty_or_Low;

                        break;

                    case MiniPrintBusiness.BobbinStateType.Bobbin_Empty:
                        this.HardwareContexts[0].BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Empty;

                        if (data != null)
                            data.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Empty;
                        break;

                    case MiniPrintBusiness.BobbinStateType.Bobbin_Fill:
                        this.HardwareContexts[0].BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Fill;

                        if (data != null)
                            data.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Fill;
                        break;
                    case MiniPrintBusiness.BobbinStateType.Bobbin_Nearly_Full:
                        this.HardwareContexts[0].BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Nearly_Full;

                        if (data != null)
                            data.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Nearly_Full;
                        break;
                }

                switch (tracking.BatteryLevel)
                {
                    case MiniPrintBusiness.BatteryLevel.Urgent:
                        this.HardwareContexts[0].BatteryLevel = NASharedTypesEnums.BatteryEnumLevel.Urgent;

                        if (data != null)
                            data.BatteryLevel = NASharedTypesEnums.BatteryEnumLevel.Urgent;
                        break;

                    case MiniPrintBusiness.BatteryLevel.Maximum:
                        this.HardwareContexts[0].BatteryLevel = NASharedTypesEnums.BatteryEnumLevel.Maximum;

                        if (data != null)
                            data.BatteryLevel = NASharedTypesEnums.BatteryEnumLevel.Maximum;
                        break;

                    case MiniPrintBusiness.BatteryLevel.Half:
                        this.HardwareContexts[0].BatteryLevel = NASharedTypesEnums.BatteryEnumLevel.Half;

                        if (data != null)
                            data.BatteryLevel = NASharedTypesEnums.BatteryEnumLevel.Half;
                        break;
                }

                switch (tracking.AlimentationType)
                {
                    case MiniPrintBusiness.AlimentationType.Battery:
                        this.HardwareContexts[0].PowerSupplyType = NASharedTypesEnums.PowerSupplyEnumType.Battery;

                        if (data != null)
                            data.PowerSupplyType = NASharedTypesEnums.PowerSupplyEnumType.Battery;
                        break;

                    case MiniPrintBusiness.AlimentationType.Source:
                        this.HardwareContexts[0].PowerSupplyType = NASharedTypesEnums.PowerSupplyEnumType.Source;

                        if (data != null)
                            data.PowerSupplyType = NASharedTypesEnums.PowerSupplyEnumType.Source;
                        break;
                }

                switch (tracking.MRPState)
                {
                    case MiniPrintBusiness.MRPStateType.Door_opened:
                        this.HardwareContexts[0].MRPState = NASharedTypesEnums.MRPStateEnumType.DoorOpened;

                        if (data != null)
                            data.MRPState = NASharedTypesEnums.MRPStateEnumType.DoorOpened;
                        break;

                    case MiniPrintBusiness.MRPStateType.MRP_is_plotting_invoices:
                        this.HardwareContexts[0].MRPState = NASharedTypesEnums.MRPStateEnumType.PlottingInvoicesMRP;

                        if (data != null)
                            data.MRPState = NASharedTypesEnums.MRPStateEnumType.PlottingInvoicesMRP;
                        break;

                    case MiniPrintBusiness.MRPStateType.Bobbin_End:
                        this.HardwareContexts[0].MRPState = NASharedTypesEnums.MRPStateEnumType.BobbinEnd;

                        if (data != null)
                            data.MRPState = NASharedTypesEnums.MRPStateEnumType.BobbinEnd;
                        break;

                    case MiniPrintBusiness.MRPStateType.MRP_not_ready:
                        this.HardwareContexts[0].MRPState = NASharedTypesEnums.MRPStateEnumType.MRPNotaReady;

                        if (data != null)
                            data.MRPState = NASharedTypesEnums.MRPStateEnumType.MRPNotaReady;
                        break;

                    case MiniPrintBusiness.MRPStateType.MRP_ready:
                        this.HardwareContexts[0].MRPState = NASharedTypesEnums.MRPStateEnumType.MRPReady;

                        if (data != null)
                            data.MRPState = NASharedTypesEnums.MRPStateEnumType.MRPReady;
                        break;

                    case MiniPrintBusiness.MRPStateType.MRP_error:
                        this.HardwareContexts[0].MRPState = NASharedTypesEnums.MRPStateEnumType.MRPError;

                        if (data != null)
                            data.MRPState = NASharedTypesEnums.MRPStateEnumType.MRPError;
                        break;
                }

                switch (tracking.RepState)
                {
                    case MiniPrintBusiness.REPStateType.Equipment_enable_print_REP:
                        this.HardwareContexts[0].OperationMode = NASharedTypesEnums.EquipmentModeTypeEnum.PrintPointREP;

                        if (data != null)
                            data.OperationMode = NASharedTypesEnums.EquipmentModeTypeEnum.PrintPointREP;
                        break;

                    case MiniPrintBusiness.REPStateType.Equipment_disable_print_REP:
                        this.HardwareContexts[0].OperationMode = NASharedTypesEnums.EquipmentModeTypeEnum.PrintPoint;

                        if (data != null)
                            data.OperationMode = NASharedTypesEnums.EquipmentModeTypeEnum.PrintPoint;
                        break;
                }

                if (data != null)
                {
                    data.IsRIMGeneration = tracking.RIMGeneration == MiniPrintBusiness.RIMGenerationType.Enable;
                    data.IsAFDGeneration = tracking.AFDGeneration == MiniPrintBusiness.AFDGenerationType.Active;
                    data.TimeUtilityBattery = tracking.TimeUtilyBattery;
                    data.ExistsRecord = tracking.HasMarkingPoints;
                    data.ExistsFingerprint = tracking.HasNewFingerprints;
                }

                this.HardwareContexts[0].IsRIMGeneration = tracking.RIMGeneration == MiniPrintBusiness.RIMGenerationType.Enable;
                this.HardwareContexts[0].IsAFDGeneration = tracking.AFDGeneration == MiniPrintBusiness.AFDGenerationType.Active;
                this.HardwareContexts[0].TimeUtilityBattery = tracking.TimeUtilyBattery;

                this.HardwareContexts[0].ExistsRecord = tracking.HasMarkingPoints;

                if (tracking.HasMarkingPoints && data == null)
                {
                    this.CollectMarkingPointsRecords();
                }

                this.HardwareContexts[0].ExistsFingerprint = tracking.HasNewFingerprints;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void CollectMarkingPointsRecords()
        {
            CollectRecordData resultListData = null;
            Exception error = null;

            try
            {
                var result = _watchComm.InquiryMRPRecords(false, false, true, false);
                if (result == null)
                {
                    return;
                }

                while (result != null)
                {
                    foreach (MiniPrintBusiness.MRPRecord item in result)
                    {
                        if (item is MiniPrintBusiness.MRPRecord_RegistrationMarkingPoint)
                        {
                            var recordVO = new RecordVO();
                            recordVO.NSR = ((MiniPrintBusiness.MRPRecord_RegistrationMarkingPoint)item).NSR;
                            recordVO.AccessDateTime = ((MiniPrintBusiness.MRPRecord_RegistrationMarkingPoint)item).DateTimeMarkingPoint;
                            recordVO.DocumentNumber = ((MiniPrintBusiness.MRPRecord_RegistrationMarkingPoint)item).Pis;

                            resultListData = new CollectRecordData();
                            resultListData.Records.Add(recordVO);

                            RaiseEvent(MessageType.CollectRecord,
                                        error,
                                        false,
                                        null,
                                        this.HardwareContexts[0].HardwareId,
                                        resultListData,
                                        null);
                        }
                    }
                    result = _watchComm.ConfirmationReceiptMRPRecords();
                }
            }
            catch (Exception ex)
            {
                if (resultListData != null)
                {
                    error = ex;
                }
                else
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// Executa a requisição para o equipamento de forma assíncrona
        /// </summary>
        /// <param name="message">requisição</param>
        private void SendRequest(BaseMessage message)
        {
            var id = Guid.NewGuid().ToString();
            var asyncOperation = AsyncOperationManager.CreateOperation(id);

            // Altera o estado para indicar que o comando corrente diverge do timmer (polling) de consulta
            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.Unknown && _currentListRequestType == ListType.Unknown)
                    _currentRequestType = message.Type;
                else
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
            }

            this._currentMessageData = message.Data;

            // cria uma task para executar a comunicação com o equipamento
            Task task = new Task(() =>
            {
                Exception error = null;
                Exception errorEx = null;
                try
                {
                    // Envia a mensagem para o equipamento
                    this.SendMessage();
                }
                catch (MiniPrintComm.DeviceConnectionException ex)
                {
                    this.ResetConnectionStatus();
                    errorEx = ex;
                }
                catch (Exception ex)
                {
                    error = ex;
                    CommunicationLogger.Log("DefaultFileLogger", LogType.Error, ex.Message, null, ex);
                }
                finally
                {
                    // Libera a comunicação com o equipamento
                    if (errorEx == null)
                        this.SetConnectionStatus();
                    else
                        error = errorEx;

                    var eventArgs = new CommunicationCompletedEventArgs(error, false, null, 0, this.HardwareContexts[0].HardwareId, this._currentMessageData, null);
                    asyncOperation.PostOperationCompleted(this.RequestCompletedCallback, eventArgs);
                }
            });

            // Inicia a comunicação
            task.Start();

        }

        /// <summary>
        ///  Notifica quando a execução async da comunicação pelo equipamento terminar
        /// </summary>
        /// <param name="state">estado</param>
        private void RequestCompletedCallback(object state)
        {
            ResultData result = new ResultData();
            IMessageData dataVO = null;
            Exception error = null;

            var requestTypeComplete = this._currentRequestType;
            CommunicationCompletedEventArgs args = (CommunicationCompletedEventArgs)state;

            // indica que a primeira requisição não esta mais sendo tratada
            _currentRequestType = MessageType.Unknown;

            if (requestTypeComplete == MessageType.ImmediateStatus || requestTypeComplete == MessageType.StatusAnswer)
            {
                dataVO = this._currentMessageData;
            }
            else if (requestTypeComplete == MessageType.RequestFingerPrintAnswer || requestTypeComplete == MessageType.GetAnswersBiometricData)
            {
                if (this._fingerprint != null)
                {
                    dataVO = new FingerprintData()
                    {
                        DocumentNumber = this._fingerprint.PIS,
                        Template = this._fingerprint.FingerPrint,
                        DefaultFingerprintType = MiniPrintFingerprintTypeHelper.GetSpecificType(this._fingerprint.FingerprintTypeOne),
                        AlternativeFingerprintType = MiniPrintFingerprintTypeHelper.GetSpecificType(this._fingerprint.FingerprintTypeTwo)
                    };
                }
            }
            else
            {
                if (args.Error == null)
                {
                    result.Status = ResultStatusType.Success;
                }
                else
                {
                    result.Status = ResultStatusType.WithError;
                    error = new Exception($"{String.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, requestTypeComplete)}{Environment.NewLine}{Environment.NewLine}WatchComm exception: {args.Error.Message}");
                }

                dataVO = result;
            }

            if (requestTypeComplete != MessageType.GetAnswersBiometricData)
            {
                this.RaiseEvent(requestTypeComplete, error, args.Cancelled, args.UserState, this.HardwareContexts[0].HardwareId, dataVO, null);
            }
        }

        /// <summary>
        ///  Executa a requisição para o equipamento de forma async
        /// </summary>
        /// <param name="listRequestType">tipo da lista</param>
        /// <param name="messages">mensagens a ser enviada ao eqp.</param>
        private void SendList(ListType listRequestType, List<BaseMessage> messages, bool addItems = true)
        {
            if (!this.ValidateEmptyList(messages.Count, this.HardwareContexts[0].HardwareId, listRequestType, addItems))
                return;

            // Altera o estado para indicar que o comando corrente diverge do timmer (polling) de consulta
            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.Unknown && _currentListRequestType == ListType.Unknown)
                    this._currentListRequestType = listRequestType;
                else
                    throw new Exception(String.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
            }
            // cria uma task para executar a comunicação com o equipamento
            Task task = new Task(() =>
            {
                Exception error = null;
                Exception errorEx = null;
                try
                {
                    _listRequestResultCancelled = false;
                    // de-para do tipo da lista
                    switch (listRequestType)
                    {
                        case ListType.PersonList:
                            this._currentRequestType = addItems ? MessageType.AddEmployeeBatch : MessageType.RemoveEmployeeBatch;
                            break;
                        case ListType.CredentialList:
                            this._currentRequestType = addItems ? MessageType.AddCardAccessList : MessageType.RemoveAccessCardBatch;
                            break;
                        case ListType.NumberRecords:
                            this._currentRequestType = MessageType.RemoveEmployeeBatch;
                            break;
                        case ListType.Supervisors:
                            this._currentRequestType = MessageType.AddMasterEmployeeBatch;
                            break;
                        case ListType.Fingerprints:
                            this._currentRequestType = addItems ? MessageType.AddPersonOrTemplatesList : MessageType.RemoveFingerPrint;
                            break;
                    }

                    // envia a lista para o PrintPoint
                    List<IMessageData> messagesData = new List<IMessageData>();
                    if (listRequestType == ListType.NumberRecords)
                    {
                        var result = this._watchComm.InquiryEmployeeList();
                        while (result != null)
                        {
                            MiniPrintBusiness.PrintPointEmployee[] array = result;
                            foreach (MiniPrintBusiness.PrintPointEmployee item in array)
                            {
                                Boolean newMessage = false;
                                if (messages != null && messages.Count > 0)
                                {
                                    var te = messages.Where(x => Convert.ToInt64(((RemovePersonData)(x.Data)).DocumentNumber) == Convert.ToInt64(item.Pis)).FirstOrDefault();
                                    if (te == null)
                                    {
                                        newMessage = true;
                                    }
                                }
                                else
                                {
                                    newMessage = true;
                                }

                                if (newMessage)
                                {
                                    var personData = new RemovePersonData();
                                    personData.DocumentNumber = item.Pis;
                                    personData.Name = item.Name;
                                    personData.Password = item.Password;

                                    messagesData.Add(personData);
                                }
                            }
                            result = this._watchComm.ConfirmationReceiptEmployeeList();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < messages.Count; i++)
                        {
                            messagesData.Add(messages[i].Data);
                        }
                    }

                    for (int i = 0; i < messagesData.Count; i++)
                    {
                        if (_listRequestResultCancelled)
                            break;

                        this._currentMessageData = messagesData[i];

                        var repeat = false;
                        var tries = 0;

                        do
                        {
                            repeat = false;
                            try
                            {
                                this.SendMessage();
                            }
                            catch (MiniPrintPrintPoint.InvalidMessageException ex)
                            {
                                if (ex.InvalidMessageType == MiniPrintPrintPoint.InvalidMessageType.CodeCredentialAlreadyExist)
                                {
                                    repeat = true;
                                }
                                else if (ex.InvalidMessageType == MiniPrintPrintPoint.InvalidMessageType.MaxCapacity)
                                {
                                    throw new ListCapacityReachedMaximumValueException();
                                }
                                else
                                {
                                    throw ex;
                                }
                            }

                            tries++;
                        } while (repeat && tries < 3 && !_listRequestResultCancelled);

                        Exception messageError = null;
                        if (repeat)
                            messageError = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, this._currentRequestType));

                        CommunicationListProgressChangedEventArgs listProgress = new CommunicationListProgressChangedEventArgs(messageError, this._listRequestResultCancelled, null, this.CommunicationId, this.HardwareContexts[0].HardwareId, this._currentListRequestType, i, messagesData.Count, this._currentMessageData, addItems);
                        RaiseListProgressChanged(listProgress);
                    }

                }
                catch (MiniPrintComm.DeviceConnectionException ex)
                {
                    this.ResetConnectionStatus();
                    errorEx = ex;
                }
                catch (ListCapacityReachedMaximumValueException ex)
                {
                    error = ex;
                }
                catch (Exception ex)
                {
                    error = ex;
                    CommunicationLogger.Log("DefaultFileLogger", LogType.Error, ex.Message, null, ex);
                }
                finally
                {
                    _currentListRequestType = ListType.Unknown;
                    _currentRequestType = MessageType.Unknown;

                    // Libera a comunicação com o equipamento
                    if (errorEx == null)
                        this.SetConnectionStatus();
                    else
                        error = errorEx;

                    CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(error, this._listRequestResultCancelled, null, this.CommunicationId, this.HardwareContexts[0].HardwareId, listRequestType, addItems);
                    RaiseListCompleted(e);
                }
            });

            // Inicia a comunicação
            task.Start();
        }

        /// <summary>
        /// Cancela o envio de uma lista para o dispositivo.
        /// </summary>
        public override void CancelList(int hardwareId)
        {
            lock (_syncRequest)
            {
                if (this._currentListRequestType != ListType.Unknown)
                {
                    _listRequestResultCancelled = true;
                }
            }
        }

        private void SendMessage()
        {
            switch (this._currentRequestType)
            {
                case MessageType.AddEmployeeBatch:
                    var personMessage = (AddPersonData)this._currentMessageData;
                    _watchComm.AddEmployee(personMessage.DocumentNumber, personMessage.Name, personMessage.Password);
                    _watchComm.IncludeEmployeesList(true, false);
                    break;

                case MessageType.AddCardAccessList:
                    AddCredentialData addCredentialMessage = (AddCredentialData)this._currentMessageData;
                    _watchComm.AddCredential(addCredentialMessage.Code, addCredentialMessage.DocumentNumber, addCredentialMessage.VersionInBytes);
                    _watchComm.IncludeCredentialList(true);
                    break;

                case MessageType.Status:
                    this._currentRequestType = MessageType.StatusAnswer;
                    StatusResponseData statusData = (StatusResponseData)this._currentMessageData;
                    this.GetStatus(statusData);
                    break;

                case MessageType.ImmediateStatus:
                    ImmediateStatusData immediateStatusData = (ImmediateStatusData)this._currentMessageData;
                    this.GetImmediateStatus(immediateStatusData);
                    break;

                case MessageType.RepositioningMRPRecordsPointer:
                    RepositioningMRPRecordsPointerData messageData = (RepositioningMRPRecordsPointerData)this._currentMessageData;

                    if (messageData.Date.HasValue)
                    {
                        this._watchComm.RepositioningMRPRecordsPointer(messageData.Date.Value);
                    }
                    else if (!string.IsNullOrWhiteSpace(messageData.Nsr))
                    {
                        this._watchComm.RepositioningMRPRecordsPointer(messageData.Nsr);
                    }
                    else
                    {
                        this._watchComm.RepositioningMRPRecordsPointer();
                    }

                    break;

                case MessageType.AddMasterEmployeeBatch:
                    var masterMessage = (AddSupervisorData)this._currentMessageData;
                    _watchComm.AddMaster(masterMessage.DocumentNumber, masterMessage.Code, masterMessage.Password,
                        masterMessage.HasTechnicalMenuPermission, masterMessage.HasChangeDateAndTimePermission,
                        masterMessage.HasOperationsWithPendrivePermission, masterMessage.HasReplacePaperRollPermission);
                    _watchComm.SendMasterList();
                    break;

                case MessageType.RemoveFingerPrint:
                    var removeFingerPrintMessage = (RemoveFingerprintData)this._currentMessageData;
                    if (removeFingerPrintMessage.BiometricModuleType == NASharedTypesEnums.BiometricModuleTypeEnum.Green)
                    {
                        _watchComm.ExcludeFingerPrint(removeFingerPrintMessage.DocumentNumber);
                    }
                    else if (removeFingerPrintMessage.BiometricModuleType == NASharedTypesEnums.BiometricModuleTypeEnum.White)
                    {
                        _watchComm.ExcludeFingerPrint(removeFingerPrintMessage.DocumentNumber, MiniPrintPrintPoint.EfingerPrintSensor.White);
                    }

                    break;

                case MessageType.GetAnswersBiometricData:
                    this._fingerprint = this._watchComm.ConfirmationReceiptFingerPrint();
                    if (this._fingerprint != null && this._isFirstFingerprintRequest)
                    {
                        this._isFirstFingerprintRequest = false;
                    }
                    else if (this._fingerprint == null && !this._isFirstFingerprintRequest)
                    {
                        this._isFirstFingerprintRequest = true;
                    }

                    break;

                case MessageType.ChangeEmployer:
                    var changeEmployerMessage = (ChangeEmployerData)this._currentMessageData;
                    var emtype = changeEmployerMessage.EmployerRegistrationType == EmployerRegistrationType.Cnpj ?
                                      MiniPrintPrintPoint.EmployeerType.CNPJ : MiniPrintPrintPoint.EmployeerType.Unknown;

                    _watchComm.ChangeEmployer(emtype, changeEmployerMessage.EmployerRegistrationNumber,
                                                changeEmployerMessage.Cei, changeEmployerMessage.Name,
                                                        changeEmployerMessage.Address);
                    break;

                case MessageType.ClearAccessCardBatch:
                    _watchComm.ClearClockCredentialsList();
                    break;

                case MessageType.SetDateTimeDST:
                    SetDateTimeDSTData setDateTimeDSTData = (SetDateTimeDSTData)this._currentMessageData;
                    _watchComm.SetDateTime(setDateTimeDSTData.CurrentDate);
                    break;

                case MessageType.ClearMasterList:
                    _watchComm.ClearMasterList();
                    break;

                case MessageType.AddPersonOrTemplatesList:
                    SendFingerprintData sendFingerprintData = (SendFingerprintData)this._currentMessageData;

                    MiniPrintPrintPoint.EfingerPrintSensor fingerType = MiniPrintPrintPoint.EfingerPrintSensor.Green;
                    if (sendFingerprintData.BiometricModuleType == NASharedTypesEnums.BiometricModuleTypeEnum.Green)
                    {
                        fingerType = MiniPrintPrintPoint.EfingerPrintSensor.Green;
                    }
                    else if (sendFingerprintData.BiometricModuleType == NASharedTypesEnums.BiometricModuleTypeEnum.White)
                    {
                        fingerType = MiniPrintPrintPoint.EfingerPrintSensor.White;
                    }
                    _watchComm.IncludeFingerPrint(sendFingerprintData.DocumentNumber,
                                                  sendFingerprintData.Template,
                                                  MiniPrintFingerprintTypeHelper.GetGenericType(sendFingerprintData.DefaultFingerprintType),
                                                  MiniPrintFingerprintTypeHelper.GetGenericType(sendFingerprintData.AlternativeFingerprintType),
                                                  fingerType
                                                  );

                    break;

                case MessageType.RemoveFingerPrintBatch:
                    _watchComm.ExcludeFingerPrintList();
                    break;

                case MessageType.RequestFingerPrintAnswer:
                    if (this._isFirstFingerprintRequest)
                    {
                        this._fingerprint = _watchComm.InquiryFingerPrint(MiniPrintPrintPoint.InquiryFingerPrintType.FingerprintEmployee);
                    }
                    break;

                case MessageType.SetParametersWatchComm:
                    SetGeneralConfigData data = (SetGeneralConfigData)this._currentMessageData;

                    if (data.IsParcialConfiguration)
                    {
                        SendPartialConfiguration(data);
                    }
                    else
                    {
                        SendConfiguration(data);
                    }
                    break;

                case MessageType.RemoveAccessCardBatch:
                    RemoveCredentialData removeAccessCardMessage = (RemoveCredentialData)this._currentMessageData;
                    _watchComm.AddCredential(removeAccessCardMessage.Code, string.Empty, 0x00);
                    _watchComm.ExcludeCredentialList();
                    break;

                case MessageType.RemoveEmployeeBatch:
                    RemovePersonData removeEmployeeMessage = (RemovePersonData)this._currentMessageData;
                    _watchComm.AddEmployee(removeEmployeeMessage.DocumentNumber, removeEmployeeMessage.Name, removeEmployeeMessage.Password);
                    _watchComm.ExcludeEmployeesList();
                    break;
            }
        }

        private void GetStatus(StatusResponseData statusData)
        {
            var status = _watchComm.GetPrintPointStatus();

            statusData.CurrentDateTime = status.DataAndTime;

            statusData.DstDateBegin = status.DSTStart;
            statusData.DstDateEnd = status.DSTEnd;

            if (status.Enabled_2Of5Intercalary)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.Format2of5Intercalary, status.Enabled_2Of5Intercalary);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.Format2of5Intercalary, status.Format_2Of5Intercalary);
            }

            if (status.Enabled_2of5Brivevan)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.Format2of5Brivevan, status.Enabled_2of5Brivevan);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.Format2of5Brivevan, status.Format_2of5Brivevan);
            }

            if (status.Enabled_3Of9)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.Format3of9, status.Enabled_3Of9);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.Format3of9, status.Format_3Of9);
            }

            if (status.Enabled_MagneticBRIVEVAN)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatMagneticBrivevan, status.Enabled_MagneticBRIVEVAN);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatMagneticBrivevan, status.Format_MagneticBRIVEVAN);
            }

            if (status.Enabled_ABA)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatAba, status.Enabled_ABA);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatAba, status.Format_ABA);
            }

            if (status.Enabled_Wiegand26Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand26Bits, status.Enabled_Wiegand26Bits);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand26Bits, status.Format_Wiegand26Bits);
            }

            if (status.Enabled_Wiegand34Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand34Bits, status.Enabled_Wiegand34Bits);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand34Bits, status.Format_Wiegand34Bits);
            }

            if (status.Enabled_Wiegand35Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand35Bits, status.Enabled_Wiegand35Bits);
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand35Bits, status.Format_Wiegand35Bits);
            }

            if (status.Enabled_SpecialWiegand32Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatSpecialWiegand32Bits, status.Enabled_SpecialWiegand32Bits);
            }

            statusData.HasWiegandParityReading = status.EnabledWiegandParityRead;

            if (status.Wiegand37BitsUseType == MiniPrintPrintPoint.EPrintPointWiegand37BitsUseType.Pattern)
            {
                statusData.Wiegand37PatternType = NASharedTypesEnums.PatternWiegand37TypeEnum.Pattern;
            }
            else if (status.Wiegand37BitsUseType == MiniPrintPrintPoint.EPrintPointWiegand37BitsUseType.Manual)
            {
                statusData.Wiegand37PatternType = NASharedTypesEnums.PatternWiegand37TypeEnum.Manual;
            }

            if (status.SmartCardUseType == MiniPrintPrintPoint.EPrintPointSmartCardUseType.RegisterNumber)
            {
                statusData.FormatReadingRegistrationNumber = NASharedTypesEnums.FormatReadingRegistrationNumberType.R;
            }
            else if (status.SmartCardUseType == MiniPrintPrintPoint.EPrintPointSmartCardUseType.SmartCard)
            {
                statusData.FormatReadingRegistrationNumber = NASharedTypesEnums.FormatReadingRegistrationNumberType.RC;
                statusData.SmartCardSector = status.SmartCardSector;
                statusData.SmartCardBlockNumber = status.SmartCardBlock;
                statusData.SmartCardOffset = status.SmartCardOffSet;
                statusData.SmartCardMaxDigitCount = status.SmartCardDigitsNumber;
            }

            if (!string.IsNullOrWhiteSpace(status.Format_SmartCard))
            {
                statusData.CardFormatDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatAccessCard, status.Format_SmartCard);
            }

            if (status.Card_Enabled)
            {
                statusData.FormatReadingTypeDictionary.Add(NASharedTypesEnums.FormatReadingTypeEnum.FormatAccessCard, status.Card_Enabled);
            }

            statusData.HasSpecialFormatABA = status.SpecialFormatABA1;
            statusData.HasSpecialFormatMagnetic = status.SpecialFormatMagneticBrivevan1;

            if (status.PersonalizationType == MiniPrintPrintPoint.EPrintPointPersonalizationType.Principal)
            {
                statusData.CardCustomization = NASharedTypesEnums.CardCustomizationType.Customized;
            }

            else if (status.PersonalizationType == MiniPrintPrintPoint.EPrintPointPersonalizationType.Additional)
            {
                statusData.CardCustomization = NASharedTypesEnums.CardCustomizationType.Customized;
            }

            if (status.PersonalizationType != MiniPrintPrintPoint.EPrintPointPersonalizationType.NoPersonalization)
            {
                statusData.Customization2Of5MaxDigitCount = status.PersonalizationDigitsNumber;
                statusData.Customization2Of5Code = status.PersonalizationCode;
            }

            switch (status.EncryptionType)
            {
                case MiniPrintPrintPoint.EPrintPointEncryptionType.Compatibility:
                    statusData.EncryptionType = NASharedTypesEnums.EncryptionTypeEnum.Compatibility;
                    break;
                case MiniPrintPrintPoint.EPrintPointEncryptionType.NoEncrypted:
                    statusData.EncryptionType = NASharedTypesEnums.EncryptionTypeEnum.NoEncrypted;
                    break;
                case MiniPrintPrintPoint.EPrintPointEncryptionType.Additional:
                    statusData.EncryptionType = NASharedTypesEnums.EncryptionTypeEnum.AES128;
                    break;
            }

            statusData.Vector1 = status.Vector1;
            statusData.Vector2 = status.Vector2;
            statusData.Verifier1 = status.Checker1;
            statusData.Verifier2 = status.Checker2;

            switch (status.Card_AccessType)
            {
                case MiniPrintPrintPoint.EPrintPointAccessType.IdentificationByCard:
                    statusData.AccessType = NASharedTypesEnums.AccessTypeEnum.IdentificationByCard;
                    break;
                case MiniPrintPrintPoint.EPrintPointAccessType.IdentificationByCardAndKeyboard:
                    statusData.AccessType = NASharedTypesEnums.AccessTypeEnum.IdentificationByCardAndKeyboard;
                    break;
            }

            switch (status.Card_AuthenticationType)
            {
                case MiniPrintPrintPoint.EPrintPointAuthenticationType.FingerprintAndTemplateFaceOrFingerprintOrTemplateFace:
                    statusData.BiometricAuthenticationType = NASharedTypesEnums.AuthenticationTypeEnum.FingerprintAndTemplateFaceOrFingerprintOrTemplateFace;
                    break;
                case MiniPrintPrintPoint.EPrintPointAuthenticationType.FingerprintAndTemplateFaceOrTemplateFace:
                    statusData.BiometricAuthenticationType = NASharedTypesEnums.AuthenticationTypeEnum.FingerprintAndTemplateFaceOrTemplateFace;
                    break;
                case MiniPrintPrintPoint.EPrintPointAuthenticationType.Fingerprint:
                    statusData.BiometricAuthenticationType = NASharedTypesEnums.AuthenticationTypeEnum.Fingerprint;
                    break;
                case MiniPrintPrintPoint.EPrintPointAuthenticationType.TemplateFace:
                    statusData.BiometricAuthenticationType = NASharedTypesEnums.AuthenticationTypeEnum.TemplateFace;
                    break;
                case MiniPrintPrintPoint.EPrintPointAuthenticationType.FingerPrintAndTemplateFace:
                    statusData.BiometricAuthenticationType = NASharedTypesEnums.AuthenticationTypeEnum.FingerPrintAndTemplateFace;
                    break;
            }

            statusData.IsBiometricIdentificationEnabled = status.Identification_Enabled;

            switch (status.Identification_AuthenticationTypeIdentification)
            {
                case MiniPrintPrintPoint.EPrintPointAuthenticationTypeIdentification.OneToMany:
                    statusData.IdentificationType = NASharedTypesEnums.IdentificationTypeEnum.OneToMany;
                    break;
                case MiniPrintPrintPoint.EPrintPointAuthenticationTypeIdentification.OneToN:
                    statusData.IdentificationType = NASharedTypesEnums.IdentificationTypeEnum.OneToN;
                    break;
            }

            switch (status.Authentication)
            {
                case MiniPrintPrintPoint.EPrintPointBiometricAuthenticationType.RapidAuthentication:
                    statusData.BehaviorAuthenticationType = NASharedTypesEnums.BehaviorTypeEnum.RapidAuthentication;
                    break;
                case MiniPrintPrintPoint.EPrintPointBiometricAuthenticationType.SafeAuthentication:
                    statusData.BehaviorAuthenticationType = NASharedTypesEnums.BehaviorTypeEnum.SafeAuthentication;
                    break;
            }

            statusData.PersonCapacity = status.EmployeesCapacity;
            statusData.PersonOccupation = status.EmployeesOccupation;

            statusData.CredentialCapacity = status.CredentialsCapacity;
            statusData.CredentialOccupation = status.CredentialsOccupation;

            statusData.BiometricModuleCapacity = status.BiometricModuleCapacity;

            statusData.FingerPrintCapacity = status.FingerPrintCapacity;
            statusData.FingerPrintOccupation = status.FingerPrintOccupation;

            statusData.SupervisorCapacity = status.MasterCapacity;
            statusData.SupervisorOccupation = status.MasterOccupation;

            switch (status.PrinterAdvanceSize)
            {
                case MiniPrintPrintPoint.EPrintPointAdvanceSizeType.Progressive:
                    statusData.PrinterProgressType = NASharedTypesEnums.PrinterProgressTypeEnum.Progressive;
                    break;
                case MiniPrintPrintPoint.EPrintPointAdvanceSizeType.Micropoint:
                    statusData.PrinterProgressType = NASharedTypesEnums.PrinterProgressTypeEnum.Micropoint;
                    break;
                case MiniPrintPrintPoint.EPrintPointAdvanceSizeType.Pure:
                    statusData.PrinterProgressType = NASharedTypesEnums.PrinterProgressTypeEnum.Pure;
                    break;
            }

            switch (status.EnergyPrinter)
            {
                case MiniPrintPrintPoint.EPrintPointEnergyPrinter.Normal:
                    statusData.EnergyPrinter = NASharedTypesEnums.EnergyPrinterTypeEnum.Normal;
                    break;
                case MiniPrintPrintPoint.EPrintPointEnergyPrinter.Maximum:
                    statusData.EnergyPrinter = NASharedTypesEnums.EnergyPrinterTypeEnum.Maximum;
                    break;
                case MiniPrintPrintPoint.EPrintPointEnergyPrinter.High:
                    statusData.EnergyPrinter = NASharedTypesEnums.EnergyPrinterTypeEnum.High;
                    break;
            }

            switch (status.PrinterCutType)
            {
                case MiniPrintPrintPoint.EPrintPointCutType.Partial:
                    statusData.PrinterCutType = NASharedTypesEnums.PrinterCutTypeEnum.Partial;
                    break;
                case MiniPrintPrintPoint.EPrintPointCutType.Full:
                    statusData.PrinterCutType = NASharedTypesEnums.PrinterCutTypeEnum.Full;
                    break;
            }

            switch (status.BobbinState)
            {
                case MiniPrintBusiness.BobbinStateType.Bobbin_Nearly_Empty_or_Low:
                    statusData.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Nearly_Empty_or_Low;
                    break;
                case MiniPrintBusiness.BobbinStateType.Bobbin_Nearly_Full:
                    statusData.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Nearly_Full;
                    break;
                case MiniPrintBusiness.BobbinStateType.Bobbin_Fill:
                    statusData.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Fill;
                    break;
                case MiniPrintBusiness.BobbinStateType.Bobbin_Empty:
                    statusData.BobbinState = NASharedTypesEnums.BobbinStateEnumType.Bobbin_Empty;
                    break;
            }
            statusData.LenghtBobbin = status.LenghtBobbin;

            switch (status.AlimentationType)
            {
                case MiniPrintBusiness.AlimentationType.Battery:
                    statusData.PowerSupplyType = NASharedTypesEnums.PowerSupplyEnumType.Battery;
                    break;
                case MiniPrintBusiness.AlimentationType.Source:
                    statusData.PowerSupplyType = NASharedTypesEnums.PowerSupplyEnumType.Source;
                    break;
            }

            switch (status.MRPState)
            {
                case MiniPrintBusiness.MRPStateType.Door_opened:
                    statusData.MRPState = NASharedTypesEnums.MRPStateEnumType.DoorOpened;
                    break;
                case MiniPrintBusiness.MRPStateType.Bobbin_End:
                    statusData.MRPState = NASharedTypesEnums.MRPStateEnumType.BobbinEnd;
                    break;
                case MiniPrintBusiness.MRPStateType.MRP_is_plotting_invoices:
                    statusData.MRPState = NASharedTypesEnums.MRPStateEnumType.PlottingInvoicesMRP;
                    break;
                case MiniPrintBusiness.MRPStateType.MRP_not_ready:
                    statusData.MRPState = NASharedTypesEnums.MRPStateEnumType.MRPNotaReady;
                    break;
                case MiniPrintBusiness.MRPStateType.MRP_error:
                    statusData.MRPState = NASharedTypesEnums.MRPStateEnumType.MRPError;
                    break;
                default:
                    statusData.MRPState = NASharedTypesEnums.MRPStateEnumType.MRPReady;
                    break;
            }

            switch (status.REPState)
            {
                case MiniPrintBusiness.REPStateType.Equipment_enable_print_REP:
                    statusData.OperationMode = NASharedTypesEnums.EquipmentModeTypeEnum.PrintPointREP;
                    break;
                case MiniPrintBusiness.REPStateType.Equipment_disable_print_REP:
                    statusData.OperationMode = NASharedTypesEnums.EquipmentModeTypeEnum.PrintPoint;
                    break;
            }

            statusData.ShowCredentialDigitsInDisplay = status.ShowCredentialDigitsInDisplay;
            statusData.HasAccessByKeyboard = status.KeyBoard_Enabled;
            statusData.MRPOccupationInClustersPercentage = status.MRPOccupationInClustersPercentage;
            statusData.FinallyNSR = status.FinallyNSR;
            statusData.TotalRecordsPoint = status.TotalRecordsPoint;
            statusData.RecordsPointToCollect = status.RecordsPointToCollect;
            statusData.SerialNumber = status.SerialNumber;

            statusData.IsRIMGeneration = status.RIMGeneration == MiniPrintBusiness.RIMGenerationType.Enable;
            statusData.IsAFDGeneration = status.AFDGeneration == MiniPrintBusiness.AFDGenerationType.Active;
            statusData.SerialNumberPlate = status.SerialNumberPlate;
            statusData.MRPSerialNumber = status.MRPSerialNumber;
            statusData.MRPSealNumber = status.MRPSealNumber;

            statusData.FirmwareVersion = status.FirmwareVersion;
            statusData.MRPFirmwareVersion = status.MRPFirmwareVersion;
            statusData.MACAddress = status.MACAddress;

            statusData.SecurityLevelSuprema = status.SecurityLevelSuprema;
            statusData.SecurityLevelSagem = status.SecurityLevelSagem;
            statusData.LevelBattery = status.LevelBattery;
            statusData.TimeUtilyBattery = status.TimeUtilyBattery;
            statusData.ExistsRecord = status.HasMarkingPoints;
            statusData.ExistsFingerprint = status.HasNewFingerprints;
        }

        #endregion

        #region Comandos

        /// <summary>
        /// Envia uma lista de credenciais para o equipamento
        /// </summary>
        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                AddCredentialData credentialData = null;
                foreach (CredentialVO credential in credentialList)
                {
                    credentialData = new AddCredentialData();
                    credentialData.Code = credential.Code;
                    credentialData.DocumentNumber = credential.DocumentNumber;
                    credentialData.VersionInBytes = (byte)short.Parse(string.IsNullOrWhiteSpace(credential.Version) ? "0" : credential.Version);
                    messages.Add(MessageFactory.Create(credentialData));
                }
                this.SendList(ListType.CredentialList, messages, true);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.CredentialList, true);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Envia um funcionário para o equipamento
        /// </summary>
        public override void AddPerson(int hardwareId, AddPersonData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.AddEmployeeBatch, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia uma lista de funcionários para o equipamento
        /// </summary>
        public override void AddPersonList(int hardwareId, List<PersonVO> personList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                AddPersonData personData = null;
                foreach (PersonVO person in personList)
                {
                    personData = new AddPersonData();
                    personData.DocumentNumber = person.DocumentNumber;
                    personData.Name = person.Name;
                    personData.Password = person.Password;
                    messages.Add(MessageFactory.Create(personData));
                }
                this.SendList(ListType.PersonList, messages, true);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.PersonList, true);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Envia uma lista de digitais para o equipamento
        /// </summary>
        public override void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                SendFingerprintData fingerprintData = null;
                foreach (FingerprintVO fingerprint in fingerprintList)
                {
                    fingerprintData = new SendFingerprintData();
                    fingerprintData.DocumentNumber = fingerprint.DocumentNumber;
                    fingerprintData.Template = fingerprint.Template;
                    fingerprintData.DefaultFingerprintType = fingerprint.DefaultFingerprintType;
                    fingerprintData.AlternativeFingerprintType = fingerprint.AlternativeFingerprintType;
                    fingerprintData.BiometricModuleType = fingerprint.BiometricModuleType;
                    messages.Add(MessageFactory.Create(fingerprintData));
                }
                this.SendList(ListType.Fingerprints, messages, true);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Fingerprints, true);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Envia uma lista de supervisores para o equipamento
        /// </summary>
        public override void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                AddSupervisorData supervisorData = null;
                foreach (SupervisorVO supervisor in supervisorList)
                {
                    supervisorData = new AddSupervisorData();
                    supervisorData.Code = supervisor.Code;
                    supervisorData.Password = supervisor.Password;
                    supervisorData.DocumentNumber = supervisor.DocumentNumber;
                    supervisorData.HasTechnicalMenuPermission = supervisor.HasTechnicalMenuPermission;
                    supervisorData.HasChangeDateAndTimePermission = supervisor.HasChangeDateAndTimePermission;
                    supervisorData.HasOperationsWithPendrivePermission = supervisor.HasOperationsWithPendrivePermission;
                    supervisorData.HasReplacePaperRollPermission = supervisor.HasReplacePaperRollPermission;
                    messages.Add(MessageFactory.Create(supervisorData));
                }
                this.SendList(ListType.Supervisors, messages, true);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Supervisors, true);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Altera o empregador do equipamento
        /// </summary>
        public override void ChangeEmployer(int hardwareId, ChangeEmployerData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ChangeEmployer, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Apaga as credenciais do equipamento
        /// </summary>
        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearAccessCardBatch, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Apaga os supervisores do equipamento
        /// </summary>
        public override void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearMasterList, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Apaga as digitais do equipamento
        /// </summary>
        public override void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RemoveFingerPrintBatch, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Confirma o recebimento da biometria
        /// </summary>
        public override void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.GetAnswersBiometricData, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
        }

        /// <summary>
        /// Consulta o status imediato do equipamento
        /// </summary>
        public override void GetImmediateStatus(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.ImmediateStatus);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ImmediateStatus, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Consulta o status completo do equipamento
        /// </summary>
        public override void InquireStatus(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.Status);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.StatusAnswer, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Remove uma lista de credenciais do equipamento
        /// </summary>
        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                RemoveCredentialData credentialData = null;
                foreach (CredentialVO credential in credentialList)
                {
                    credentialData = new RemoveCredentialData();
                    credentialData.Code = credential.Code;
                    messages.Add(MessageFactory.Create(credentialData));
                }
                this.SendList(ListType.CredentialList, messages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.CredentialList, false);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Remove uma lista de funcionários do equipamento
        /// </summary>
        public override void RemovePersonList(int hardwareId, List<PersonVO> personList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                RemovePersonData personData = null;
                foreach (PersonVO person in personList)
                {
                    personData = new RemovePersonData();
                    personData.DocumentNumber = person.DocumentNumber;
                    personData.Name = person.Name;
                    personData.Password = person.Password;
                    messages.Add(MessageFactory.Create(personData));
                }
                this.SendList(ListType.PersonList, messages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.PersonList, true);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Remove do equipamento os funcionários que não constam na lista
        /// </summary>
        public override void RemovePersonListTotal(int hardwareId, List<PersonVO> personList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                RemovePersonData personData = null;
                foreach (PersonVO person in personList)
                {
                    personData = new RemovePersonData();
                    personData.DocumentNumber = person.DocumentNumber;
                    personData.Name = person.Name;
                    personData.Password = person.Password;
                    messages.Add(MessageFactory.Create(personData));
                }
                this.SendList(ListType.NumberRecords, messages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.NumberRecords, true);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Remove a digital de um funcionário do equipamento
        /// </summary>
        public override void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RemoveFingerPrint, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Remove uma lista de digitais do equipamento
        /// </summary>
        public override void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messages = new List<BaseMessage>();
                RemoveFingerprintData fingerprintData = null;
                foreach (FingerprintVO fingerprint in fingerprintList)
                {
                    fingerprintData = new RemoveFingerprintData();
                    fingerprintData.DocumentNumber = fingerprint.DocumentNumber;
                    fingerprintData.BiometricModuleType = fingerprint.BiometricModuleType;
                    messages.Add(MessageFactory.Create(fingerprintData));
                }
                this.SendList(ListType.Fingerprints, messages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Fingerprints, false);
                RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// Reposiciona o ponteiro de registros da MRP
        /// </summary>
        public override void RepositioningMRPRecordsPointer(int hardwareId, RepositioningMRPRecordsPointerData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RepositioningMRPRecordsPointer, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Solicita as digitais cadastradas no equipamento
        /// </summary>
        public override void RequestListOfFingerprints(int hardwareId, RequestListOfFingerprintsData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RequestFingerPrintAnswer, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Altera a data e hora do equipamento
        /// </summary>
        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia as configurações gerais para o equipamento
        /// </summary>
        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.SetParametersWatchComm, ex, false, null, hardwareId, null, null);
            }
        }

        #endregion

        #region Configuração

        /// <summary>
        /// Adiciona a habilitação e o formato de um tipo de leitura de cartão
        /// </summary>
        private void AddFormatReadingConfiguration(SetGeneralConfigData data, NASharedTypesEnums.FormatReadingTypeEnum type, MiniPrintBusiness.EConfigurationType watchCommFlagType, MiniPrintBusiness.EConfigurationType watchCommFormatType)
        {
            bool isEnabled = false;
            if (data.FormatReadingTypeDictionary != null && data.FormatReadingTypeDictionary.ContainsKey(type))
            {
                isEnabled = data.FormatReadingTypeDictionary[type];
            }

            this._watchComm.AddConfiguration(watchCommFlagType, isEnabled);

            if (isEnabled && data.CardFormatDictionary != null && data.CardFormatDictionary.ContainsKey(type) && !string.IsNullOrWhiteSpace(data.CardFormatDictionary[type]))
            {
                this._watchComm.AddConfiguration(watchCommFormatType, data.CardFormatDictionary[type]);
            }
        }

        /// <summary>
        /// Envia a configuração completa para o equipamento
        /// </summary>
        private void SendConfiguration(SetGeneralConfigData data)
        {
            if (data.DstDateBegin.HasValue && data.DstDateEnd.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.DST, data.DstDateBegin.Value, data.DstDateEnd.Value);
            }

            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.Format2of5Intercalary, MiniPrintBusiness.EConfigurationType.Enabled_2Of5Intercalary, MiniPrintBusiness.EConfigurationType.Format_2Of5Intercalary);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.Format2of5Brivevan, MiniPrintBusiness.EConfigurationType.Enabled_2of5Brivevan, MiniPrintBusiness.EConfigurationType.Format_2of5Brivevan);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.Format3of9, MiniPrintBusiness.EConfigurationType.Enabled_3Of9, MiniPrintBusiness.EConfigurationType.Format_3Of9);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.FormatMagneticBrivevan, MiniPrintBusiness.EConfigurationType.Enabled_MagneticBRIVEVAN, MiniPrintBusiness.EConfigurationType.Format_MagneticBRIVEVAN);
            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SpecialFormatMagneticBrivevan, data.HasSpecialMagneticFormat);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.FormatAba, MiniPrintBusiness.EConfigurationType.Enabled_ABA, MiniPrintBusiness.EConfigurationType.Format_ABA);
            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SpecialFormatABA, data.HasSpecialABAFormat);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand26Bits, MiniPrintBusiness.EConfigurationType.Enabled_Wiegand26Bits, MiniPrintBusiness.EConfigurationType.Format_Wiegand26Bits);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand34Bits, MiniPrintBusiness.EConfigurationType.Enabled_Wiegand34Bits, MiniPrintBusiness.EConfigurationType.Format_Wiegand34Bits);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.FormatProximity, MiniPrintBusiness.EConfigurationType.Enabled_Proximity, MiniPrintBusiness.EConfigurationType.Format_Proximity);
            this.AddFormatReadingConfiguration(data, NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand35Bits, MiniPrintBusiness.EConfigurationType.Enabled_Wiegand35Bits, MiniPrintBusiness.EConfigurationType.Format_Wiegand35Bits);

            // Wiegand 37 bits
            if (!data.Wiegand37PatternType.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Wiegand37BitsUseType, MiniPrintPrintPoint.EPrintPointWiegand37BitsUseType.NotUsed);
            }
            else
            {
                if (data.Wiegand37PatternType == NASharedTypesEnums.PatternWiegand37TypeEnum.Pattern)
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Wiegand37BitsUseType, MiniPrintPrintPoint.EPrintPointWiegand37BitsUseType.Pattern);
                }
                else
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Wiegand37BitsUseType, MiniPrintPrintPoint.EPrintPointWiegand37BitsUseType.Manual);
                }

                if (data.CardFormatDictionary != null
                    && data.CardFormatDictionary.ContainsKey(NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand37Bits)
                    && !string.IsNullOrWhiteSpace(data.CardFormatDictionary[NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand37Bits]))
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Format_Wiegand37Bits, data.CardFormatDictionary[NASharedTypesEnums.FormatReadingTypeEnum.FormatWiegand37Bits]);
                }
            }

            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.EnabledWiegandParityRead, data.HasWiegandParityReading);
            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Enabled_SpecialWiegand32Bits, data.HasSpecialWiegand32Format);

            // Smart card
            if (!data.FormatReadingRegistrationNumber.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardUseType, MiniPrintPrintPoint.EPrintPointSmartCardUseType.NotUsed);
            }
            else
            {
                if (data.FormatReadingRegistrationNumber == NASharedTypesEnums.FormatReadingRegistrationNumberType.R)
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardUseType, MiniPrintPrintPoint.EPrintPointSmartCardUseType.RegisterNumber);
                }
                else if (data.FormatReadingRegistrationNumber == NASharedTypesEnums.FormatReadingRegistrationNumberType.RC)
                {
                    data.PopulateSmartCardParameters();
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardUseType, MiniPrintPrintPoint.EPrintPointSmartCardUseType.SmartCard);
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardSector, Convert.ToInt16(data.SmartCardSector));
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardBlock, Convert.ToInt16(data.SmartCardBlockNumber));
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardOffSet, Convert.ToInt16(data.SmartCardOffset));
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardDigitsNumber, Convert.ToInt16(data.SmartCardMaxDigitCount));
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SmartCardKey, string.IsNullOrWhiteSpace(data.SmartCardEncryptedKey) ? "0" : data.SmartCardEncryptedKey);
                }

                if (data.CardFormatDictionary != null
                    && data.CardFormatDictionary.ContainsKey(NASharedTypesEnums.FormatReadingTypeEnum.FormatAccessCard)
                    && !string.IsNullOrWhiteSpace(data.CardFormatDictionary[NASharedTypesEnums.FormatReadingTypeEnum.FormatAccessCard]))
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Format_SmartCard, data.CardFormatDictionary[NASharedTypesEnums.FormatReadingTypeEnum.FormatAccessCard]);
                }
            }

            // Criptografia
            MiniPrintPrintPoint.EPrintPointEncryptionType encryptionType = MiniPrintPrintPoint.EPrintPointEncryptionType.NoEncrypted;
            if (data.EncryptionEnabled
                && data.EncryptionType.HasValue
                && data.EncryptionType != NASharedTypesEnums.EncryptionTypeEnum.NoEncrypted)
            {
                if (data.EncryptionType == NASharedTypesEnums.EncryptionTypeEnum.Compatibility)
                {
                    encryptionType = MiniPrintPrintPoint.EPrintPointEncryptionType.Compatibility;
                }
                else if (data.EncryptionType == NASharedTypesEnums.EncryptionTypeEnum.AES256)
                {
                    encryptionType = MiniPrintPrintPoint.EPrintPointEncryptionType.PDF447;
                }
                else if (data.EncryptionType == NASharedTypesEnums.EncryptionTypeEnum.AES128)
                {
                    encryptionType = MiniPrintPrintPoint.EPrintPointEncryptionType.Additional;
                }

                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.EncryptionType, encryptionType,
                                                 long.Parse(data.Vector1), long.Parse(data.Vector2),
                                                 short.Parse(data.Verifier1), short.Parse(data.Verifier2));
            }
            else
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.EncryptionType, encryptionType);
            }

            // Teclado
            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.KeyBoard_Enabled, data.IsAccessiblebyKeyboard);
            if (data.IsAccessiblebyKeyboard)
            {
                if (data.IdentificationType.HasValue)
                {
                    if (data.IdentificationType == NASharedTypesEnums.IdentificationTypeEnum.OneToMany)
                    {
                        this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Card_AccessType, MiniPrintPrintPoint.EPrintPointAccessType.IdentificationByCard);
                    }
                    else
                    {
                        this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Card_AccessType, MiniPrintPrintPoint.EPrintPointAccessType.IdentificationByCardAndKeyboard);
                    }
                }

                if (data.AuthenticationType.HasValue)
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Card_AuthenticationType, PrintPointAuthenticationTypeHelper.GetSpecificType(data.AuthenticationType.Value));
                }
            }

            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Card_DigitsNumber, Convert.ToInt16(data.MaxDigitCount));

            // Biometria
            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Identification_Enabled, data.HasBiometricOneToMany);
            if (data.HasBiometricOneToMany && data.AuthenticationType.HasValue)
            {
                if (data.AuthenticationType == NASharedTypesEnums.AuthenticationTypeEnum.FingerPrintAndTemplateFace)
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Identification_AuthenticationTypeIdentification, MiniPrintPrintPoint.EPrintPointAuthenticationTypeIdentification.OneToN);
                }
                else
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Identification_AuthenticationTypeIdentification, MiniPrintPrintPoint.EPrintPointAuthenticationTypeIdentification.OneToMany);
                }
            }

            if (data.BehaviorType.HasValue)
            {
                if (data.BehaviorType == NASharedTypesEnums.BehaviorTypeEnum.RapidAuthentication)
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Authentication, MiniPrintPrintPoint.EPrintPointBiometricAuthenticationType.RapidAuthentication);
                }
                else if (data.BehaviorType == NASharedTypesEnums.BehaviorTypeEnum.SafeAuthentication)
                {
                    this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.Authentication, MiniPrintPrintPoint.EPrintPointBiometricAuthenticationType.SafeAuthentication);
                }
            }

            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SecurityLevelSagem, data.SecurityLevelSagem);
            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.SecurityLevelSuprema, data.SecurityLevelSuprema);

            // Impressora
            if (data.PrinterProgressType.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.PrinterAdvanceSize, PrintPointPrinterProgressTypeHelper.GetSpecificType(data.PrinterProgressType.Value));
            }

            if (data.PrinterCutType.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.PrinterCutType, PrintPointPrinterCutTypeHelper.GetSpecificType(data.PrinterCutType.Value));
            }

            if (data.EnergyPrinterType.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.EnergyPrinter, PrintPointEnergyPrinterTypeHelper.GetSpecificType(data.EnergyPrinterType.Value));
            }

            this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.LenghtBobbin, data.LenghtBobbin);

            // Personalização
            if (!data.CardCustomization.HasValue)
            {
                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.PersonalizationType, MiniPrintPrintPoint.EPrintPointPersonalizationType.NoPersonalization);
            }
            else
            {
                MiniPrintPrintPoint.EPrintPointPersonalizationType personalizationType = MiniPrintPrintPoint.EPrintPointPersonalizationType.Additional;
                if (data.CardCustomization == NASharedTypesEnums.CardCustomizationType.Standard)
                {
                    personalizationType = MiniPrintPrintPoint.EPrintPointPersonalizationType.Principal;
                }

                this._watchComm.AddConfiguration(MiniPrintBusiness.EConfigurationType.PersonalizationType, personalizationType, data.Customization2Of5MaxDigitCount, data.ClientCode);
            }

            this._watchComm.SendSettings();
        }

        /// <summary>
        /// Envia a configuração parcial (horário de verão e impressora) para o equipamento
        /// </summary>
        private void SendPartialConfiguration(SetGeneralConfigData setGeneralConfigData)
        {
            if (setGeneralConfigData.DstDateBegin.HasValue && setGeneralConfigData.DstDateEnd.HasValue)
            {
                this._watchComm.AddParcialConfiguration(MiniPrintBusiness.ParcialConfigurationType.DST, setGeneralConfigData.DstDateBegin.Value, setGeneralConfigData.DstDateEnd.Value);
            }

            if (setGeneralConfigData.PrinterProgressType.HasValue)
            {
                this._watchComm.AddParcialConfiguration(MiniPrintBusiness.ParcialConfigurationType.PrinterAdvanceSize, PrintPointPrinterProgressTypeHelper.GetSpecificType(setGeneralConfigData.PrinterProgressType.Value));
            }

            if (setGeneralConfigData.PrinterCutType.HasValue)
            {
                this._watchComm.AddParcialConfiguration(MiniPrintBusiness.ParcialConfigurationType.PrinterCutType, PrintPointPrinterCutTypeHelper.GetSpecificType(setGeneralConfigData.PrinterCutType.Value));
            }

            if (setGeneralConfigData.EnergyPrinterType.HasValue)
            {
                this._watchComm.AddParcialConfiguration(MiniPrintBusiness.ParcialConfigurationType.EnergyPrinter, PrintPointEnergyPrinterTypeHelper.GetSpecificType(setGeneralConfigData.EnergyPrinterType.Value));
            }

            this._watchComm.AddParcialConfiguration(MiniPrintBusiness.ParcialConfigurationType.LenghtBobbin, (byte)setGeneralConfigData.LenghtBobbin);
            this._watchComm.SendParcialSettings();
        }

        #endregion
    }
}
