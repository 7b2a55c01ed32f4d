using JaltaRen.Communication.Common.Exceptions;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.SharedTypes;
using JaltaRen.SharedTypes.Enums;
using org.cesar.dmplight.watchComm.api;
using org.cesar.dmplight.watchComm.business;
using org.cesar.dmplight.watchComm.impl;
using org.cesar.dmplight.watchComm.impl.printpoint;
using org.cesar.dmplight.watchComm.impl.RepC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Messages;

namespace JaltaRen.Communication.Provider
{
    public class PrintPointCommunication : Communication
    {
        #region Fields

        #region Constants

        private const int EQUIP_TCP_PORT = 3000;

        private const int TCP_WATCHCOMM_TIMEOUT = 15000;

        private const string WATCHCOMM_KEY = "<WATCHCOMM_KEY>";

        private const string WATCHCOMM_VERSION = "01.00.0000";

        private const string WATCHCOMM_LOGIN = "login";

        private const string WATCHCOMM_PASSWD = "senha";

        #endregion

        private readonly object _syncRequest = new object();
        private readonly object _syncConnectionStatus = new object();
        private IMessageData _currentMessageData;
        private MessageType _currentRequestType;
        private TcpClient _watchConnection;
        private CommunicationTypeEnum _networkType;
        private CommunicationConfig _config;
        private org.cesar.dmplight.watchComm.impl.WatchComm _watchComm;
        private PrintPointFingerPrintMessage _fingerprint;
        private PrintPointFaceTemplateMessage _face;
        private RepCFaceTemplateMessage _repCFace;
        private Timer _pollingTimer;
        private ListType _currentListRequestType;
        private bool _isFirstFingerprintRequest = true;
        private bool _isFirstFaceRequest = true;
        private bool _listRequestResultCancelled;

        #endregion

        #region Properties

        protected override EquipmentModeTypeEnum DefaultOperationMode
        {
            get
            {
                return EquipmentModeTypeEnum.AfdPortaria;
            }
        }

        #endregion

        #region Constructors

