using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;

namespace JaltaRen.Communication.Provider
{
    public class BiopointCommunication : Communication
    {
        private readonly Timer _requestTimer;
        protected string _currentRequest = string.Empty;
        protected MessageType _currentRequestType = MessageType.NoActivity;
        private int _requestCount;
        private readonly object _syncRequest = new object();
        private readonly object _syncListRequest = new object();
        private ListType _currentListRequestType;
        private readonly object _syncListRequestResult = new object();
        private bool _listRequestResultReady;
        private Exception _listRequestResultError;
        private Exception _listRequestResultInvalidMessageError;
        private bool _listRequestResultCancelled;
        private object _listRequestResultState;
        private char _currentResponseNumber = 'ÿ';
        private int _responseCount;
        private string _currentResponse = string.Empty;
        private bool _sendResponse;

        public BiopointCommunication(CommunicationConfig config)
            : base(config)
        {
            _requestTimer = new Timer(RequestTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            BaseMessage message = null;
            try
            {
                base.OnReceiveCompleted(sender, e);

                if (e.Message == "" && e.Error is SocketException)
                {
                    IsConnected = false;
                    RaiseDisconnectCompleted(null, e.Cancelled, e.UserState);
                }

                LogNetworkTrace(e.Message, "Hardware", this.Network.Info);

                message = this.Protocol.DecodeMessage(e.Message);

                if (message == null)
                    return;

                this.RestartConnectionStatusChanged();

                if (message.IsSoftwareControl)
                {
                    _requestTimer.Change(Timeout.Infinite, Timeout.Infinite);

                    if (this._currentListRequestType == ListType.NoListActivity)
                    {
                        if (message.Type == MessageType.ResultData)
                        {
                            ResultData dataInvalid = (ResultData)message.Data;

                            if (dataInvalid != null && dataInvalid.Status == ResultStatusType.IgnoreCommand)
                            {
                                Task
                                    .Factory
                                    .StartNew(() => {
                                        Thread.Sleep(500);
                                    })
                                    .ContinueWith((_) => {
                                        this.Network.Send(_currentRequest);
                                        LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
                                });
                            }
                            else
                            {
                                MessageType messageType = _currentRequestType;
                                _currentRequestType = MessageType.NoActivity;
                                this.RaiseEvent(messageType, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                            }
                        }
                        else
                        {
                            MessageType messageType = _currentRequestType;
                            _currentRequestType = MessageType.NoActivity;
                            this.RaiseEvent(messageType, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                        }
                    }
                    else
                    {
                        Exception listItemError = null;
                        ResultData data = (ResultData)message.Data;

                        if (data.Status != ResultStatusType.None)
                        {
                            if (data.Status == ResultStatusType.IgnoreCommand)
                                listItemError = new Biopoint.BiopointEquipamentBusyException(string.Format(Common.Resources.JaltaRenCommunicationStrings.MSG_EQUIPAMENT_BUSY, this.HardwareContexts[0].HardwareId));
                            else
                                listItemError = new Exception(string.Format(Common.Resources.JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, _currentRequestType));
                        }

                        _currentRequestType = MessageType.NoActivity;
                        this.SetListRequestResult(e.Error, listItemError, _listRequestResultCancelled, _listRequestResultState);
                    }
                }
                else
                {
                    if (_currentResponseNumber == message.Number && _responseCount < 3)
                    {
                        if (_sendResponse)
                        {
                            this.Network.Send(_currentResponse);
                            LogNetworkTrace(_currentResponse, "Software", this.Network.Info);
                            _responseCount++;
                        }
                    }
                    else
                    {
                        _sendResponse = false;
                        SwitchRaiseEvents(message, e);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // A frame that came behind this one in the same read is still in the buffer.
                if (message != null)
                    OnReceiveCompleted(sender, new NetworkClientCompletedEventArgs(null, e.Cancelled, e.UserState, e.Id));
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
                    this.Network.Send(_currentRequest);
                    LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
                    _requestTimer.Change(this.OperationTimeout, this.OperationTimeout);
                }
                else
                {
                    Exception error = new Exception(string.Format(Common.Resources.JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, _currentRequestType));

                    if (_currentRequestType == MessageType.LogoffUser)
                    {
                        this.Disconnect();
                        this.Connect();
                    }

                    MessageType messageType = _currentRequestType;
                    _currentRequestType = MessageType.NoActivity;
                    _currentRequest = string.Empty;
                    _requestCount = 0;

                    if (this._currentListRequestType == ListType.NoListActivity)
                    {
                        this.RaiseEvent(messageType, error, false, null, this.HardwareContexts[0].HardwareId, null, null);
                    }
                    else
                    {
                        this.SetListRequestResult(error, null, false, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected virtual void SwitchRaiseEvents(BaseMessage message, NetworkClientCompletedEventArgs e)
        {
            switch (message.Type)
            {
                case MessageType.Empty:

                    if (this._currentRequestType == MessageType.LogoffUser)
                        _currentRequestType = MessageType.NoActivity;

                    EmptyData data = (EmptyData)message.Data;

                    this.HardwareContexts[0].ExistsRecord = data.ExistsRecord;
                    this.HardwareContexts[0].ExistsFingerprint = data.ExistsFingerprint;
                    this.HardwareContexts[0].OperationMode = data.OperationModeType;
                    this.HardwareContexts[0].FingerprintCount = data.FingerprintCount;
                    this.HardwareContexts[0].IsActuated = data.IsActuated;
                    this.HardwareContexts[0].IntrusionDetected = data.IntrusionDetected;

                    this.SendAck(message.Number);

                    if (this._currentRequestType != MessageType.NoActivity && this._currentRequestType != MessageType.LogoffUser && !String.IsNullOrEmpty(this._currentRequest))
                    {
                        this.Network.Send(this._currentRequest);
                        LogNetworkTrace(this._currentRequest, "Software", this.Network.Info);
                    }
                    break;

                case MessageType.AccessRequest:
                case MessageType.GetBatchFingerprints:
                case MessageType.AccessRequestNewFormat:
                case MessageType.GetFingerprintNewFormat:
                case MessageType.GetBatchCredentials:
                case MessageType.GetBatchSupervisors:
                case MessageType.TimeSlot:
                    this.RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;

                case MessageType.AccessResponseForAuthorizerResult:
                case MessageType.GetFingerprintType:
                    this.SendAck(message.Number);
                    this.RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;

                case MessageType.RealtimeClockRequest:
                case MessageType.StoreRecordEvent:
                    this.RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;

            }
        }

        protected void SendRequest(BaseMessage message)
        {
            lock (this._syncRequest)
            {
                if (this._currentRequestType != MessageType.NoActivity)
                    throw new Exception(string.Format(Common.Resources.JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
                else
                    this._currentRequestType = message.Type;
            }

            try
            {
                _currentRequest = this.SendMessage(message);
                _requestCount = 0;

                if (message.CustomTimeout == 0) {
                    _requestTimer.Change(this.OperationTimeout, this.OperationTimeout);
                } else {
                    _requestTimer.Change(message.CustomTimeout, message.CustomTimeout);
                }
            }
            catch
            {
                _currentRequestType = MessageType.NoActivity;
                _currentRequest = string.Empty;
                _requestCount = 0;

                throw;
            }
        }

        protected void SendResponse(BaseMessage message)
        {
            _currentResponse = this.SendMessage(message);
            _currentResponseNumber = message.Number;
            _responseCount = 0;
            _sendResponse = true;
        }

        private string SendMessage(BaseMessage message)
        {
            message.Address = this.HardwareContexts[0].Address;

            string messageCodified = this.Protocol.EncodeMessage(message);

            this.Network.Send(messageCodified);
            LogNetworkTrace(messageCodified, "Software", this.Network.Info);

            return messageCodified;
        }

        protected void SendAck(char messageNumber)
        {
            BaseMessage message = MessageFactory.Create(new AckData()
            {
                DefaultMessage = this.DefaultMessage
            });

            message.Number = messageNumber;

            this.SendResponse(message);
        }

        private void SendInitialAck(char messageNumber)
        {
            bool retry = false;
            int i = 0;

            BaseMessage message = MessageFactory.Create(new AckData()
            {
                DefaultMessage = this.DefaultMessage
            });

            message.Number = messageNumber;

            do
            {
                try
                {
                    retry = false;
                    this.SendRequest(message);
                }
                catch (Exception)
                {
                    Thread.Sleep(200);
                    retry = true;
                }

                i++;


            } while (retry && i < 3);
        }

        public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            Exception error = null;

            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                this.SendResponse(message);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                this.RaiseEvent(MessageType.AccessResponse, error, false, null, hardwareId, null, null);
            }
        }

        public override void AccessResponse2(int hardwareId, AccessResponse2Data data, ControlData controlData)
        {
            Exception error = null;

            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                this.SendResponse(message);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                this.RaiseEvent(MessageType.AccessResponse2, error, false, null, hardwareId, null, null);
            }
        }

        public override void AccessResponseExtended(int hardwareId, AccessResponseExtendedData data, ControlData controlData)
        {
            Exception error = null;

            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                this.SendResponse(message);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                this.RaiseEvent(MessageType.AccessResponseExtended, error, false, null, hardwareId, null, null);
            }
        }

        public override void AccessResponseForAuthorizer(int hardwareId, AccessResponseForAuthorizerData data, ControlData controlData)
        {
            Exception error = null;

            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                this.SendResponse(message);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                this.RaiseEvent(MessageType.AccessResponseForAuthorizer, error, false, null, hardwareId, null, null);
            }
        }

        public override void AccessResponseNewFormat(int hardwareId, AccessResponseNewFormatData data, ControlData controlData)
        {
            Exception error = null;

            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                this.SendResponse(message);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                this.RaiseEvent(MessageType.AccessResponseNewFormat, error, false, null, hardwareId, null, null);
            }
        }

        public override void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ActivateOrDeactivateEquipment, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddCredential(int hardwareId, AddCredentialData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramUserID, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddCredentialExtended(int hardwareId, AddCredentialExtendedData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramUserIDExtended, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddSupervisor(int hardwareId, AddSupervisorData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramSupervisor, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AllowAnAccess(int hardwareId, AllowAnAccessData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.AllowAnAccess, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AllowAnAccessWithAuthentication(int hardwareId, AllowAnAccessWithAuthenticationData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.AllowAnAccessWithAuthentication, ex, false, null, hardwareId, null, null);
            }
        }

        public override void BarCardEncryption(int hardwareId, BarCardEncryptionData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.BarCardEncryption, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SetReadingCardConfig(int hardwareId, ReadingCardConfigData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.SetReadingCardConfig, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ClearAllProgramming(int hardwareId, ClearAllProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearAllProgramming, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearCredentialProgramming, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ClearFunctionAndSystemMessageProgramming(int hardwareId, ClearFunctionAndSystemMessageProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearFunctionAndSystemMessageProgramming, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearSupervisorProgramming, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ClearFingerprintsProgramming, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ConfirmAnswerToTheBiometrics, ex, false, null, hardwareId, null, null);
            }
        }

        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            this.SendAck(controlData.Number);
        }

        public override void InquireStatus(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.InquireStatus);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.InquireStatus, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RemoveAllBlockedFingerprints(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(MessageType.RemoveAllBlockedFingerprints);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RemoveAllBlockedFingerprints, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RemoveCredential(int hardwareId, RemoveCredentialData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RemoveUserID, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RemoveFingerprintTemplate, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RequestFingerprint(int hardwareId, RequestFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.QueryFingerprintTemplate, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RequestFingerprintNewFormat(int hardwareId, RequestFingerprintNewFormatData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.QueryFingerprintTemplateNewFormat, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RequestListOfFingerprints(int hardwareId, RequestListOfFingerprintsData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.QueryFingerprintList, ex, false, null, hardwareId, null, null);
            }
        }

        public override void RequestListOfFingerprintsNewFormat(int hardwareId, RequestListOfFingerprintsNewFormatData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.QueryFingerprintListNewFormat, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SendFingerprint(int hardwareId, SendFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramFingerprintTemplate, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SendFingerprintNewFormat(int hardwareId, SendFingerprintNewFormatData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramFingerprintTemplateNewFormat, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SetBiometricsConfigInBatchMode(int hardwareId, SetBiometricsConfigInBatchModeData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramBiometricsConfigInBatchMode, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RealtimeClock, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramGeneralConfig, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddFunction(int hardwareId, AddFunctionData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramFunction, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddFunction2(int hardwareId, AddFunction2Data data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramFunction2, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddSystemMessage(int hardwareId, AddSystemMessageData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramSystemMessage, ex, false, null, hardwareId, null, null);
            }
        }

        public override void AddSystemMessage2(int hardwareId, AddSystemMessage2Data data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.ProgramSystemMessage2, ex, false, null, hardwareId, null, null);
            }
        }



        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddCredentialData addUserIdData = null;

                foreach (CredentialVO vo in credentialList)
                {
                    addUserIdData = new AddCredentialData();
                    addUserIdData.Code = vo.Code;
                    addUserIdData.Password = vo.Password;
                    messageList.Add(MessageFactory.Create(addUserIdData));
                }

                this.SendList(hardwareId, ListType.AddCredential, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddCredential, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddCredentialExtendedList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddCredentialExtendedData addUserIdExtendedData = null;

                foreach (CredentialVO vo in credentialList)
                {
                    addUserIdExtendedData = new AddCredentialExtendedData();
                    addUserIdExtendedData.Code = vo.Code;
                    addUserIdExtendedData.Password = vo.Password;
                    addUserIdExtendedData.DateTimeValidBegin = vo.DateTimeValidBegin;
                    addUserIdExtendedData.DateTimeValidEnd = vo.DateTimeValidEnd;
                    messageList.Add(MessageFactory.Create(addUserIdExtendedData));
                }

                this.SendList(hardwareId, ListType.AddCredentialExtended, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddCredentialExtended, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                SendFingerprintData sendFingerprintData = null;

                foreach (FingerprintVO vo in fingerprintList)
                {
                    sendFingerprintData = new SendFingerprintData();
                    sendFingerprintData.Code = vo.Code;
                    sendFingerprintData.Template = vo.Template;
                    messageList.Add(MessageFactory.Create(sendFingerprintData));
                }

                this.SendList(hardwareId, ListType.AddFingerprint, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddFingerprint, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddFingerprintNewFormatList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                SendFingerprintNewFormatData sendFingerprintNewFormatData = null;

                foreach (FingerprintVO vo in fingerprintList)
                {
                    sendFingerprintNewFormatData = new SendFingerprintNewFormatData();
                    sendFingerprintNewFormatData.Code = vo.Code;
                    sendFingerprintNewFormatData.Template = vo.Template;
                    sendFingerprintNewFormatData.QuantityTemplateBiometricType = vo.QuantityTemplateBiometricType;
                    sendFingerprintNewFormatData.TemplateBiometricFormatType = vo.TemplateBiometricFormatType;
                    messageList.Add(MessageFactory.Create(sendFingerprintNewFormatData));
                }

                this.SendList(hardwareId, ListType.AddFingerprint, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddFingerprint, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddSupervisorData addSupervisorData = null;

                foreach (SupervisorVO vo in supervisorList)
                {
                    addSupervisorData = new AddSupervisorData();
                    addSupervisorData.Code = vo.Code;
                    addSupervisorData.Password = vo.Password;
                    addSupervisorData.HasChangeDateAndTimePermission = vo.HasChangeDateAndTimePermission;
                    addSupervisorData.HasTechnicalMenuPermission = vo.HasTechnicalMenuPermission;
                    messageList.Add(MessageFactory.Create(addSupervisorData));
                }

                this.SendList(hardwareId, ListType.AddSupervisor, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddSupervisor, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddFunctionList(int hardwareId, List<FunctionVO> functionList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddFunctionData addFunctionData = null;

                foreach (FunctionVO vo in functionList)
                {
                    addFunctionData = new AddFunctionData();
                    addFunctionData.Code = vo.Code;
                    addFunctionData.Text = vo.Text;
                    addFunctionData.ActivateFunction = vo.ActivateFunction;
                    addFunctionData.InquireCardList = vo.InquireCardList;
                    addFunctionData.RespectActuation = vo.RespectActuation;
                    addFunctionData.CheckTimeSlot = vo.CheckTimeSlot;
                    addFunctionData.ProtectedFunction = vo.ProtectedFunction;
                    addFunctionData.AllowAccessThroughKeyboard = vo.AllowAccessThroughKeyboard;
                    addFunctionData.StoreBlockedRecords = vo.StoreBlockedRecords;
                    addFunctionData.StoreAllowedRecords = vo.StoreAllowedRecords;
                    messageList.Add(MessageFactory.Create(addFunctionData));
                }

                this.SendList(hardwareId, ListType.AddFunction, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddFunction, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddFunction2List(int hardwareId, List<FunctionVO> functionList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddFunction2Data addFunction2Data = null;

                foreach (FunctionVO vo in functionList)
                {
                    addFunction2Data = new AddFunction2Data();
                    addFunction2Data.Code = vo.Code;
                    addFunction2Data.Text = vo.Text;
                    addFunction2Data.ActivateFunction = vo.ActivateFunction;
                    addFunction2Data.InquireCardList = vo.InquireCardList;
                    addFunction2Data.RespectActuation = vo.RespectActuation;
                    addFunction2Data.CheckTimeSlot = vo.CheckTimeSlot;
                    addFunction2Data.ProtectedFunction = vo.ProtectedFunction;
                    addFunction2Data.AllowAccessThroughKeyboard = vo.AllowAccessThroughKeyboard;
                    addFunction2Data.StoreBlockedRecords = vo.StoreBlockedRecords;
                    addFunction2Data.StoreAllowedRecords = vo.StoreAllowedRecords;
                    messageList.Add(MessageFactory.Create(addFunction2Data));
                }

                this.SendList(hardwareId, ListType.AddFunction2, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddFunction2, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddSystemMessageList(int hardwareId, List<SystemMessageVO> systemMessageList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddSystemMessageData addSystemMessageData = null;

                foreach (SystemMessageVO vo in systemMessageList)
                {
                    addSystemMessageData = new AddSystemMessageData();
                    addSystemMessageData.Code = vo.Code;
                    addSystemMessageData.Text = vo.Text;
                    messageList.Add(MessageFactory.Create(addSystemMessageData));
                }

                this.SendList(hardwareId, ListType.AddSystemMessage, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddSystemMessage, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void AddSystemMessage2List(int hardwareId, List<SystemMessageVO> systemMessageList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                AddSystemMessage2Data addSystemMessage2Data = null;

                foreach (SystemMessageVO vo in systemMessageList)
                {
                    addSystemMessage2Data = new AddSystemMessage2Data();
                    addSystemMessage2Data.Code = vo.Code;
                    addSystemMessage2Data.Text = vo.Text;
                    messageList.Add(MessageFactory.Create(addSystemMessage2Data));
                }

                this.SendList(hardwareId, ListType.AddSystemMessage2, messageList);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddSystemMessage2, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemoveCredentialData removeUserIdData = null;

                foreach (CredentialVO vo in credentialList)
                {
                    removeUserIdData = new RemoveCredentialData();
                    removeUserIdData.Code = vo.Code;
                    messageList.Add(MessageFactory.Create(removeUserIdData));
                }

                this.SendList(hardwareId, ListType.AddCredential, messageList, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddCredential, false);
                this.RaiseListCompleted(e);
            }
        }

        public override void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                RemoveFingerprintData removeFingerprintData = null;

                foreach (FingerprintVO vo in fingerprintList)
                {
                    removeFingerprintData = new RemoveFingerprintData();
                    removeFingerprintData.Code = vo.Code;
                    messageList.Add(MessageFactory.Create(removeFingerprintData));
                }

                this.SendList(hardwareId, ListType.AddFingerprint, messageList, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.AddFingerprint, false);
                this.RaiseListCompleted(e);
            }
        }

        public override void CancelList(int hardwareId)
        {
            lock (this._syncListRequest)
            {
                if (this._currentListRequestType != ListType.NoListActivity)
                    _listRequestResultCancelled = true;
            }
        }

        protected void SendList(int hardwareId, ListType listRequestType, List<BaseMessage> messages, bool operation = true)
        {
            if (!this.ValidateEmptyList(messages.Count, hardwareId, listRequestType, operation))
                return;

            lock (this._syncListRequest)
            {
                if (this._currentListRequestType != ListType.NoListActivity)
                    throw new Exception(string.Format(Common.Resources.JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
                else
                    this._currentListRequestType = listRequestType;
            }

            new Action(() =>
            {
                Exception error = null;

                try
                {
                    this._listRequestResultReady = false;
                    this._listRequestResultError = null;
                    this._listRequestResultInvalidMessageError = null;
                    this._listRequestResultCancelled = false;
                    this._listRequestResultState = null;

                    CommunicationListProgressChangedEventArgs e = null;

                    for (int i = 0; i < messages.Count; i++)
                    {
                        if (this._listRequestResultCancelled)
                            break;

                        int flag = 0;
                        do
                        {
                            this._listRequestResultReady = false;
                            this.SendRequest(messages[i]);
                            this.WaitListRequestResult();

                            if (this._listRequestResultInvalidMessageError is Biopoint.BiopointEquipamentBusyException)
                            {
                                Thread.Sleep(500);
                            }
                            else
                            {
                                flag++;
                            }

                        } while (flag < 3 && this._listRequestResultInvalidMessageError != null && this._listRequestResultError == null && !this._listRequestResultCancelled);

                        if (this._listRequestResultError != null)
                        {
                            error = this._listRequestResultError;
                            break;
                        }

                        e = new CommunicationListProgressChangedEventArgs(
                            this._listRequestResultInvalidMessageError,
                            this._listRequestResultCancelled,
                            this._listRequestResultState,
                            this.CommunicationId,
                            hardwareId,
                            listRequestType,
                            i,
                            messages.Count,
                            messages[i].Data,
                            operation
                            );

                        this.RaiseListProgressChanged(e);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    this._currentListRequestType = ListType.NoListActivity;

                    CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(
                        error,
                        this._listRequestResultCancelled,
                        this._listRequestResultState,
                        this.CommunicationId,
                        hardwareId,
                        listRequestType,
                        operation
                        );

                    this.RaiseListCompleted(e);
                }
            }).BeginInvoke(null, null);
        }

        private void SetListRequestResult(Exception error, Exception listItemError, bool cancelled, object state)
        {
            lock (this._syncListRequestResult)
            {
                this._listRequestResultReady = true;
                this._listRequestResultError = error;
                this._listRequestResultInvalidMessageError = listItemError;
                this._listRequestResultCancelled = cancelled;
                this._listRequestResultState = state;
                Monitor.PulseAll(this._syncListRequestResult);
            }
        }

        private void WaitListRequestResult()
        {
            lock (this._syncListRequestResult)
                while (!this._listRequestResultReady)
                    Monitor.Wait(this._syncListRequestResult);
        }

        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            base.OnConnectCompleted(sender, e);

            if (this.IsConnected)
            {
                this.SendInitialAck('ÿ');
            }
        }

        public static Task Delay(double milliseconds)
        {
            var tcs = new TaskCompletionSource<bool>();
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += (obj, args) =>
            {
                tcs.TrySetResult(true);
            };
            timer.Interval = milliseconds;
            timer.AutoReset = false;
            timer.Start();
            return tcs.Task;
        }
    }
}
