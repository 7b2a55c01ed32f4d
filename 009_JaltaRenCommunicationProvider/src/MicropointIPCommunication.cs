using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Entities;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPCommunication : Communication
    {
        private const string DEACTIVATE_A0 = "A0";
        private const string NORMAL_OPERATION_A1 = "A1";
        private const string FREE_ACCESS_A2 = "A2";

        private Timer _requestTimer;
        private MessageType _currentRequestType;
        private string _currentRequest = String.Empty;
        private int _requestCount;
        private readonly object _syncRequest = new object();
        private ListType _currentListRequestType;
        private readonly object _syncListRequest = new object();
        private bool _listRequestResultReady;
        private Exception _listRequestResultError;
        private Exception _listRequestResultInvalidMessageError;
        private bool _listRequestResultCancelled;
        private object _listRequestResultState;
        private readonly object _syncListRequestResult = new object();
        private int _responseCount;
        private bool _sendResponse;
        private char _currentResponseNumber = '\uFFFF';
        private string _currentResponse = String.Empty;
        private DateTime? _dstDateBegin = null;
        private DateTime? _dstDateEnd = null;
        private bool _listPassword = false;
        private bool _listVersion = false;

        List<CredentialVO> _credentialList = new List<CredentialVO>();

        List<string> _sequenceCommandsForActivateOrDeactivateList = new List<string>();
        ActivateOrDeactivateEquipmentData _messageActivateOrDeactivateAux;

        public MicropointIPCommunication(CommunicationConfig config) : base(config)
        {
            _requestTimer = new Timer(RequestTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            try
            {
                base.OnReceiveCompleted(sender, e);
                if (e.Error is SocketException)
                {
                    if (e.Message == "")
                    {
                        this.IsConnected = false;
                        this.RaiseDisconnectCompleted(null, e.Cancelled, e.UserState);
                    }
                    
                }
                
                LogNetworkTrace(e.Message, "Hardware", Network.Info);

                BaseMessage message = Protocol.DecodeMessage(e.Message);

                if (message == null) return;

                RestartConnectionStatusChanged();
                if (message.IsSoftwareControl)
                {
                    _requestTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    

                    if (_currentListRequestType == ListType.None)
                    {
                        switch (_currentRequestType)
                        {
                            // Equipment
                            case MessageType.SetDateTimeDST:
                                {
                                    if((message.Data as ResultData).Status == ResultStatusType.Ok)
                                    {
                                        this.SendSetDST(e.Id);                                        
                                    }
                                    else
                                    {
                                        _currentRequestType = MessageType.None;
                                        RaiseEvent(MessageType.SetDateTimeDST, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                    }
                                    break;
                                }                                
                            case MessageType.SetDateTimeDSTHardware:
                                {
                                    _currentRequestType = MessageType.None;                                    
                                    RaiseEvent(MessageType.SetDateTimeDST, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                    break;
                                }                            
                            case MessageType.SetConfigEquipmentDate:
                                {
                                    _currentRequestType = MessageType.None;
                                    SendAck('\0');
                                    RaiseEvent(MessageType.SetConfigEquipmentDate, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                    break;
                                }
                            case MessageType.ActivateOrDeactivateEquipment:
                                // Continua o envio de mensagem para a I3
                                if (_sequenceCommandsForActivateOrDeactivateList != null && _sequenceCommandsForActivateOrDeactivateList.Count > 0)
                                {
                                    var _msg = JaltaRen.Communication.Messages.MessageFactory.Create(_messageActivateOrDeactivateAux);

                                    _messageActivateOrDeactivateAux.AlternativeCommand = this._sequenceCommandsForActivateOrDeactivateList[0];
                                    _currentRequestType = MessageType.None;
                                    this.SendRequest(_msg);
                                    _sequenceCommandsForActivateOrDeactivateList.RemoveAt(0);
                                    break;
                                }
                                goto default;

                            default:
                                MessageType currentRequestTypeAux = _currentRequestType;
                                _currentRequestType = MessageType.None;
                                RaiseEvent(currentRequestTypeAux, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                break;
                        }
                    }
                    else
                    {
                        Exception invalidMessageError = null;
                        if ((message.Data as ResultData).Status != ResultStatusType.Ok)
                        {
                            invalidMessageError = new Exception(String.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, base.HardwareContexts[0].HardwareId, _currentRequestType));
                        }
                        _currentRequestType = MessageType.None;
                        SetListRequestResult(e.Error, invalidMessageError, _listRequestResultCancelled, _listRequestResultState);
                    }
                }
                else
                {
                    if (_currentResponseNumber == message.Number && _responseCount < 3)
                    {
                        if (_sendResponse)
                        {
                            Network.Send(_currentResponse);
                            LogNetworkTrace(_currentResponse, "Software", Network.Info);
                            _responseCount++;
                        }
                    }
                    else
                    {
                        _sendResponse = false;

                        switch (message.Type)
                        {
                            case MessageType.Background:
                                {
                                    EmptyData data = (EmptyData)message.Data;
                                    HardwareContexts[0].ExistsRecord = data.ExistsRecord;
                                    HardwareContexts[0].OperationMode = data.OperationModeType;
                                    HardwareContexts[0].IsActuated = data.IsActuated;
                                    HardwareContexts[0].RelayStatus = data.RelayStatus;
                                    SendAck(message.Number);
                                    break;
                                }                             
                            case MessageType.AccessRequest:
                                {
                                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                    break;
                                }                            
                            case MessageType.BlockedRecord:
                                {
                                    SendAck(message.Number);
                                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                    break;
                                }
                            case MessageType.AllowedRecord:
                                {
                                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, base.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.CommunicationLogger.Log("DefaultFileLogger", Logger.LogType.Error, "OnReceiveCompleted", null, ex);
            }
        }

        private void RequestTimerCallback(object state)
        {
            Util.SetCulture();
            try
            {
                _requestTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _requestCount++;
                if (_requestCount < 3)
                {
                    Network.Send(_currentRequest);
                    LogNetworkTrace(_currentRequest, "Software", Network.Info);
                    _requestTimer.Change(OperationTimeout, OperationTimeout);
                }
                else
                {
                    Exception ex = new Exception(String.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, base.HardwareContexts[0].HardwareId, _currentRequestType));
                    MessageType messageType = _currentRequestType;
                    _currentRequestType = MessageType.None;
                    _currentRequest = String.Empty;
                    _requestCount = 0;
                    if (messageType == MessageType.SetDateTimeDSTHardware)
                    {
                        // Evento de atualiza Data completado
                        messageType = MessageType.SetDateTimeDST;
                    }
                    if (_currentListRequestType == ListType.None)
                    {
                        RaiseEvent(messageType, ex, false, null, base.HardwareContexts[0].HardwareId, null, null);
                    }
                    else
                    {
                        SetListRequestResult(ex, null, false, null);
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        private void SendRequest(BaseMessage message)
        {
            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.None)
                {
                    _currentRequestType = message.Type;
                }
                else
                {
                    throw new Exception(String.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, base.HardwareContexts[0].HardwareId));
                }
            }
            try
            {
                _currentRequest = SendMessage(message);
                _requestCount = 0;
                _requestTimer.Change(OperationTimeout, OperationTimeout);
            }
            catch
            {
                _currentRequestType = MessageType.None;
                _currentRequest = String.Empty;
                _requestCount = 0;
                throw;
            }

        }

        private void SendResponse(BaseMessage message)
        {
            _currentResponse = SendMessage(message);
            _currentResponseNumber = message.Number;
            _responseCount = 0;
            _sendResponse = true;
        }

        private string SendMessage(BaseMessage message)
        {
            message.Address = base.HardwareContexts[0].Address;
            string messageCoded = Protocol.EncodeMessage(message);
            
            Network.Send(messageCoded);
            LogNetworkTrace(messageCoded, "Software", Network.Info);

            return messageCoded;
        }

        private void SendAck(char messageNumber)
        {
            BaseMessage msg = MessageFactory.Create(new AckData() { DefaultMessage = base.DefaultMessage });
            msg.Number = messageNumber;
            SendResponse(msg);
        }

        #region AccessResponse

        public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            Exception exceptionEvent = null;
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                msg.SetControlData(controlData);
                SendResponse(msg);
            }
            catch (Exception ex)
            {
                exceptionEvent = ex;
            }
            finally
            {
                RaiseEvent(MessageType.AccessResponse, exceptionEvent, false, null, hardwareId, null, null);
            }
        }
        #endregion AccessResponse

        #region ActivateOrDeactivateEquipment
        public override void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);

                if (_sequenceCommandsForActivateOrDeactivateList == null)
                    _sequenceCommandsForActivateOrDeactivateList = new List<string>();
                else
                    _sequenceCommandsForActivateOrDeactivateList.Clear();

                _sequenceCommandsForActivateOrDeactivateList.Add(NORMAL_OPERATION_A1);

                _messageActivateOrDeactivateAux = data;

                if (data.Activated)
                {
                    if (data.ControlledAccess == false)
                        _sequenceCommandsForActivateOrDeactivateList.Add(FREE_ACCESS_A2);
                }
                else
                {
                    _sequenceCommandsForActivateOrDeactivateList.Add(DEACTIVATE_A0);
                    if (data.ControlledAccess == false)
                        _sequenceCommandsForActivateOrDeactivateList.Add(FREE_ACCESS_A2);
                }

                data.AlternativeCommand = _sequenceCommandsForActivateOrDeactivateList[0];
                this.SendRequest(msg);
                _sequenceCommandsForActivateOrDeactivateList.RemoveAt(0);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ActivateOrDeactivateEquipment, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion ActivateOrDeactivateEquipment        

        #region ClearCredentialProgramming
        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearCredentialProgramming, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion ClearCredentialProgramming

        #region ConfirmCollectRecord
        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            SendAck(controlData.Number);
        }
        #endregion ConfirmCollectRecord

        #region InquireStatus
        public override void InquireStatus(int hardwareId)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(MessageType.InquireStatus);
                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.InquireStatus, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion InquireStatus

        #region RemoveCredential
        public override void RemoveCredential(int hardwareId, RemoveCredentialData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveCredential, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion RemoveCredential

        #region SetDateTimeDST

        private void SendSetDST(int hardwareId)
        {
            try
            {
                _currentRequestType = MessageType.SetDateTimeDSTHardware;
                BaseMessage msg = MessageFactory.Create(new SetDSTData() { DstDateBegin = _dstDateBegin, DstDateEnd = _dstDateEnd });
                _currentRequest = SendMessage(msg);
                _requestCount = 0;
                _requestTimer.Change(OperationTimeout, OperationTimeout);
            }
            catch (Exception ex)
            {
                _currentRequestType = MessageType.None;
                _currentRequest = String.Empty;
                _requestCount = 0;
                RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId, null, null);
            }
        }


        public override void SetConfigEquipmentDate(int hardwareId)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(MessageType.SetConfigEquipmentDate);
                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetConfigEquipmentDate, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion SetDateTimeDST

        #region SetDateTimeDST

        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                // SetDST após a conclusão do o envio do comando do horario de verão
                _dstDateBegin = data.DstDateBegin;
                _dstDateEnd = data.DstDateEnd;

                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion SetDateTimeDST

        #region SetGeneralConfig
        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetGeneralConfig, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion SetGeneralConfig

        #region AddFunction
        public override void AddFunction(int hardwareId, AddFunctionData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AddFunction, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion AddFunction

        #region AddListHeader
        public override void AddListHeader(int hardwareId, AddListHeaderData data)
        {
            try
            {
                BaseMessage msg = MessageFactory.Create(data);
                _listVersion = data.ListVersion;
                _listPassword = data.ListPassword;

                SendRequest(msg);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AddListHeader, ex, false, null, hardwareId, null, null);
            }
        }
        #endregion AddListHeader


        #region AddCredentialList
        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                var dataList = new List<BaseMessage>();
                AddCredentialData data = null;

                foreach (CredentialVO item in credentialList)
                {
                    data = new AddCredentialData();
                    data.Code = item.Code;
                    data.Password = item.Password;
                    data.Version = item.Version;
                    data.ListStatus = item.ListStatus;
                    data.ListPassword = _listPassword;
                    data.ListVersion = _listVersion;

                    dataList.Add(JaltaRen.Communication.Messages.MessageFactory.Create(data));
                }

                SendList(hardwareId, ListType.Credential, dataList);
              
            }
            catch (Exception ex)
            {
                var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Credential, true);
                RaiseListCompleted(e);
            }
        }
        #endregion AddCredentialList

        #region AddFunctionList
        public override void AddFunctionList(int hardwareId, List<FunctionVO> functionList)
        {
            try
            {
                var dataList = new List<BaseMessage>();
                AddFunctionData data = null;

                foreach (FunctionVO item in functionList)
                {
                    data = new AddFunctionData();
                    data.Code = item.Code;
                    data.Text = item.Text;
                    data.ActivateFunction = item.ActivateFunction;
                    data.InquireCardList = item.InquireCardList;
                    data.RespectActuation = item.RespectActuation;
                    data.AllowAccessThroughKeyboard = item.AllowAccessThroughKeyboard;
                    data.StoreBlockedRecords = item.StoreBlockedRecords;
                    data.StoreAllowedRecords = item.StoreAllowedRecords;
                    data.ProtectedFunction = item.ProtectedFunction;
                    data.CheckVersion = item.CheckVersion;
                    data.CheckMessage = item.CheckMessage;
                    data.CheckPassword = item.CheckPassword;
                    data.CheckTimeSlot = item.CheckTimeSlot;
                    data.CheckInquireAccess = item.CheckInquireAccess;
                    data.CallbackFunction = item.CallbackFunction;
                    data.PermanentFunction = item.PermanentFunction;

                    dataList.Add(JaltaRen.Communication.Messages.MessageFactory.Create(data));
                }

                SendList(hardwareId, ListType.Function, dataList);

            }
            catch (Exception ex)
            {
                var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Function, true);
                RaiseListCompleted(e);
            }
        }
        #endregion AddFunctionList

        #region RemoveCredentialList
        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                var dataList = new List<BaseMessage>();
                RemoveCredentialData data = null;

                foreach (CredentialVO item in credentialList)
                {
                    data = new RemoveCredentialData();
                    data.Code = item.Code;

                    dataList.Add(JaltaRen.Communication.Messages.MessageFactory.Create(data));
                }
                
                SendList(hardwareId, ListType.Credential, dataList, false);
            }
            catch (Exception ex)
            {
                var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Credential, false);
                RaiseListCompleted(e);
            }
        }
        #endregion RemoveCredentialList
              
        #region CancelList
        public override void CancelList(int hardwareId)
        {
            lock (_syncListRequest)
            {
                if (_currentListRequestType != ListType.None)
                {
                    _listRequestResultCancelled = true;
                }
            }
        }
        #endregion CancelList

        #region SendList
        private void SendList(int hardwareId, ListType listRequestType, List<BaseMessage> messages, bool operation = true)
        {
            if(!base.ValidateEmptyList(messages.Count, hardwareId,listRequestType, operation))
            {
                return;
            }

            lock (_syncListRequest)
            {
                if (_currentListRequestType == ListType.None)
                {
                    _currentListRequestType = listRequestType;
                }
                else
                {
                    throw new Exception(String.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareId));
                }
            }

            new Action(() =>
            {
                Exception exceptionEvent = null;
                try
                {
                    _listRequestResultReady = false;
                    _listRequestResultError = null;
                    _listRequestResultInvalidMessageError = null;
                    _listRequestResultCancelled = false;
                    _listRequestResultState = null;
                    CommunicationListProgressChangedEventArgs e = null;
                    for (int i = 0; i < messages.Count; i++)
                    {
                        if (_listRequestResultCancelled)
                        {
                            break;
                        }
                        int tryCount = 0;
                        do
                        {
                            _listRequestResultReady = false;
                            SendRequest(messages[i]);
                            WaitListRequestResult();
                            tryCount++;
                        } while (tryCount < 3 && _listRequestResultInvalidMessageError != null &&
                                 _listRequestResultError == null && !_listRequestResultCancelled);

                        if (_listRequestResultError != null)
                        {
                            exceptionEvent = _listRequestResultError;
                            break;
                        }
                        e = new CommunicationListProgressChangedEventArgs(_listRequestResultInvalidMessageError,
                            _listRequestResultCancelled, _listRequestResultState, CommunicationId, hardwareId,
                            listRequestType, i, messages.Count, messages[i].Data, operation);
                        RaiseListProgressChanged(e);
                    }
                }
                catch (Exception ex)
                {
                    exceptionEvent = ex;
                }
                finally
                {
                    _currentListRequestType = ListType.None;
                    var e = new CommunicationListCompletedEventArgs
                        (exceptionEvent, _listRequestResultCancelled, _listRequestResultState, CommunicationId,
                        hardwareId, listRequestType, operation);
                    RaiseListCompleted(e);
                }
            }).BeginInvoke(null, null);
        }
        #endregion SendList

        #region SetListRequestResult
        private void SetListRequestResult(Exception error, Exception listItemError, bool cancelled, object state)
        {
            lock (_syncListRequestResult)
            {
                _listRequestResultReady = true;
                _listRequestResultError = error;
                _listRequestResultInvalidMessageError = listItemError;
                _listRequestResultCancelled = cancelled;
                _listRequestResultState = state;
                Monitor.PulseAll(_syncListRequestResult);
            }
        }
        #endregion SetListRequestResult

        #region WaitListRequestResult
        private void WaitListRequestResult()
        {
            lock (_syncListRequestResult)
            {
                while (!_listRequestResultReady)
                {
                    Monitor.Wait(_syncListRequestResult);
                }
            }
        }
        #endregion WaitListRequestResult
    }
}