        public PrintPointCommunication(CommunicationConfig config)
        {
            CommunicationId = config.Id;

            OperationTimeout = config.OperationTimeout;

            HardwareContexts = new List<HardwareContext>();

            HardwareContext hardware = new HardwareContext();

            hardware.HardwareId = config.HardwareConfigs[0].Id;

            hardware.OperationMode = DefaultOperationMode;

            _config = config;

            HardwareContexts.Add(hardware);

            IsConnected = false;

            IsCommunicating = false;

            this._networkType = config.NetworkType;

            if (config.NetworkType == CommunicationTypeEnum.Tcp)
            {
                var tcpComm = new TCPComm(config.Host, EQUIP_TCP_PORT);

                tcpComm.SetTimeOut(PrintPointCommunication.TCP_WATCHCOMM_TIMEOUT);

                if (config.HardwareType == ProtocolTypeEnum.MiniPrint)
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.MiniPrint, tcpComm, 1, WATCHCOMM_KEY,
                        WatchConnectionType.Tcp, WATCHCOMM_VERSION);
                else if (config.HardwareType == ProtocolTypeEnum.SecukeyPorta)
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.PrintPointOptimus, tcpComm, 1, WATCHCOMM_KEY,
                                                                                 WatchConnectionType.Tcp, WATCHCOMM_VERSION, config.KeyRSA, config.Exponent, WATCHCOMM_LOGIN, WATCHCOMM_PASSWD, config.CpfNumber);
                else if (config.HardwareType == ProtocolTypeEnum.Repc)
                {
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.RepC, tcpComm, 1, WATCHCOMM_KEY,
                    WatchConnectionType.Tcp, WATCHCOMM_VERSION, config.KeyRSA, config.Exponent, WATCHCOMM_LOGIN, WATCHCOMM_PASSWD, config.CpfNumber);
                }
                else
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.PrintPoint, tcpComm, 1, WATCHCOMM_KEY,
                        WatchConnectionType.Tcp, WATCHCOMM_VERSION);

                _watchComm.MonitoringSendReceiveMessageEvent += OnWatchCommMonitoringSendReceiveMessageEvent;

                Network = new WatchCommClient(_watchComm, config.Host, PrintPointCommunication.EQUIP_TCP_PORT);

                Network.ConnectCompleted += OnConnectCompleted;

                Network.DisconnectCompleted += OnDisconnectCompleted;
            }

            _pollingTimer = new Timer(PollingTimerCallback, null, -1, -1);
        }

        #endregion

        #region .

        public override void SetTCPConnection(object objectTCP)
        {
            if (objectTCP is TcpClient)
            {
                _watchConnection = (TcpClient)objectTCP;

                if (_config.HardwareType == ProtocolTypeEnum.MiniPrint)
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.MiniPrint, _watchConnection, 1, WATCHCOMM_KEY,
                        WatchConnectionType.Tcp, WATCHCOMM_VERSION);
                else if (_config.HardwareType == ProtocolTypeEnum.SecukeyPorta)
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.PrintPointOptimus, _watchConnection, 1, WATCHCOMM_KEY,
                                                                                 WatchConnectionType.Tcp, WATCHCOMM_VERSION, _config.KeyRSA, _config.Exponent, WATCHCOMM_LOGIN, WATCHCOMM_PASSWD);
                else if (_config.HardwareType == ProtocolTypeEnum.Repc)
                {
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.RepC, _watchConnection, 1, WATCHCOMM_KEY,
                    WatchConnectionType.Tcp, WATCHCOMM_VERSION, _config.KeyRSA, _config.Exponent, WATCHCOMM_LOGIN, WATCHCOMM_PASSWD);
                }
                else
                    _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.PrintPoint, _watchConnection, 1, WATCHCOMM_KEY,
                        WatchConnectionType.Tcp, WATCHCOMM_VERSION);

                NetworkClientCompletedEventArgs e;

                try
                {
                    var sessionIpAddress = ((TcpClient)objectTCP).Client.RemoteEndPoint.ToString();
                    var splitIpAddress = sessionIpAddress.Split(':');
                    var ipAddress = splitIpAddress[0];
                    var port = int.Parse(splitIpAddress[1]);
                    Network = new WatchCommClient(_watchComm, ipAddress, port);
                }
                catch
                {
                    Network = new WatchCommClient(_watchComm, "", PrintPointCommunication.EQUIP_TCP_PORT);
                }

                Network.ConnectCompleted += OnConnectCompleted;

                Network.DisconnectCompleted += OnDisconnectCompleted;

                _watchComm.MonitoringSendReceiveMessageEvent += OnWatchCommMonitoringSendReceiveMessageEvent;

                e = new NetworkClientCompletedEventArgs(null, false, objectTCP, _config.HardwareConfigs[0].Id, "");

                OnConnectCompleted(this, e);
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

        private void OnWatchCommMonitoringSendReceiveMessageEvent(MonitoringSendReceiveType monitoringSendReceiveType, string monitoring)
        {
            string sender = monitoringSendReceiveType == MonitoringSendReceiveType.Send ? "Software" : "Hardware";
            string host = string.Empty;

            if (_config.NetworkType == CommunicationTypeEnum.Listening)
            {
                host = monitoringSendReceiveType == MonitoringSendReceiveType.Send ? _config.IpAddressByServer + ":" + _config.PortListenerByServer.ToString() : Network.Info;
            }
            else
            {
                host = Network.Info;
            }

            LogNetworkTrace(monitoring, sender, host);
        }

        #endregion

        #region Misc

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

        private void ResetConnectionStatus()
        {
            IsCommunicating = false;

            ResetHardwareStatus();

            RaiseEventConnectionStatusChanged();
        }

        private void SetConnectionStatus()
        {
            lock (_syncConnectionStatus)
            {
                Util.SetCulture();

                if (IsConnected && !IsCommunicating)
                {
                    IsCommunicating = true;

                    RaiseEventConnectionStatusChanged();
                }
            }
        }

        private void PollingTimerCallback(object state)
        {
            Exception exception = null;

            _pollingTimer.Change(-1, -1);

            try
            {
                if (IsConnected && _currentRequestType == MessageType.Unknown)
                {
                    GetImmediateStatus();
                }
            }
            catch (DeviceConnectionException ex)
            {
                ResetConnectionStatus();

                exception = ex;

                CommunicationLogger.Log("DefaultFileLogger", LogType.ERROR, "PollingTimerCallback - " + ex.Message);
            }
            catch (TimeoutException)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.ERROR, "PollingTimerCallback - Equipment Unavaliable");
            }
            catch (Exception ex)
            {
                exception = ex;

                CommunicationLogger.Log("DefaultFileLogger", LogType.ERROR, "PollingTimerCallback - " + ex.Message);

                ResetConnectionStatus();
            }
            finally
            {
                if (exception == null)
                {
                    SetConnectionStatus();
                }

                _pollingTimer.Change(OperationTimeout, OperationTimeout);
            }
        }

        protected override void LogNetworkTrace(string message, string sender, string host)
        {
            if (!string.IsNullOrEmpty(message))
            {
                CommunicationLogger.Log("NetworkTraceLogger", LogType.TRACE, message, new { CommunicationId = CommunicationId, Sender = sender, Host = host });
            }
        }

        #endregion

        #region GetStatus

        private void GetImmediateStatus(ImmediateStatusData data = null)
        {
            org.cesar.dmplight.watchComm.business.ImmediateStatusResponse response = _watchComm.GetImmediateStatus();

            if (response.BobbinState == BobbinStateType.Low)
            {
                HardwareContexts[0].BobbinState = BobbinStateEnumType.BobbinLow;

                if (data != null)
                {
                    data.BobbinState = BobbinStateEnumType.BobbinLow;
                }
            }
            else if (response.BobbinState == BobbinStateType.Empty)
            {
                HardwareContexts[0].BobbinState = BobbinStateEnumType.BobbinEmpty;

                if (data != null)
                {
                    data.BobbinState = BobbinStateEnumType.BobbinEmpty;
                }
            }
            else if (response.BobbinState == BobbinStateType.Normal)
            {
                HardwareContexts[0].BobbinState = BobbinStateEnumType.Normal;

                if (data != null)
                {
                    data.BobbinState = BobbinStateEnumType.Normal;
                }
            }
            else if (response.BobbinState == BobbinStateType.NoBobbin)
            {
                HardwareContexts[0].BobbinState = BobbinStateEnumType.NoBobbin;

                if (data != null)
                {
                    data.BobbinState = BobbinStateEnumType.NoBobbin;
                }
            }

            if (response.BatteryLevel == BatteryLevel.Nok)
            {
                HardwareContexts[0].BatteryLevel = BatteryEnumLevel.Bad;

                if (data != null)
                {
                    data.BatteryLevel = BatteryEnumLevel.Bad;
                }
            }
            else if (response.BatteryLevel == BatteryLevel.Ok)
            {
                HardwareContexts[0].BatteryLevel = BatteryEnumLevel.Base;

                if (data != null)
                {
                    data.BatteryLevel = BatteryEnumLevel.Base;
                }
            }
            else if (response.BatteryLevel == BatteryLevel.Optimal)
            {
                HardwareContexts[0].BatteryLevel = BatteryEnumLevel.Good;

                if (data != null)
                {
                    data.BatteryLevel = BatteryEnumLevel.Good;
                }
            }

            if (response.AlimentationType == AlimentationType.ExternalPowerSupply)
            {
                HardwareContexts[0].PowerSupplyType = PowerSupplyEnumType.ExternalPowerSupply;

                if (data != null)
                {
                    data.PowerSupplyType = PowerSupplyEnumType.ExternalPowerSupply;
                }
            }
            else if (response.AlimentationType == AlimentationType.TensionFall)
            {
                HardwareContexts[0].PowerSupplyType = PowerSupplyEnumType.TensionFall;

                if (data != null)
                {
                    data.PowerSupplyType = PowerSupplyEnumType.TensionFall;
                }
            }

            if (response.MRPState == MRPStateType.NEAR_ENDING)
            {
                HardwareContexts[0].MRPState = MRPStateEnumType.NearEnd;

                if (data != null)
                {
                    data.MRPState = MRPStateEnumType.NearEnd;
                }
            }
            else if (response.MRPState == MRPStateType.DISABLED)
            {
                HardwareContexts[0].MRPState = MRPStateEnumType.Disabled;

                if (data != null)
                {
                    data.MRPState = MRPStateEnumType.Disabled;
                }
            }
            else if (response.MRPState == MRPStateType.NORMAL)
            {
                HardwareContexts[0].MRPState = MRPStateEnumType.Normal;

                if (data != null)
                {
                    data.MRPState = MRPStateEnumType.Normal;
                }
            }
            else if (response.MRPState == MRPStateType.UNKNOWN)
            {
                HardwareContexts[0].MRPState = MRPStateEnumType.Unknown;

                if (data != null)
                {
                    data.MRPState = MRPStateEnumType.Unknown;
                }
            }
            else if (response.MRPState == MRPStateType.OUT_OF_PAPER)
            {
                HardwareContexts[0].MRPState = MRPStateEnumType.OutOfPaper;

                if (data != null)
                {
                    data.MRPState = MRPStateEnumType.OutOfPaper;
                }
            }
            else if (response.MRPState == MRPStateType.PAPER_ENDING)
            {
                HardwareContexts[0].MRPState = MRPStateEnumType.PaperEnding;

                if (data != null)
                {
                    data.MRPState = MRPStateEnumType.PaperEnding;
                }
            }

            if (response.RepState == REPStateType.ACTIVE)
            {
                HardwareContexts[0].OperationMode = EquipmentModeTypeEnum.AfdRepC;

                if (data != null)
                {
                    data.OperationMode = EquipmentModeTypeEnum.AfdRepC;
                }
            }
            else if (response.RepState == REPStateType.INACTIVE)
            {
                HardwareContexts[0].OperationMode = EquipmentModeTypeEnum.AfdPortaria;

                if (data != null)
                {
                    data.OperationMode = EquipmentModeTypeEnum.AfdPortaria;
                }
            }

            if (data != null)
            {
                data.IsRIMGeneration = response.RIMGeneration == RIMGenerationType.RIM;
                data.IsAFDGeneration = response.AFDGeneration == AFDGenerationType.AFD;
                data.TimeUtilityBattery = response.TimeUtilyBattery;
                data.ExistsRecord = response.HasMarkingPoints;
                data.ExistsFingerprint = response.HasNewFingerprints;
                data.ExistsFace = response.HasNewFingerprints;

                switch (response.FirmwareType)
                {
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.PrintPointV2:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.PrintPointV2;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.PrintPointV3:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.PrintPointV3;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.PrintPointOptimus:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.PrintPointOptimus;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.AlphaAIT:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.AlphaAIT;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.Targus:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.Targus;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.TargusMEMMapped:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.TargusMEMMapped;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.H2D:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.H2D;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.MiniPrint:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.MiniPrint;
                        break;
                    case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.REPC:
                        data.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.REPC;
                        break;
                }
            }

            HardwareContexts[0].IsRIMGeneration = response.RIMGeneration == RIMGenerationType.RIM;
            HardwareContexts[0].IsAFDGeneration = response.AFDGeneration == AFDGenerationType.AFD;
            HardwareContexts[0].TimeUtilityBattery = response.TimeUtilyBattery;
            HardwareContexts[0].ExistsRecord = response.HasMarkingPoints;

            if (response.HasMarkingPoints && data == null)
            {
                CollectMarkingPointsRecords();
            }

            HardwareContexts[0].ExistsFingerprint = response.HasNewFingerprints;
            HardwareContexts[0].ExistsFace = response.HasNewFingerprints;
        }

        private void CollectMarkingPointsRecords()
        {
            CollectRecordData collectRecordDataMessage = null;

            Exception ex = null;

            try
            {
                MRPRecord[] markingPointsRecords = null;

                if (_config.HardwareType == ProtocolTypeEnum.Repc)
                {
                    markingPointsRecords = _watchComm.InquiryMRPRecords(false, false, true, false, false);
                }
                else
                {
                    markingPointsRecords = _watchComm.InquiryMRPRecords(false, false, true, false);
                }

                if (markingPointsRecords != null)
                {
                    while (markingPointsRecords != null)
                    {
                        foreach (MRPRecord record in markingPointsRecords)
                        {
                            if (record is MRPRecord_RegistrationMarkingPoint)
                            {
                                RecordVO recordVO = new RecordVO
                                {
                                    NSR = ((MRPRecord_RegistrationMarkingPoint)record).NSR,
                                    AccessDateTime = ((MRPRecord_RegistrationMarkingPoint)record).DateTimeMarkingPoint,
                                    DocumentNumber = ((MRPRecord_RegistrationMarkingPoint)record).Pis
                                };

                                collectRecordDataMessage = new CollectRecordData();
                                collectRecordDataMessage.Records.Add(recordVO);

                                RaiseEvent(MessageType.CollectRecord, ex, false, null, HardwareContexts[0].HardwareId, collectRecordDataMessage);
                            }
                            else if (record is MRPRecord_RegistrationMarkingPointWithCpf)
                            {
                                RecordVO recordVO = new RecordVO
                                {
                                    NSR = ((MRPRecord_RegistrationMarkingPointWithCpf)record).NSR,
                                    AccessDateTime = ((MRPRecord_RegistrationMarkingPointWithCpf)record).DateTimeMarkingPoint,
                                    DocumentNumber = ((MRPRecord_RegistrationMarkingPointWithCpf)record).Cpf,
                                    TimeZoneGmt = ((MRPRecord_RegistrationMarkingPointWithCpf)record).TimeZoneGmt
                                };

                                collectRecordDataMessage = new CollectRecordData();
                                collectRecordDataMessage.Records.Add(recordVO);

                                RaiseEvent(MessageType.CollectRecord, ex, false, null, HardwareContexts[0].HardwareId, collectRecordDataMessage);
                            }
                        }

                        markingPointsRecords = _watchComm.ConfirmationReceiptMRPRecords();
                    }
                }
            }
            catch (Exception ex1)
            {
                if (collectRecordDataMessage != null)
                {
                    ex = ex1;
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion

        #region SendRequest

        private void SendRequest(BaseMessage message)
        {
            var uniqueId = Guid.NewGuid().ToString();

            var asyncOperation = System.ComponentModel.AsyncOperationManager.CreateOperation(uniqueId);

            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.Unknown && _currentListRequestType == ListType.Unknown)
                {
                    _currentRequestType = message.Type;
                }
                else
                {
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, HardwareContexts[0].HardwareId));
                }
            }

            _currentMessageData = message.Data;

            new Action(() =>
            {
                Exception exception = null;

                Exception ex = null;

                try
                {
                    SendMessage();
                }
                catch (InvalidMessageException ex1)
                {
                    if ((int)ex1.InvalidMessageType == 1712)
                    {
                        ResetConnectionStatus();
                        ex = ex1;
                    }

                    CommunicationLogger.Log("DefaultFileLogger", LogType.ERROR, ex1.Message);
                }
                catch (DeviceConnectionException ex1)
                {
                    ResetConnectionStatus();

                    ex = ex1;
                }
                catch (Exception exception1)
                {
                    exception = exception1;

                    CommunicationLogger.Log("DefaultFileLogger", LogType.ERROR, exception1.Message);
                }
                finally
                {
                    if (ex == null)
                    {
                        SetConnectionStatus();
                    }
                    else
                    {
                        exception = ex;
                    }

                    var returnSendCompletedEventArgs = new CommunicationCompletedEventArgs(exception, false, null, 0, HardwareContexts[0].HardwareId, _currentMessageData);

                    asyncOperation.PostOperationCompleted(RequestCompletedCallback, returnSendCompletedEventArgs);
                }
            }).BeginInvoke(null, null);
        }

        private void RequestCompletedCallback(object state)
        {
            ResultData resultData = new ResultData();
            IMessageData resultMessageData = null;

            var currentRequestType = _currentRequestType;

            Exception exception = null;

            var eventArgs = (CommunicationCompletedEventArgs)state;

            _currentRequestType = MessageType.Unknown;

            if (currentRequestType == MessageType.ImmediateStatus || currentRequestType == MessageType.StatusResponse)
            {
                resultMessageData = _currentMessageData;
            }
            else if (currentRequestType == MessageType.RequestListOfFingerprints || currentRequestType == MessageType.ConfirmAnswerToTheBiometrics)
            {
                if (_fingerprint != null)
                {
                    resultMessageData = new FingerprintData
                    {
                        DocumentNumber = _config.HardwareType == ProtocolTypeEnum.Repc ? _fingerprint.Cpf : _fingerprint.PIS,
                        Template = _fingerprint.FingerPrint,
                        DefaultFingerprintType = MiniPrintFingerprintTypeHelper.GetSpecificType(_fingerprint.FingerprintTypeOne),
                        AlternativeFingerprintType = MiniPrintFingerprintTypeHelper.GetSpecificType(_fingerprint.FingerprintTypeTwo)
                    };
                }
            }
            else if (currentRequestType == MessageType.RequestListOfFaces || currentRequestType == MessageType.ConfirmAnswerToTheFaces)
            {
                if (_face != null && _face.IsValid)
                {
                    resultMessageData = new FaceData
                    {
                        FaceDataTemplate = _face.FaceDataTemplate,
                        FaceTemplateFormat = _face.FaceTemplateFormat.ToString(),
                        PIS = _face.PIS
                    };
                }

                if (_repCFace != null && _repCFace.IsValid)
                {
                    resultMessageData = new FaceData
                    {
                        FaceDataTemplate = _repCFace.FaceDataTemplate,
                        FaceTemplateFormat = _repCFace.FaceTemplateFormat.ToString(),
                        Cpf = _repCFace.Cpf
                    };
                }
            }
            else
            {
                if (eventArgs.Error == null)
                {
                    resultData.Status = ResultStatusType.Success;
                }
                else
                {
                    resultData.Status = ResultStatusType.Failure;

                    exception = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, HardwareContexts[0].HardwareId, currentRequestType) + System.Environment.NewLine +
                        System.Environment.NewLine + "WatchComm exception: " + eventArgs.Error.Message);
                }

                resultMessageData = resultData;
            }

            if (resultMessageData != null)
            {
                if (resultMessageData is FaceData)
                {
                    RaiseEvent(MessageType.RequestListOfFaces, exception, eventArgs.Cancelled, eventArgs.UserState, HardwareContexts[0].HardwareId, resultMessageData);
                }
                else if (resultMessageData is FingerprintData)
                {
                    RaiseEvent(MessageType.RequestListOfFingerprints, exception, eventArgs.Cancelled, eventArgs.UserState, HardwareContexts[0].HardwareId, resultMessageData);
                }
                else
                {
                    RaiseEvent(currentRequestType, exception, eventArgs.Cancelled, eventArgs.UserState, HardwareContexts[0].HardwareId, resultMessageData);
                }
            }
            else
            {
                RaiseEvent(currentRequestType, exception, eventArgs.Cancelled, eventArgs.UserState, HardwareContexts[0].HardwareId, resultMessageData);
            }
        }

        #endregion

        #region SendList

        private void SendList(ListType listRequestType, List<BaseMessage> messages, bool addItems = true)
        {
            if (!ValidateEmptyList(messages.Count, HardwareContexts[0].HardwareId, listRequestType, addItems))
            {
                return;
            }

            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.Unknown && _currentListRequestType == ListType.Unknown)
                {
                    _currentListRequestType = listRequestType;
                }
                else
                {
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, HardwareContexts[0].HardwareId));
                }
            }

            new Action(() =>
            {
                Exception lastUserSafehandleException = null;
                Exception exception = null;

                try
                {
                    _listRequestResultCancelled = false;

                    switch (listRequestType)
                    {
                        case ListType.Credential:
                            _currentRequestType = addItems ? MessageType.AddCredential : MessageType.RemoveCredential;
                            break;
                        case ListType.PersonWithMessage:
                            _currentRequestType = addItems ? MessageType.AddPerson : MessageType.RemovePerson;
                            break;
                        case ListType.PersonWithoutMessage:
                            _currentRequestType = MessageType.RemovePersonTotal;
                            break;
                        case ListType.Supervisor:
                            _currentRequestType = MessageType.AddSupervisor;
                            break;
                        case ListType.Fingerprint:
                            _currentRequestType = addItems ? MessageType.SendFingerprint : MessageType.RemoveFingerprint;
                            break;
                        case ListType.Face:
                            _currentRequestType = addItems ? MessageType.SendFace : MessageType.RemoveFace;
                            break;
                    }

                    List<IMessageData> messageDataList = new List<IMessageData>();

                    if (listRequestType == ListType.PersonWithoutMessage)
                    {
                        org.cesar.dmplight.watchComm.business.PrintPointEmployee[] employees = _watchComm.InquiryEmployeeList();

                        while (employees != null)
                        {
                            foreach (org.cesar.dmplight.watchComm.business.PrintPointEmployee item in employees)
                            {
                                var hasOnList = true;

                                if (messages != null && messages.Count > 0)
                                {
                                    BaseMessage baseMessage = null;

                                    if (_config.HardwareType == ProtocolTypeEnum.Repc)
                                    {
                                        baseMessage = messages.Where(x => ((RemovePersonData)x.Data).DocumentNumber == item.Cpf).FirstOrDefault();
                                    }
                                    else
                                    {
                                        baseMessage = messages.Where(x => ((RemovePersonData)x.Data).DocumentNumber == item.Pis).FirstOrDefault();
                                    }

                                    if (baseMessage == null)
                                    {
                                        hasOnList = true;
                                    }
                                }
                                else
                                {
                                    hasOnList = true;
                                }

                                if (hasOnList)
                                {
                                    RemovePersonData removePersonData = new RemovePersonData();

                                    removePersonData.DocumentNumber = _config.HardwareType == ProtocolTypeEnum.Repc ? item.Cpf : item.Pis;
                                    removePersonData.Name = item.Name;
                                    removePersonData.Password = item.Password;

                                    messageDataList.Add(removePersonData);
                                }
                            }

                            employees = _watchComm.ConfirmationReceiptEmployeeList();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < messages.Count; i++)
                        {
                            messageDataList.Add(messages[i].Data);
                        }
                    }

                    for (int i = 0; i < messageDataList.Count; i++)
                    {
                        if (_listRequestResultCancelled)
                        {
                            break;
                        }

                        _currentMessageData = messageDataList[i];

                        var retry = false;

                        var retryCount = 0;

                        var requestException = (Exception)null;

                        do
                        {
                            retry = false;

                            try
                            {
                                SendMessage();
                            }
                            catch (InvalidMessageException ex)
                            {
                                switch ((int)ex.InvalidMessageType)
                                {
                                    case 2:
                                    case 1635:
                                    case (int)InvalidMessageType.MRPPapelEmFimDeCiclo:
                                        {
                                            retry = false;

                                            break;
                                        }
                                    case 3:
                                    case (int)InvalidMessageType.ListaCheiaCantopSensor:
                                        {
                                            throw new ListCapacityReachedMaximumValueException();
                                        }
                                    case (int)InvalidMessageType.TimeoutErroReceberCabecalhoRequisicao:
                                    case (int)InvalidMessageType.ErroReceberDadosRequisicao:
                                    case (int)InvalidMessageType.FuncaoInvalida:
                                    case 991736:
                                        {
                                            retry = true;
                                            retryCount = 2;
                                            requestException = ex;
                                            break;
                                        }
                                    default:
                                        {
                                            throw;
                                        }
                                }
                            }

                            retryCount++;
                        }
                        while (retry && retryCount < 3 && _listRequestResultCancelled == false);

                        if (retry && requestException == null)
                        {
                            requestException = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, HardwareContexts[0].HardwareId, _currentRequestType));
                        }

                        var customEventArgs = new CommunicationListProgressChangedEventArgs(requestException, _listRequestResultCancelled, null, CommunicationId, HardwareContexts[0].HardwareId, _currentListRequestType, i, messageDataList.Count, _currentMessageData, addItems);

                        RaiseListProgressChanged(customEventArgs);
                    }
                }
                catch (DeviceConnectionException ex)
                {
                    ResetConnectionStatus();

                    lastUserSafehandleException = ex;
                }
                catch (ListCapacityReachedMaximumValueException ex)
                {
                    exception = ex;
                }
                catch (Exception ex)
                {
                    exception = ex;

                    CommunicationLogger.Log("DefaultFileLogger", LogType.ERROR, ex.Message, null, ex);
                }
                finally
                {
                    _currentListRequestType = ListType.Unknown;
                    _currentRequestType = MessageType.Unknown;

                    if (lastUserSafehandleException == null)
                    {
                        SetConnectionStatus();
                    }
                    else
                    {
                        exception = lastUserSafehandleException;
                    }

                    var returnListCompletedEventArgs = new CommunicationListCompletedEventArgs(
                        exception,
                        _listRequestResultCancelled,
                        null,
                        CommunicationId,
                        HardwareContexts[0].HardwareId,
                        listRequestType,
                        addItems);

                    RaiseListCompleted(returnListCompletedEventArgs);
                }
            }).BeginInvoke(null, null);
        }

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

        #endregion

        #region Convert

        private org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor ConvertBiometricModuleTypeToEfingerPrintSensor(BiometricModuleTypeEnum biometricModuleType)
        {
            var result = org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor.NoSensor;

            switch (biometricModuleType)
            {
                case BiometricModuleTypeEnum.NoBiometricModule:
                    result = org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor.NoSensor;
                    break;
                case BiometricModuleTypeEnum.SagemModule:
                    result = org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor.Sensor1;
                    break;
                case BiometricModuleTypeEnum.SuprimaModule:
                    result = org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor.Sensor2;
                    break;
                case BiometricModuleTypeEnum.VisicaModule:
                    result = org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor.Sensor5;
                    break;
            }

            return result;
        }

        #endregion

        #region SendMessages

        private void SendMessage()
        {
            switch (_currentRequestType)
            {
                case MessageType.AddCredential:
                    AddCredentialData addCredentialData = (AddCredentialData)_currentMessageData;

                    if (_config.HardwareType == ProtocolTypeEnum.Repc)
                    {
                        _watchComm.AddCredencialWithCpf(addCredentialData.Code, addCredentialData.DocumentNumber, addCredentialData.VersionInBytes);
                    }
                    else
                    {
                        _watchComm.AddCredential(addCredentialData.Code, addCredentialData.DocumentNumber, addCredentialData.VersionInBytes);
                    }

                    _watchComm.IncludeCredentialList(true);
                    break;

                case MessageType.AddPerson:
                    AddPersonData addPersonData = (AddPersonData)_currentMessageData;

                    if (_config.HardwareType == ProtocolTypeEnum.Repc)
                    {
                        _watchComm.AddEmployeeWithCpf(addPersonData.DocumentNumber, addPersonData.Name, addPersonData.Password);
                    }
                    else
                    {
                        _watchComm.AddEmployee(addPersonData.DocumentNumber, addPersonData.Name, addPersonData.Password);
                    }

                    _watchComm.IncludeEmployeesList(true, false);
                    break;

                case MessageType.InquireStatus:
                    _currentRequestType = MessageType.StatusResponse;

                    _currentMessageData = new StatusResponseData(); // the request (InquireStatusData) carries nothing; the answer is built here
                    StatusResponseData statusResponseData = (StatusResponseData)_currentMessageData;

                    GetStatus(statusResponseData);
                    break;

                case MessageType.ImmediateStatus:
                    ImmediateStatusData immediateStatusData = (ImmediateStatusData)_currentMessageData;

                    GetImmediateStatus(immediateStatusData);
                    break;

                case MessageType.RepositioningMRPRecordsPointer:
                    RepositioningMRPRecordsPointerData repositioningData = (RepositioningMRPRecordsPointerData)_currentMessageData;

                    if (repositioningData.Date.HasValue)
                    {
                        _watchComm.RepositioningMRPRecordsPointer(repositioningData.Date.Value);
                    }
                    else if (!string.IsNullOrWhiteSpace(repositioningData.Nsr))
                    {
                        _watchComm.RepositioningMRPRecordsPointer(repositioningData.Nsr);
                    }
                    else
                    {
                        _watchComm.RepositioningMRPRecordsPointer();
                    }
                    break;

                case MessageType.ChangeEmployer:
                    ChangeEmployerData changeEmployerData = (ChangeEmployerData)_currentMessageData;

                    EmployeerType employerType = changeEmployerData.EmployerRegistrationType == Common.EnumType.EmployerRegistrationType.CNPJ ? EmployeerType.CNPJ : EmployeerType.CEI;

                    _watchComm.ChangeEmployer(employerType, changeEmployerData.EmployerRegistrationNumber, changeEmployerData.Cei, changeEmployerData.Name, changeEmployerData.Address);
                    break;

                case MessageType.ClearCredentialProgramming:
                    _watchComm.ClearClockCredentialsList();
                    break;

                case MessageType.SetDateTimeDST:
                    SetDateTimeDSTData setDateTimeDST = (SetDateTimeDSTData)_currentMessageData;

                    if (_config.HardwareType == ProtocolTypeEnum.Repc)
                    {
                        _watchComm.SetDateTime(setDateTimeDST.CurrentDate, setDateTimeDST.GmtTimeZone, _config.CpfNumber);
                    }
                    else
                    {
                        _watchComm.SetDateTime(setDateTimeDST.CurrentDate);
                    }

                    break;

                case MessageType.ClearSupervisorProgramming:
                    _watchComm.ClearMasterList();
                    break;

                case MessageType.AddSupervisor:
                    AddSupervisorData addSupervisorData = (AddSupervisorData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.PrintPointOptimus)
                    {
                        _watchComm.AddMaster(addSupervisorData.DocumentNumber,
                                             addSupervisorData.Code,
                                             addSupervisorData.Password,
                                             addSupervisorData.HasTechnicalMenuPermission,
                                             addSupervisorData.HasChangeDateAndTimePermission,
                                             addSupervisorData.HasOperationsWithPendrivePermission,
                                             true,
                                             _config.CpfNumber);
                    }

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.AddMasterWithCpf(addSupervisorData.DocumentNumber,
                                             addSupervisorData.Code,
                                             addSupervisorData.Password,
                                             addSupervisorData.HasTechnicalMenuPermission,
                                             addSupervisorData.HasChangeDateAndTimePermission,
                                             addSupervisorData.HasOperationsWithPendrivePermission,
                                             true,
                                             _config.CpfNumber);
                    }
                    else
                    {
                        _watchComm.AddMaster(addSupervisorData.DocumentNumber,
                            addSupervisorData.Code,
                            addSupervisorData.Password,
                            addSupervisorData.HasTechnicalMenuPermission,
                            addSupervisorData.HasChangeDateAndTimePermission,
                            addSupervisorData.HasOperationsWithPendrivePermission);
                    }

                    _watchComm.SendMasterList();
                    break;

                case MessageType.SendFingerprint:
                    SendFingerprintData sendFingerprintData = (SendFingerprintData)_currentMessageData;

                    org.cesar.dmplight.watchComm.impl.printpoint.EfingerPrintSensor fingerPrintSensor = ConvertBiometricModuleTypeToEfingerPrintSensor(sendFingerprintData.BiometricModuleType);

                    if (_config.HardwareType == ProtocolTypeEnum.Repc)
                    {
                        _watchComm.IncludeFingerPrintWithCpf(
                        sendFingerprintData.DocumentNumber,
                        sendFingerprintData.Template,
                        MiniPrintFingerprintTypeHelper.GetGenericType(sendFingerprintData.DefaultFingerprintType),
                        MiniPrintFingerprintTypeHelper.GetGenericType(sendFingerprintData.AlternativeFingerprintType),
                        fingerPrintSensor,
                        _config.CpfNumber);
                    }
                    else
                    {
                        _watchComm.IncludeFingerPrint(
                        sendFingerprintData.DocumentNumber,
                        sendFingerprintData.Template,
                        MiniPrintFingerprintTypeHelper.GetGenericType(sendFingerprintData.DefaultFingerprintType),
                        MiniPrintFingerprintTypeHelper.GetGenericType(sendFingerprintData.AlternativeFingerprintType),
                        fingerPrintSensor);
                    }

                    break;

                case MessageType.SendFace:
                    SendFaceData sendFaceData = (SendFaceData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.IncludeFaceWithCpf(sendFaceData.Cpf, sendFaceData.Face, EFaceTemplateFormat.TEMPLATE, sendFaceData.CPFResponsavel);
                    }
                    else
                    {
                        _watchComm.IncludeFace(sendFaceData.PIS, sendFaceData.Face, EFaceTemplateFormat.TEMPLATE, sendFaceData.CPFResponsavel);
                    }
                    break;

                case MessageType.ClearFingerprintsProgramming:
                    _watchComm.ExcludeFingerPrintList();
                    break;

                case MessageType.RemoveFingerprint:
                    RemoveFingerprintData removeFingerprintData = (RemoveFingerprintData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.ExcludeFingerPrintWithCpf(removeFingerprintData.DocumentNumber, ConvertBiometricModuleTypeToEfingerPrintSensor(removeFingerprintData.BiometricModuleType), _config.CpfNumber);
                    }
                    else
                    {
                        _watchComm.ExcludeFingerPrint(removeFingerprintData.DocumentNumber);
                    }
                    break;

                case MessageType.RemoveFace:
                    RemoveFaceData removeFaceData = (RemoveFaceData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.ExcludeFaceWithCpf(removeFaceData.Cpf, EFaceTemplateFormat.TEMPLATE, _config.CpfNumber);
                    }
                    else
                    {
                        _watchComm.ExcludeFace(removeFaceData.PIS, EFaceTemplateFormat.TEMPLATE, _config.CpfNumber);
                    }
                    break;

                case MessageType.ClearFacesProgramming:
                    ClearFacesProgrammingData clearFacesProgrammingData = (ClearFacesProgrammingData)_currentMessageData;
                    _watchComm.ExcludeFaceList(clearFacesProgrammingData.ResponsibleCPF);
                    break;

                case MessageType.RequestListOfFingerprints:
                    if (_isFirstFingerprintRequest)
                    {
                        _fingerprint = _watchComm.InquiryFingerPrint(InquiryFingerPrintType.FingerWithOneMatch);
                    }
                    break;

                case MessageType.RequestListOfFaces:
                    RequestListOfFaceData requestListOfFaceData = (RequestListOfFaceData)_currentMessageData;

                    if (_isFirstFaceRequest)
                    {
                        if (_config.HardwareType == ProtocolTypeEnum.Repc)
                        {
                            if (requestListOfFaceData.InquiryFaceType == InquiryFaceTypeEnum.FaceWithOneMatch)
                            {
                                _repCFace = _watchComm.InquiryFaceWithCpf(InquiryFaceType.FaceWithOneMatch);
                            }
                            else if (requestListOfFaceData.InquiryFaceType == InquiryFaceTypeEnum.FaceWithManyMatches)
                            {
                                _repCFace = _watchComm.InquiryFaceWithCpf(InquiryFaceType.FaceWithManyMatches);
                            }
                        }
                        else
                        {
                            if (requestListOfFaceData.InquiryFaceType == InquiryFaceTypeEnum.FaceWithOneMatch)
                            {
                                _face = _watchComm.InquiryFace(InquiryFaceType.FaceWithOneMatch);
                            }
                            else if (requestListOfFaceData.InquiryFaceType == InquiryFaceTypeEnum.FaceWithManyMatches)
                            {
                                _face = _watchComm.InquiryFace(InquiryFaceType.FaceWithManyMatches);
                            }
                        }
                    }
                    break;

                case MessageType.ConfirmAnswerToTheBiometrics:
                    _fingerprint = _watchComm.ConfirmationReceiptFingerPrint();

                    if (_fingerprint != null && _isFirstFingerprintRequest)
                    {
                        _isFirstFingerprintRequest = false;
                    }
                    else if (_fingerprint == null && !_isFirstFingerprintRequest)
                    {
                        _isFirstFingerprintRequest = true;
                    }
                    break;

                case MessageType.ConfirmAnswerToTheFaces:
                    if (_config.HardwareType == ProtocolTypeEnum.Repc)
                    {
                        _repCFace = _watchComm.ConfirmationReceiptFaceWithCpf();

                        if (_repCFace != null && _isFirstFaceRequest)
                        {
                            _isFirstFaceRequest = false;
                        }
                        else if (_repCFace == null && !_isFirstFaceRequest)
                        {
                            _isFirstFaceRequest = true;
                        }
                    }
                    else
                    {
                        _face = _watchComm.ConfirmationReceiptFace();

                        if (_face != null && _isFirstFaceRequest)
                        {
                            _isFirstFaceRequest = false;
                        }
                        else if (_face == null && !_isFirstFaceRequest)
                        {
                            _isFirstFaceRequest = true;
                        }
                    }
                    break;

                case MessageType.SetGeneralConfig:
                    SetGeneralConfigData data = (SetGeneralConfigData)_currentMessageData;

                    if (data.IsParcialConfiguration)
                    {
                        SendPartialConfiguration(data);
                    }
                    else
                    {
                        SendConfiguration(data);
                    }
                    break;

                case MessageType.RemoveCredential:
                    RemoveCredentialData removeCredentialData = (RemoveCredentialData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.AddCredencialWithCpf(removeCredentialData.Code, removeCredentialData.DocumentNumber, 0);
                    }
                    else
                    {
                        _watchComm.AddCredential(removeCredentialData.Code, string.Empty, 0);
                    }

                    _watchComm.ExcludeCredentialList();
                    break;

                case MessageType.RemovePerson:
                    RemovePersonData removePersonData = (RemovePersonData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.AddEmployeeWithCpf(removePersonData.DocumentNumber, removePersonData.Name, removePersonData.Password);
                    }
                    else
                    {
                        _watchComm.AddEmployee(removePersonData.DocumentNumber, removePersonData.Name, removePersonData.Password);
                    }

                    _watchComm.ExcludeEmployeesList();
                    break;

                case MessageType.RemovePersonTotal:
                    RemovePersonData removePersonTotalData = (RemovePersonData)_currentMessageData;

                    if (_watchComm.Protocol.Type == WatchProtocolType.RepC)
                    {
                        _watchComm.AddEmployeeWithCpf(removePersonTotalData.DocumentNumber, removePersonTotalData.Name, removePersonTotalData.Password);
                    }
                    else
                    {
                        _watchComm.AddEmployee(removePersonTotalData.DocumentNumber, removePersonTotalData.Name, removePersonTotalData.Password);
                    }

                    _watchComm.ExcludeEmployeesList();
                    break;
            }
        }

        #endregion

        #region GetStatus

        private void GetStatus(StatusResponseData statusData)
        {
            var response = _watchComm.GetPrintPointStatus();

            statusData.CurrentDateTime = response.DataAndTime;
            statusData.DstDateBegin = response.DSTStart;
            statusData.DstDateEnd = response.DSTEnd;

            if (response.Enabled_2Of5Intercalary)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Format_2Of5Intercalary, response.Enabled_2Of5Intercalary);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Format_2Of5Intercalary, response.Format_2Of5Intercalary);
            }

            if (response.Enabled_2of5Brivevan)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Format_2Of5Brivevan, response.Enabled_2of5Brivevan);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Format_2Of5Brivevan, response.Format_2of5Brivevan);
            }

            if (response.Enabled_3Of9)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Format_3Of9, response.Enabled_3Of9);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Format_3Of9, response.Format_3Of9);
            }

            if (response.Enabled_MagneticBRIVEVAN)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Magnetic, response.Enabled_MagneticBRIVEVAN);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Magnetic, response.Format_MagneticBRIVEVAN);
            }

            if (response.Enabled_ABA)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Format_ABA, response.Enabled_ABA);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Format_ABA, response.Format_ABA);
            }

            if (response.Enabled_Wiegand26Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand26, response.Enabled_Wiegand26Bits);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand26, response.Format_Wiegand26Bits);
            }

            if (response.Enabled_Wiegand34Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand34, response.Enabled_Wiegand34Bits);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand34, response.Format_Wiegand34Bits);
            }

            if (response.Enabled_Wiegand35Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand35, response.Enabled_Wiegand35Bits);
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand35, response.Format_Wiegand35Bits);
            }

            if (response.Enabled_SpecialWiegand32Bits)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.SpecialWiegand32Format, response.Enabled_SpecialWiegand32Bits);
            }

            statusData.HasWiegandParityReading = response.EnabledWiegandParityRead;

            if (response.Wiegand37BitsUseType == EPrintPointWiegand37BitsUseType.Site)
            {
                statusData.Wiegand37PatternType = PatternWiegand37TypeEnum.PCSA_PCS;
            }
            else if (response.Wiegand37BitsUseType == EPrintPointWiegand37BitsUseType.Site_Record)
            {
                statusData.Wiegand37PatternType = PatternWiegand37TypeEnum.HID_Generic;
            }

            if (response.SmartCardUseType == EPrintPointSmartCardUseType.MaximumNumberDigits)
            {
                statusData.FormatReadingRegistrationNumber = FormatReadingRegistrationNumberType.MaximumNumberDigits;
            }
            else if (response.SmartCardUseType == EPrintPointSmartCardUseType.SmartCardGroup)
            {
                statusData.FormatReadingRegistrationNumber = FormatReadingRegistrationNumberType.SmartCardGroup;

                statusData.SmartCardSector = response.SmartCardSector;
                statusData.SmartCardBlockNumber = response.SmartCardBlock;
                statusData.SmartCardOffset = response.SmartCardOffSet;
                statusData.SmartCardMaxDigitCount = response.SmartCardDigitsNumber;
            }

            if (!string.IsNullOrWhiteSpace(response.Format_SmartCard))
            {
                statusData.CardFormatDictionary.Add(FormatReadingTypeEnum.Format_SmartCard, response.Format_SmartCard);
            }

            if (response.Card_Enabled)
            {
                statusData.FormatReadingTypeDictionary.Add(FormatReadingTypeEnum.Format_SmartCard, response.Card_Enabled);
            }

            statusData.HasSpecialFormatABA = response.SpecialFormatABA1;
            statusData.HasSpecialFormatMagnetic = response.SpecialFormatMagneticBrivevan1;

            switch (response.PersonalizationType)
            {
                case EPrintPointPersonalizationType.Client:
                    statusData.CardCustomization = JaltaRen.SharedTypes.Enums.CardCustomizationType.ClientCode;
                    break;
                case EPrintPointPersonalizationType.Personalization2of5:
                    statusData.CardCustomization = JaltaRen.SharedTypes.Enums.CardCustomizationType.ClientCode;
                    break;
            }

            if (response.PersonalizationType != EPrintPointPersonalizationType.Null)
            {
                statusData.Customization2Of5MaxDigitCount = response.PersonalizationDigitsNumber;
                statusData.Customization2Of5Code = response.PersonalizationCode;
            }

            switch (response.EncryptionType)
            {
                case EPrintPointEncryptionType.VigenereCipher_1x:
                    statusData.EncryptionType = EncryptionTypeEnum.VigenereCipher_1x;
                    break;
                case EPrintPointEncryptionType.WithoutEncryption:
                    statusData.EncryptionType = EncryptionTypeEnum.None;
                    break;
                case EPrintPointEncryptionType.VigenereCipher_1x100Times:
                    statusData.EncryptionType = EncryptionTypeEnum.VigenereCipher_1x100Times;
                    break;
            }

            statusData.Vector1 = response.Vector1;
            statusData.Vector2 = response.Vector2;
            statusData.Verifier1 = response.Checker1;
            statusData.Verifier2 = response.Checker2;

            switch (response.Card_AccessType)
            {
                case EPrintPointAccessType.AccessLiberated:
                    statusData.AccessType = AccessTypeEnum.AccessLiberated;
                    break;
                case EPrintPointAccessType.AccessRestrict:
                    statusData.AccessType = AccessTypeEnum.AccessRestrict;
                    break;
            }

            switch (response.Card_AuthenticationType)
            {
                case EPrintPointAuthenticationType.BiometricAndCard:
                    statusData.BiometricAuthenticationType = AuthenticationTypeEnum.BiometricAndCard;
                    break;
                case EPrintPointAuthenticationType.BiometricOrCard:
                    statusData.BiometricAuthenticationType = AuthenticationTypeEnum.BiometricOrCard;
                    break;
                case EPrintPointAuthenticationType.OnlyBiometric:
                    statusData.BiometricAuthenticationType = AuthenticationTypeEnum.OnlyBiometric;
                    break;
                case EPrintPointAuthenticationType.OnlyCard:
                    statusData.BiometricAuthenticationType = AuthenticationTypeEnum.OnlyCard;
                    break;
                case EPrintPointAuthenticationType.OnlyBiometricAndCard:
                    statusData.BiometricAuthenticationType = AuthenticationTypeEnum.OnlyBiometricAndCard;
                    break;
            }

            statusData.IsBiometricIdentificationEnabled = response.Identification_Enabled;

            switch (response.Identification_AuthenticationTypeIdentification)
            {
                case EPrintPointAuthenticationTypeIdentification.AccessLiberated:
                    statusData.IdentificationType = IdentificationTypeEnum.AccessLiberated;
                    break;
                case EPrintPointAuthenticationTypeIdentification.AccessRestrict:
                    statusData.IdentificationType = IdentificationTypeEnum.AccessRestrict;
                    break;
            }

            switch (response.Authentication)
            {
                case EPrintPointBiometricAuthenticationType.ConfirmationForRegisteredBiometrics:
                    statusData.BehaviorAuthenticationType = BehaviorTypeEnum.ConfirmationForRegisteredBiometrics;
                    break;
                case EPrintPointBiometricAuthenticationType.ConfirmationForConfigurationFAR:
                    statusData.BehaviorAuthenticationType = BehaviorTypeEnum.ConfirmationForConfigurationFAR;
                    break;
            }

            statusData.PersonCapacity = response.EmployeesCapacity;
            statusData.PersonOccupation = response.EmployeesOccupation;
            statusData.CredentialCapacity = response.CredentialsCapacity;
            statusData.CredentialOccupation = response.CredentialsOccupation;
            statusData.BiometricModuleCapacity = response.BiometricModuleCapacity;
            statusData.FingerPrintCapacity = response.FingerPrintCapacity;
            statusData.FingerPrintOccupation = response.FingerPrintOccupation;
            statusData.SupervisorCapacity = response.MasterCapacity;
            statusData.SupervisorOccupation = response.MasterOccupation;

            switch (response.PrinterAdvanceSize)
            {
                case EPrintPointAdvanceSizeType.TwoLines:
                    statusData.PrinterProgressType = PrinterProgressTypeEnum.TwoLines;
                    break;
                case EPrintPointAdvanceSizeType.OneLine:
                    statusData.PrinterProgressType = PrinterProgressTypeEnum.OneLine;
                    break;
                case EPrintPointAdvanceSizeType.TotalCutting:
                    statusData.PrinterProgressType = PrinterProgressTypeEnum.TotalCutting;
                    break;
            }

            switch (response.EnergyPrinter)
            {
                case EPrintPointEnergyPrinter.NormalEnergy:
                    statusData.EnergyPrinter = EnergyPrinterTypeEnum.NormalEnergy;
                    break;
                case EPrintPointEnergyPrinter.MinimumEnergy:
                    statusData.EnergyPrinter = EnergyPrinterTypeEnum.MinimumEnergy;
                    break;
                case EPrintPointEnergyPrinter.IntemediumEnergy:
                    statusData.EnergyPrinter = EnergyPrinterTypeEnum.IntemediumEnergy;
                    break;
            }

            switch (response.PrinterCutType)
            {
                case EPrintPointCutType.NoCut:
                    statusData.PrinterCutType = PrinterCutTypeEnum.NoCut;
                    break;
                case EPrintPointCutType.Cut:
                    statusData.PrinterCutType = PrinterCutTypeEnum.Cut;
                    break;
            }

            switch (response.BobbinState)
            {
                case BobbinStateType.Low:
                    statusData.BobbinState = BobbinStateEnumType.BobbinLow;
                    break;
                case BobbinStateType.NoBobbin:
                    statusData.BobbinState = BobbinStateEnumType.NoBobbin;
                    break;
                case BobbinStateType.Empty:
                    statusData.BobbinState = BobbinStateEnumType.BobbinEmpty;
                    break;
                case BobbinStateType.Normal:
                    statusData.BobbinState = BobbinStateEnumType.Normal;
                    break;
            }

            statusData.LenghtBobbin = response.LenghtBobbin;

            switch (response.AlimentationType)
            {
                case AlimentationType.ExternalPowerSupply:
                    statusData.PowerSupplyType = PowerSupplyEnumType.ExternalPowerSupply;
                    break;
                case AlimentationType.TensionFall:
                    statusData.PowerSupplyType = PowerSupplyEnumType.TensionFall;
                    break;
            }

            switch (response.MRPState)
            {
                case MRPStateType.NEAR_ENDING:
                    statusData.MRPState = MRPStateEnumType.NearEnd;
                    break;
                case MRPStateType.UNKNOWN:
                    statusData.MRPState = MRPStateEnumType.Normal;
                    break;
                case MRPStateType.OUT_OF_PAPER:
                    statusData.MRPState = MRPStateEnumType.OutOfPaper;
                    break;
                case MRPStateType.PAPER_ENDING:
                    statusData.MRPState = MRPStateEnumType.PaperEnding;
                    break;
                default:
                    statusData.MRPState = MRPStateEnumType.Disabled;
                    break;
            }

            switch (response.REPState)
            {
                case REPStateType.ACTIVE:
                    statusData.OperationMode = EquipmentModeTypeEnum.AfdRepC;
                    break;
                case REPStateType.INACTIVE:
                    statusData.OperationMode = EquipmentModeTypeEnum.AfdPortaria;
                    break;
            }

            statusData.ShowCredentialDigitsInDisplay = response.ShowCredentialDigitsInDisplay;
            statusData.HasAccessByKeyboard = response.KeyBoard_Enabled;
            statusData.MRPOccupationInClustersPercentage = response.MRPOccupationInClustersPercentage;
            statusData.FinallyNSR = response.FinallyNSR;
            statusData.TotalRecordsPoint = response.TotalRecordsPoint;
            statusData.RecordsPointToCollect = response.RecordsPointToCollect;
            statusData.SerialNumber = response.SerialNumber;
            statusData.IsRIMGeneration = response.RIMGeneration == RIMGenerationType.RIM;
            statusData.IsAFDGeneration = response.AFDGeneration == AFDGenerationType.AFD;
            statusData.SerialNumberPlate = response.SerialNumberPlate;
            statusData.MRPSerialNumber = response.MRPSerialNumber;
            statusData.MRPSealNumber = response.MRPSealNumber;
            statusData.FirmwareVersion = response.FirmwareVersion;
            statusData.MRPFirmwareVersion = response.MRPFirmwareVersion;
            statusData.MACAddress = response.MACAddress;
            statusData.SecurityLevelSuprema = response.SecurityLevelSuprema;
            statusData.SecurityLevelSagem = response.SecurityLevelSagem;
            statusData.LevelBattery = response.LevelBattery;
            statusData.TimeUtilyBattery = response.TimeUtilyBattery;

            statusData.ExistsRecord = response.HasMarkingPoints;
            statusData.ExistsFingerprint = response.HasNewFingerprints;
            statusData.ExistsFace = response.HasNewFingerprints;

            statusData.CurrentSystemEventSequentialNumber = response.CurrentSystemEventSequentialNumber;
            statusData.LastSystemEventSequentialNumberCollected = response.LastSystemEventSequentialNumberCollected;

            statusData.PaperCompartmentHumidity = response.PaperCompartmentHumidity;
            statusData.PaperCompartmentTemperature = response.PaperCompartmentTemperature;
            statusData.BoardTemperature = response.BoardTemperature;
            statusData.XAxisAcceleration = response.XAxisAcceleration;
            statusData.YAxisAcceleration = response.YAxisAcceleration;
            statusData.ZAxisAcceleration = response.ZAxisAcceleration;

            switch (response.PaperCompartmentHumidityTemperatureSensor)
            {
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.Installed:
                    statusData.PaperCompartmentHumidityTemperatureSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.Installed;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.NotInstalled:
                    statusData.PaperCompartmentHumidityTemperatureSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.NotInstalled;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.Unknown:
                    statusData.PaperCompartmentHumidityTemperatureSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.Unknown;
                    break;
            }

            switch (response.BoardTemperatureSensor)
            {
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.Installed:
                    statusData.BoardTemperatureSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.Installed;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.NotInstalled:
                    statusData.BoardTemperatureSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.NotInstalled;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.Unknown:
                    statusData.BoardTemperatureSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.Unknown;
                    break;
            }

            switch (response.AccelerationSensor)
            {
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.Installed:
                    statusData.AccelerationSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.Installed;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.NotInstalled:
                    statusData.AccelerationSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.NotInstalled;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EEnabledSensorType.Unknown:
                    statusData.AccelerationSensor = JaltaRen.SharedTypes.Enums.EEnabledSensorType.Unknown;
                    break;
            }

            statusData.BiometricRecognition180 = response.BiometricRecognition180;
            statusData.SecurityLevelVirdi = response.SecurityLevelVirdi;
            statusData.SecurityLevelVisica = response.SecurityLevelVisica;
            statusData.LevelBattery = response.LevelBattery;
            statusData.TimeUtilyBattery = response.TimeUtilyBattery;

            switch (response.FirmwareType)
            {
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.PrintPointV2:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.PrintPointV2;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.PrintPointV3:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.PrintPointV3;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.PrintPointOptimus:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.PrintPointOptimus;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.AlphaAIT:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.AlphaAIT;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.Targus:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.Targus;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.TargusMEMMapped:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.TargusMEMMapped;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.H2D:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.H2D;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.MiniPrint:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.MiniPrint;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFirmwareType.REPC:
                    statusData.FirmwareType = JaltaRen.SharedTypes.Enums.EFirmwareType.REPC;
                    break;
            }

            statusData.LastAFDEnd1 = response.LastAFDEnd1;
            statusData.LastAFDEnd2 = response.LastAFDEnd2;
            statusData.LastAFDEnd3 = response.LastAFDEnd3;
            statusData.LastAFDStart1 = response.LastAFDStart1;
            statusData.LastAFDStart2 = response.LastAFDStart2;
            statusData.LastAFDStart3 = response.LastAFDStart3;
            statusData.LastRIMEnd1 = response.LastRIMEnd1;
            statusData.LastRIMEnd2 = response.LastRIMEnd2;
            statusData.LastRIMEnd3 = response.LastRIMEnd3;
            statusData.LastRIMStart1 = response.LastRIMStart1;
            statusData.LastRIMStart2 = response.LastRIMStart2;
            statusData.LastRIMStart3 = response.LastRIMStart3;
            statusData.PowerSupplyVoltage = response.PowerSupplyVoltage;

            switch (response.PowerSupplyType)
            {
                case EPowerSupplyType.External:
                    statusData.PowerSupplyType = PowerSupplyEnumType.ExternalPowerSupply;
                    break;
                case EPowerSupplyType.NoBreak:
                    statusData.PowerSupplyType = PowerSupplyEnumType.TensionFall;
                    break;
            }

            statusData.NoBreakBatteryVoltage = response.NoBreakBatteryVoltage;
            statusData.NoBreakBatteryPercentage = response.NoBreakBatteryPercentage;
            statusData.RtcBatteryMinutesUsage = response.RtcBatteryMinutesUsage;
            statusData.InMaintenance = response.InMaintenance;
            statusData.ViolationPowerOutageSensorCaseMicrocontroller = response.ViolationPowerOutageSensorCaseMicrocontroller;
            statusData.ViolationResetSWIMPin = response.ViolationResetSWIMPin;
            statusData.ViolationForcedMainMicrocontroller = response.ViolationForcedMainMicrocontroller;
            statusData.Sensor1Violated = response.Sensor1Violated;
            statusData.Sensor2Violated = response.Sensor2Violated;
            statusData.ViolationFirstExecutionSensorCaseMicrocontroller = response.ViolationFirstExecutionSensorCaseMicrocontroller;
            statusData.ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller = response.ViolationLostCommunicationMainMicrocontrollerSensorCaseMicrocontroller;
            statusData.ViolationSensor1 = response.ViolationSensor1;
            statusData.ViolationSensor2 = response.ViolationSensor2;

            switch (response.BiometricSensor)
            {
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.Suprema:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.Suprema;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.Virdi:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.Virdi;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.NotDetected:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.NotDetected;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.Sagem:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.Sagem;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.InstallThenRestartDevice:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.InstallThenRestartDevice;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.InvalidCode:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.InvalidCode;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EBiometricSensorType.Visica:
                    statusData.BiometricSensor = JaltaRen.SharedTypes.Enums.EBiometricSensorType.Visica;
                    break;
            }

            statusData.BootLoaderFirmwareVersion = response.BootLoaderFirmwareVersion;
            statusData.BiometricSensorFirmwareVersion = response.BiometricSensorFirmwareVersion;
            statusData.FacialSensorFirmwareVersion = response.FacialSensorFirmwareVersion;

            switch (response.FacialSensorType)
            {
                case org.cesar.dmplight.watchComm.impl.printpoint.EFacialSensorType.Interno:
                    statusData.FacialSensorType = JaltaRen.SharedTypes.Enums.EFacialSensorType.Interno;
                    break;
                case org.cesar.dmplight.watchComm.impl.printpoint.EFacialSensorType.LojaSmart:
                    statusData.FacialSensorType = JaltaRen.SharedTypes.Enums.EFacialSensorType.LojaSmart;
                    break;
            }

            statusData.FacialModuleType = response.FacialSensorFormatTemplateType;
            statusData.FaceCapacity = response.FaceCapacity;
            statusData.FaceModuleCapacity = response.FaceModuleCapacity;
            statusData.FaceOccupation = response.FaceOccupation;
            statusData.TimeZoneGmt = response.TimeZoneGmt;

            statusData.KeyBoard_Enabled = response.KeyBoard_Enabled;

            switch (response.KeyBoard_AccessType)
            {
                case EPrintPointAccessType.AccessLiberated:
                    statusData.KeyBoard_AccessType = TypeOfAccessRoadEnum.AccessLiberated;
                    break;
                case EPrintPointAccessType.AccessRestrict:
                    statusData.KeyBoard_AccessType = TypeOfAccessRoadEnum.AccessRestrict;
                    break;
                case EPrintPointAccessType.AccessInROb:
                    statusData.KeyBoard_AccessType = TypeOfAccessRoadEnum.AccessInROb;
                    break;
            }

            switch (response.KeyBoard_AuthenticationType)
            {
                case EPrintPointAuthenticationType.BiometricAndCard:
                    statusData.KeyBoard_AuthenticationType = AuthenticationTypeEnum.BiometricAndCard;
                    break;
                case EPrintPointAuthenticationType.BiometricOrCard:
                    statusData.KeyBoard_AuthenticationType = AuthenticationTypeEnum.BiometricOrCard;
                    break;
                case EPrintPointAuthenticationType.OnlyBiometric:
                    statusData.KeyBoard_AuthenticationType = AuthenticationTypeEnum.OnlyBiometric;
                    break;
                case EPrintPointAuthenticationType.OnlyCard:
                    statusData.KeyBoard_AuthenticationType = AuthenticationTypeEnum.OnlyCard;
                    break;
                case EPrintPointAuthenticationType.OnlyBiometricAndCard:
                    statusData.KeyBoard_AuthenticationType = AuthenticationTypeEnum.OnlyBiometricAndCard;
                    break;
            }

            statusData.Card_Enabled = response.Card_Enabled;

            switch (response.Card_AccessType)
            {
                case EPrintPointAccessType.AccessLiberated:
                    statusData.Card_AccessType = TypeOfAccessRoadEnum.AccessLiberated;
                    break;
                case EPrintPointAccessType.AccessRestrict:
                    statusData.Card_AccessType = TypeOfAccessRoadEnum.AccessRestrict;
                    break;
                case EPrintPointAccessType.AccessInROb:
                    statusData.Card_AccessType = TypeOfAccessRoadEnum.AccessInROb;
                    break;
            }

            switch (response.Card_AuthenticationType)
            {
                case EPrintPointAuthenticationType.BiometricAndCard:
                    statusData.Card_AuthenticationType = AuthenticationTypeEnum.BiometricAndCard;
                    break;
                case EPrintPointAuthenticationType.BiometricOrCard:
                    statusData.Card_AuthenticationType = AuthenticationTypeEnum.BiometricOrCard;
                    break;
                case EPrintPointAuthenticationType.OnlyBiometric:
                    statusData.Card_AuthenticationType = AuthenticationTypeEnum.OnlyBiometric;
                    break;
                case EPrintPointAuthenticationType.OnlyCard:
                    statusData.Card_AuthenticationType = AuthenticationTypeEnum.OnlyCard;
                    break;
                case EPrintPointAuthenticationType.OnlyBiometricAndCard:
                    statusData.Card_AuthenticationType = AuthenticationTypeEnum.OnlyBiometricAndCard;
                    break;
            }
        }

        #endregion

        #region SetGeneralConfig

        private void AddFormatReadingConfiguration(SetGeneralConfigData data, FormatReadingTypeEnum type, EConfigurationType watchCommFlagType, EConfigurationType watchCommFormatType)
        {
            var enabled = false;

            if (data.FormatReadingTypeDictionary != null && data.FormatReadingTypeDictionary.ContainsKey(type))
            {
                enabled = data.FormatReadingTypeDictionary[type];
            }

            _watchComm.AddConfiguration(watchCommFlagType, enabled);

            if (enabled && data.CardFormatDictionary.ContainsKey(type) && !string.IsNullOrWhiteSpace(data.CardFormatDictionary[type]))
            {
                _watchComm.AddConfiguration(watchCommFormatType, data.CardFormatDictionary[type]);
            }
        }

        private void SendConfiguration(SetGeneralConfigData data)
        {
            EPrintPointEncryptionType encryptionType;

            // Data e Hora

            if (data.DstDateBegin != null && data.DstDateEnd != null)
            {
                _watchComm.AddConfiguration(EConfigurationType.DSTPeriod, data.DstDateBegin.Value, data.DstDateEnd.Value);
            }

            // Formatos de Leitura 2 de 5 Intercalado

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Format_2Of5Intercalary, EConfigurationType.Flag2of5Intercalado, EConfigurationType.Format2of5Intercalado);

            // Formatos de Leitura 2 de 5

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Format_2Of5Brivevan, EConfigurationType.FlagBrivevan2of5, EConfigurationType.FormatBrivevan2of5);

            // Formatos de Leitura 3 de 9

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Format_3Of9, EConfigurationType.Flag3of9, EConfigurationType.Format3of9);

            // Formatos de Leitura Magnético

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Magnetic, EConfigurationType.FlagMagneticoBrivevan, EConfigurationType.FormatMagneticoBrivevan);

            _watchComm.AddConfiguration(EConfigurationType.FlagMagneticoBrivevanParaFormatoABA, data.HasSpecialMagneticFormat);

            // Formato Especial ABA

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Format_ABA, EConfigurationType.FlagABA, EConfigurationType.FormatABA);

            _watchComm.AddConfiguration(EConfigurationType.FlagABAParaFormatoMagneticoBrivevan, data.HasSpecialABAFormat);

            // Wiegand 26 Bits

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Wiegand26, EConfigurationType.FlagWiegand26Bits, EConfigurationType.FormatWiegand26Bits);

            // Wiegand 34 Bits

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Wiegand34, EConfigurationType.FlagWiegand34Bits, EConfigurationType.FormatWiegand34Bits);

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Wiegand32, EConfigurationType.FlagWiegand32, EConfigurationType.FormatWiegand32);

            // Wiegand 35 Bits

            AddFormatReadingConfiguration(data, FormatReadingTypeEnum.Wiegand35, EConfigurationType.FlagWiegand35Bits, EConfigurationType.FormatWiegand35Bits);

            // Wiegand 37 Bits

            if (data.Wiegand37PatternType == null)
            {
                _watchComm.AddConfiguration(EConfigurationType.CodigoInstalacao, EPrintPointWiegand37BitsUseType.ProximityAccessCard);
            }
            else
            {
                if (data.Wiegand37PatternType == PatternWiegand37TypeEnum.PCSA_PCS)
                {
                    _watchComm.AddConfiguration(EConfigurationType.CodigoInstalacao, EPrintPointWiegand37BitsUseType.Site);
                }
                else
                {
                    _watchComm.AddConfiguration(EConfigurationType.CodigoInstalacao, EPrintPointWiegand37BitsUseType.Site_Record);
                }

                if (data.CardFormatDictionary != null && data.CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Wiegand37Bits) && !string.IsNullOrWhiteSpace(data.CardFormatDictionary[FormatReadingTypeEnum.Wiegand37Bits]))
                {
                    _watchComm.AddConfiguration(EConfigurationType.CodigoCadastramento, data.CardFormatDictionary[FormatReadingTypeEnum.Wiegand37Bits]);
                }
            }

            _watchComm.AddConfiguration(EConfigurationType.FlagParidadeWiegand, data.HasWiegandParityReading);

            _watchComm.AddConfiguration(EConfigurationType.FlagWiegand32Bits, data.HasSpecialWiegand32Format);

            // Formato Número Cracha

            if (data.FormatReadingRegistrationNumber == null)
            {
                _watchComm.AddConfiguration(EConfigurationType.FormatoNumeroCracha, EPrintPointSmartCardUseType.NotUsed);
            }
            else
            {
                if (data.FormatReadingRegistrationNumber == FormatReadingRegistrationNumberType.MaximumNumberDigits)
                {
                    _watchComm.AddConfiguration(EConfigurationType.FormatoNumeroCracha, EPrintPointSmartCardUseType.MaximumNumberDigits);
                }
                else if (data.FormatReadingRegistrationNumber == FormatReadingRegistrationNumberType.SmartCardGroup)
                {
                    data.PopulateSmartCardParameters();

                    _watchComm.AddConfiguration(EConfigurationType.FormatoNumeroCracha, EPrintPointSmartCardUseType.SmartCardGroup);

                    _watchComm.AddConfiguration(EConfigurationType.SmartCardSector, Convert.ToInt16(data.SmartCardSector));
                    _watchComm.AddConfiguration(EConfigurationType.SmartCardBlock, Convert.ToInt16(data.SmartCardBlockNumber));
                    _watchComm.AddConfiguration(EConfigurationType.SmartCardOffSet, Convert.ToInt16(data.SmartCardOffset));
                    _watchComm.AddConfiguration(EConfigurationType.SmartCardDigitsNumber, Convert.ToInt16(data.SmartCardMaxDigitCount));
                    _watchComm.AddConfiguration(EConfigurationType.SmartCardEncryptedKey, string.IsNullOrWhiteSpace(data.SmartCardEncryptedKey) ? "0" : data.SmartCardEncryptedKey);
                }

                if (data.CardFormatDictionary != null && data.CardFormatDictionary.ContainsKey(FormatReadingTypeEnum.Format_SmartCard) && !string.IsNullOrWhiteSpace(data.CardFormatDictionary[FormatReadingTypeEnum.Format_SmartCard]))
                {
                    _watchComm.AddConfiguration(EConfigurationType.FormatSmartCard, data.CardFormatDictionary[FormatReadingTypeEnum.Format_SmartCard]);
                }
            }

            // Criptografia

            encryptionType = EPrintPointEncryptionType.WithoutEncryption;

            if (data.EncryptionEnabled && data.EncryptionType != null && data.EncryptionType != EncryptionTypeEnum.None)
            {
                if (data.EncryptionType == EncryptionTypeEnum.VigenereCipher_1x)
                {
                    encryptionType = EPrintPointEncryptionType.VigenereCipher_1x;
                }
                else if (data.EncryptionType == EncryptionTypeEnum.VigenereCipher_1x100Times)
                {
                    encryptionType = EPrintPointEncryptionType.VigenereCipher_1x100Times;
                }
                else if (data.EncryptionType == EncryptionTypeEnum.OSDPPattern)
                {
                    encryptionType = EPrintPointEncryptionType.OSDPPattern;
                }

                _watchComm.AddConfiguration(EConfigurationType.TipoCriptografia, encryptionType, long.Parse(data.Vector1), long.Parse(data.Vector2), short.Parse(data.Verifier1), short.Parse(data.Verifier2));
            }
            else
            {
                _watchComm.AddConfiguration(EConfigurationType.TipoCriptografia, encryptionType);
            }

            // Leitura pelo Teclado e Codigo configuração do Cartão

            if (_config.HardwareType == ProtocolTypeEnum.Repc)
            {
                if (data.KeyboardCodeUsed != null)
                {
                    _watchComm.AddConfiguration(EConfigurationType.FlagLeitorProximidadeHabilitado, true);

                    switch (data.KeyboardCodeUsed.Value)
                    {
                        case TypeOfAccessRoadEnum.AccessLiberated:
                            _watchComm.AddConfiguration(EConfigurationType.FlagModoAcessoLeitorProximidade, EPrintPointAccessType.AccessLiberated);
                            break;
                        case TypeOfAccessRoadEnum.AccessRestrict:
                            _watchComm.AddConfiguration(EConfigurationType.FlagModoAcessoLeitorProximidade, EPrintPointAccessType.AccessRestrict);
                            break;
                        case TypeOfAccessRoadEnum.AccessInROb:
                            _watchComm.AddConfiguration(EConfigurationType.FlagModoAcessoLeitorProximidade, EPrintPointAccessType.AccessInROb);
                            break;
                    }

                    if (data.KeyboardAuthenticationType != null)
                    {
                        _watchComm.AddConfiguration(EConfigurationType.AcessoLeitorProximidadeTipoAutenticacao, PrintPointAuthenticationTypeHelper.GetSpecificType((AuthenticationTypeEnum)data.KeyboardAuthenticationType));
                    }
                }
                else
                {
                    _watchComm.AddConfiguration(EConfigurationType.FlagLeitorProximidadeHabilitado, false);
                }

                if (data.CardCodeUsed != null)
                {
                    _watchComm.AddConfiguration(EConfigurationType.ModoLeitorCartaoProgramadoTCP, true);

                    switch (data.CardCodeUsed.Value)
                    {
                        case TypeOfAccessRoadEnum.AccessLiberated:
                            _watchComm.AddConfiguration(EConfigurationType.AccessTypeReaderProximityCardModeTCP, EPrintPointAccessType.AccessLiberated);
                            break;
                        case TypeOfAccessRoadEnum.AccessRestrict:
                            _watchComm.AddConfiguration(EConfigurationType.AccessTypeReaderProximityCardModeTCP, EPrintPointAccessType.AccessRestrict);
                            break;
                        case TypeOfAccessRoadEnum.AccessInROb:
                            _watchComm.AddConfiguration(EConfigurationType.AccessTypeReaderProximityCardModeTCP, EPrintPointAccessType.AccessInROb);
                            break;
                    }

                    if (data.CardAuthenticationType != null)
                    {
                        _watchComm.AddConfiguration(EConfigurationType.AccessTypeAuthenticationReaderProximityCardModeTCP, PrintPointAuthenticationTypeHelper.GetSpecificType((AuthenticationTypeEnum)data.CardAuthenticationType));
                    }
                }
                else
                {
                    _watchComm.AddConfiguration(EConfigurationType.ModoLeitorCartaoProgramadoTCP, false);
                }
            }
            else
            {
                _watchComm.AddConfiguration(EConfigurationType.FlagLeitorProximidadeHabilitado, data.IsAccessiblebyKeyboard);

                if (data.IsAccessiblebyKeyboard)
                {
                    if (data.IdentificationType != null)
                    {
                        if (data.IdentificationType == IdentificationTypeEnum.AccessLiberated)
                        {
                            _watchComm.AddConfiguration(EConfigurationType.FlagModoAcessoLeitorProximidade, EPrintPointAccessType.AccessLiberated);
                        }
                        else
                        {
                            _watchComm.AddConfiguration(EConfigurationType.FlagModoAcessoLeitorProximidade, EPrintPointAccessType.AccessRestrict);
                        }
                    }

                    if (data.AuthenticationType != null)
                    {
                        _watchComm.AddConfiguration(EConfigurationType.AcessoLeitorProximidadeTipoAutenticacao, PrintPointAuthenticationTypeHelper.GetSpecificType((AuthenticationTypeEnum)data.AuthenticationType));
                    }
                }
            }

            // Quantidade maxima digitos para acesso teclado

            _watchComm.AddConfiguration(EConfigurationType.CapacidadeNumeroCredencialCodigoAcesso, Convert.ToInt16(data.MaxDigitCount));

            // 1 para N

            _watchComm.AddConfiguration(EConfigurationType.Habilitado1paraN, data.HasBiometricOneToMany);

            if (data.HasBiometricOneToMany)
            {
                if (data.AuthenticationType != null)
                {
                    if (data.AuthenticationType == AuthenticationTypeEnum.BiometricOrCard)
                    {
                        _watchComm.AddConfiguration(EConfigurationType.FlagIdentificacaoTipoAutenticacao, EPrintPointAuthenticationTypeIdentification.AccessLiberated);
                    }
                    else
                    {
                        _watchComm.AddConfiguration(EConfigurationType.FlagIdentificacaoTipoAutenticacao, EPrintPointAuthenticationTypeIdentification.AccessRestrict);
                    }
                }
            }

            // Configuração Biometria

            if (data.BehaviorType != null)
            {
                if (data.BehaviorType == BehaviorTypeEnum.ConfirmationForRegisteredBiometrics)
                {
                    _watchComm.AddConfiguration(EConfigurationType.FlagTipoAutenticacaoBiometria, EPrintPointBiometricAuthenticationType.ConfirmationForRegisteredBiometrics);
                }
                else if (data.BehaviorType == BehaviorTypeEnum.ConfirmationForConfigurationFAR)
                {
                    _watchComm.AddConfiguration(EConfigurationType.FlagTipoAutenticacaoBiometria, EPrintPointBiometricAuthenticationType.ConfirmationForConfigurationFAR);
                }
            }

            _watchComm.AddConfiguration(EConfigurationType.NivelSegurancaSagem, data.SecurityLevelSagem);

            _watchComm.AddConfiguration(EConfigurationType.NivelSegurancaSuprema, data.SecurityLevelSuprema);

            if (data.SecurityLevelSecukey > 0)
            {
                _watchComm.AddConfiguration(EConfigurationType.NivelSegurancaVirdi, data.SecurityLevelSecukey);
            }

            _watchComm.AddConfiguration(EConfigurationType.NivelSegurancaVisica, data.SecurityLevelVisica);

            // Printer

            if (data.PrinterProgressType != null)
            {
                _watchComm.AddConfiguration(EConfigurationType.PrintPointPrinterProgressType, PrintPointPrinterProgressTypeHelper.GetSpecificType((PrinterProgressTypeEnum)data.PrinterProgressType));
            }

            if (data.PrinterCutType != null)
            {
                _watchComm.AddConfiguration(EConfigurationType.PrintPointPrinterCutType, PrintPointPrinterCutTypeHelper.GetSpecificType((PrinterCutTypeEnum)data.PrinterCutType));
            }

            if (data.EnergyPrinterType != null)
            {
                _watchComm.AddConfiguration(EConfigurationType.PrintPointEnergyPrinterType, PrintPointEnergyPrinterTypeHelper.GetSpecificType((EnergyPrinterTypeEnum)data.EnergyPrinterType));
            }

            _watchComm.AddConfiguration(EConfigurationType.LenghtBobbin, data.LenghtBobbin);

            // Customização do cartão Código Cliente ou Personalização 2 de 5

            if (data.CardCustomization == null)
            {
                _watchComm.AddConfiguration(EConfigurationType.PersonalizationType, EPrintPointPersonalizationType.Null);
            }
            else
            {
                var personalizationType = EPrintPointPersonalizationType.Client;

                if (data.CardCustomization == CardCustomizationType.Personalization2of5)
                {
                    personalizationType = EPrintPointPersonalizationType.Personalization2of5;
                }

                _watchComm.AddConfiguration(EConfigurationType.PersonalizationType, personalizationType, data.Customization2Of5MaxDigitCount, data.ClientCode);
            }

            if (_watchComm.Protocol.Type == WatchProtocolType.PrintPointOptimus)
            {
                _watchComm.AddConfiguration(EConfigurationType.FlagBiometria180Graus, data.EnabledBiometry180Graus);
            }

            _watchComm.SendSettings();
        }

        private void SendPartialConfiguration(SetGeneralConfigData setGeneralConfigData)
        {
            if (setGeneralConfigData.DstDateBegin != null && setGeneralConfigData.DstDateEnd != null)
            {
                _watchComm.AddParcialConfiguration(ParcialConfigurationType.DSTPeriod, setGeneralConfigData.DstDateBegin.Value,
                                                   setGeneralConfigData.DstDateEnd.Value);
            }
            if (setGeneralConfigData.PrinterProgressType != null)
            {
                _watchComm.AddParcialConfiguration(ParcialConfigurationType.PrintPointPrinterProgressType,
                                                   PrintPointPrinterProgressTypeHelper.GetSpecificType((PrinterProgressTypeEnum)setGeneralConfigData.PrinterProgressType));
            }
            if (setGeneralConfigData.PrinterCutType != null)
            {
                _watchComm.AddParcialConfiguration(ParcialConfigurationType.PrintPointPrinterCutType,
                                                   PrintPointPrinterCutTypeHelper.GetSpecificType((PrinterCutTypeEnum)setGeneralConfigData.PrinterCutType));
            }
            if (setGeneralConfigData.EnergyPrinterType != null)
            {
                _watchComm.AddParcialConfiguration(ParcialConfigurationType.PrintPointEnergyPrinterType,
                                                   PrintPointEnergyPrinterTypeHelper.GetSpecificType((EnergyPrinterTypeEnum)setGeneralConfigData.EnergyPrinterType));
            }

            _watchComm.AddParcialConfiguration(ParcialConfigurationType.LenghtBobbin, setGeneralConfigData.LenghtBobbin);
            _watchComm.SendParcialSettings();
        }

        #endregion

        #region SetDateTimeDST

        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId);
            }
        }

        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddCredentialData message = null;

                foreach (CredentialVO item in credentialList)
                {
                    message = new AddCredentialData();
                    message.Code = item.Code;
                    message.DocumentNumber = item.DocumentNumber;
                    message.VersionInBytes = (byte)(short.Parse(string.IsNullOrWhiteSpace(item.Version) ? "0" : item.Version));

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Credential, messageList, true);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Credential, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        public override void AddPerson(int hardwareId, AddPersonData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AddPerson, ex, false, null, hardwareId);
            }
        }

        public override void AddPersonList(int hardwareId, List<PersonVO> personList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddPersonData message = null;

                foreach (PersonVO item in personList)
                {
                    message = new AddPersonData();
                    message.DocumentNumber = item.DocumentNumber;
                    message.Name = item.Name;
                    message.Password = item.Password;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.PersonWithMessage, messageList, true);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.PersonWithMessage, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        public override void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                SendFingerprintData message = null;

                foreach (FingerprintVO item in fingerprintList)
                {
                    message = new SendFingerprintData();
                    message.DocumentNumber = item.DocumentNumber;
                    message.Template = item.Template;
                    message.DefaultFingerprintType = item.DefaultFingerprintType;
                    message.AlternativeFingerprintType = item.AlternativeFingerprintType;
                    message.BiometricModuleType = item.BiometricModuleType;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Fingerprint, messageList, true);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Fingerprint, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        public override void AddFaceList(int hardwareId, List<FaceVO> faceList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                SendFaceData message = null;

                foreach (FaceVO item in faceList)
                {
                    message = new SendFaceData();
                    message.PIS = item.PIS;
                    message.Cpf = item.Cpf;
                    message.Face = item.Face;
                    message.CPFResponsavel = item.ResponsavelCPF;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Face, messageList, true);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Face, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        public override void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddSupervisorData message = null;

                foreach (SupervisorVO item in supervisorList)
                {
                    message = new AddSupervisorData();
                    message.Code = item.Code;
                    message.Password = item.Password;
                    message.DocumentNumber = item.DocumentNumber;
                    message.CpfNumber = item.CpfNumber;
                    message.HasTechnicalMenuPermission = item.HasTechnicalMenuPermission;
                    message.HasChangeDateAndTimePermission = item.HasChangeDateAndTimePermission;
                    message.HasOperationsWithPendrivePermission = item.HasOperationsWithPendrivePermission;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Supervisor, messageList, true);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Supervisor, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        #endregion

        #region ChangeEmployer

        public override void ChangeEmployer(int hardwareId, ChangeEmployerData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ChangeEmployer, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ClearCredentialProgramming

        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearCredentialProgramming, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ClearSupervisorProgramming

        public override void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearSupervisorProgramming, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ClearFingerprintsProgramming

        public override void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearFingerprintsProgramming, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ClearFacesProgramming

        public override void ClearFacesProgramming(int hardwareId, ClearFacesProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearFacesProgramming, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ConfirmAnswerToTheBiometrics

        public override void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ConfirmAnswerToTheBiometrics, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ConfirmAnswerToTheFaces

        public override void ConfirmAnswerToTheFaces(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.ConfirmAnswerToTheFaces);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ConfirmAnswerToTheFaces, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region ConfirmCollectRecord

        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            //DO NOTHING
        }

        #endregion

        #region GetImmediateStatus

        public override void GetImmediateStatus(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.ImmediateStatus);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ImmediateStatus, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region InquireStatus

        public override void InquireStatus(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.InquireStatus);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.StatusResponse, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region RemoveCredentialList

        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemoveCredentialData message = null;

                foreach (CredentialVO item in credentialList)
                {
                    message = new RemoveCredentialData();
                    message.Code = item.Code;
                    message.DocumentNumber = item.DocumentNumber;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Credential, messageList, false);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Credential, false);

                RaiseListCompleted(customEventArgs);
            }
        }

        #endregion

        #region RemovePersonList

        public override void RemovePersonList(int hardwareId, List<PersonVO> personList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemovePersonData message = null;

                foreach (PersonVO item in personList)
                {
                    message = new RemovePersonData();
                    message.DocumentNumber = item.DocumentNumber;
                    message.Name = item.Name;
                    message.Password = item.Password;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.PersonWithMessage, messageList, false);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.PersonWithMessage, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        #endregion

        #region RemovePersonListTotal

        public override void RemovePersonListTotal(int hardwareId, List<PersonVO> personList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemovePersonData message = null;

                foreach (PersonVO item in personList)
                {
                    message = new RemovePersonData();
                    message.DocumentNumber = item.DocumentNumber;
                    message.Name = item.Name;
                    message.Password = item.Password;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.PersonWithoutMessage, messageList, false);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.PersonWithoutMessage, true);

                RaiseListCompleted(customEventArgs);
            }
        }

        #endregion

        #region RemoveFingerprint

        public override void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveFingerprint, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region RemoveFingerprintList

        public override void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemoveFingerprintData message = null;

                foreach (FingerprintVO item in fingerprintList)
                {
                    message = new RemoveFingerprintData();

                    message.DocumentNumber = item.DocumentNumber;
                    message.BiometricModuleType = item.BiometricModuleType;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Fingerprint, messageList, false);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Fingerprint, false);

                RaiseListCompleted(customEventArgs);
            }
        }

        #endregion

        #region RemoveFaceList

        public override void RemoveFaceList(int hardwareId, List<FaceVO> faceList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemoveFaceData message = null;

                foreach (FaceVO item in faceList)
                {
                    message = new RemoveFaceData();

                    message.PIS = item.PIS;
                    message.Cpf = item.Cpf;
                    message.ResponsavelCPF = item.ResponsavelCPF;
                    message.BiometricModuleType = BiometricModuleTypeEnum.ProprietaryStoreModule;

                    messageList.Add(MessageFactory.Create(message));
                }

                SendList(ListType.Face, messageList, false);
            }
            catch (Exception ex)
            {
                var customEventArgs = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Face, false);

                RaiseListCompleted(customEventArgs);
            }
        }

        #endregion

        #region RepositioningMRPRecordsPointer

        public override void RepositioningMRPRecordsPointer(int hardwareId, RepositioningMRPRecordsPointerData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RepositioningMRPRecordsPointer, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region RequestListOfFingerprints

        public override void RequestListOfFingerprints(int hardwareId, RequestListOfFingerprintsData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RequestListOfFingerprints, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region RequestListOfFaces

        public override void RequestListOfFaces(int hardwareId, RequestListOfFaceData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RequestListOfFaces, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region SendFace

        public override void SendFace(int hardwareId, SendFaceData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendFace, ex, false, null, hardwareId);
            }
        }

        #endregion

        #region SetGeneralConfig

        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);

                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetGeneralConfig, ex, false, null, hardwareId);
            }
        }

        #endregion
    }
}
