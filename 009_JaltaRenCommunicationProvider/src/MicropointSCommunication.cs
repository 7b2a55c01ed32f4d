/*
 * Runs a polling master for a set of MicropointS controllers, one HardwareContext per controller,
 * over the base class's Network and Protocol. A timer serves one controller per tick, sending a
 * pending response, a pending request or a plain poll. It then blocks in WaitReceive until
 * OnReceiveCompleted calls SetReceive or RECEIVE_TIMEOUT passes. Public commands only encode their
 * frame and park it in the context through SendRequest or SendResponse, and the timer sends it
 * later. Replies are decoded in OnReceiveCompleted, which clears the pending request and raises
 * the event for the request's type. List sends run on a background delegate that queues one item
 * at a time and blocks until OnReceiveCompleted, the retry limit or a disconnect calls
 * SetListRequestResult.
 */
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    #region Helper

    /// <summary>
    /// Maps a generic actuation type to the protocol's string code, using a table built once for
    /// the MicropointS protocol.
    /// </summary>
    public class MicropointSActuationTypeHelper
    {
        private static readonly Dictionary<ActuationTypeEnum, string> _genericMapping;

        static MicropointSActuationTypeHelper()
        {
            // Runs once per process on first use. If loading the mapping throws, every later use
            // of this class fails with a TypeInitializationException.
            _genericMapping = BridgeDictionary.LoadMappingTypeProtocolValue<ActuationTypeEnum>(ProtocolTypeEnum.MicropointS).ConvertIntToString(1);
        }

        #region Functions

        /// <summary>
        /// Retorna o tipo especifico correspondente ao generico
        /// </summary>
        /// <param name="type">Parametros de acesso</param>
        /// <returns>Tipo do acionador correspondente</returns>
        public static string GetSpecificType(ActuationTypeEnum type)
        {
            // An actuation type missing from the loaded mapping throws KeyNotFoundException.
            return _genericMapping[type];
        }

        #endregion
    }

    /// <summary>
    /// Two-way mapping between the generic checker type and the protocol's code, held as a table
    /// and its exact inverse.
    /// </summary>
    public class MicropointSCheckerTypeHelper
    {
        private static readonly Dictionary<CheckerTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, CheckerTypeEnum> _specificMapping;

        static MicropointSCheckerTypeHelper()
        {
            #region Generic

            _genericMapping = new Dictionary<CheckerTypeEnum, string>();
            _genericMapping.Add(CheckerTypeEnum.ElectricalFeedback, "0");
            _genericMapping.Add(CheckerTypeEnum.Contact, "1");

            #endregion

            #region Specific

            // The inverse is built from the generic table, so each code must be unique or
            // ToDictionary throws. With the two entries above, "1" maps back to Contact and "0" to
            // ElectricalFeedback.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

            #endregion
        }

        #region Functions

        /// <summary>
        /// Retorna o tipo especifico correspondente ao generico
        /// </summary>
        /// <param name="type">Tipo generico</param>
        /// <returns>Tipo especifico correspondente</returns>
        public static string GetSpecificType(CheckerTypeEnum type)
        {
            // Only ElectricalFeedback and Contact are mapped; any other value throws
            // KeyNotFoundException.
            return _genericMapping[type];
        }

        /// <summary>
        /// Retorna o generico correspondente ao tipo especifico
        /// </summary>
        /// <param name="type">Tipo especifico</param>
        /// <returns>Tipo do verificador correspondente</returns>
        public static CheckerTypeEnum GetGenericType(string type)
        {
            // A code outside "0" and "1", such as "2", throws KeyNotFoundException.
            return _specificMapping[type];
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Per-controller state lives in HardwareContexts. This class adds only the round-robin
    /// position, the receive handshake flag and the polling switch, which the timer thread and the
    /// receive path share.
    /// </summary>
    public class MicropointSCommunication : Communication
    {
        #region Constants and Fields

        /// <summary>
        /// Milliseconds WaitReceive blocks for a reply after each send before the tick gives up and
        /// ends.
        /// </summary>
        private const int RECEIVE_TIMEOUT = 350;
        /// <summary>
        /// Shared limit for resending a response, resending a request and retrying a list item that
        /// the controller rejected.
        /// </summary>
        private const int MAX_ATTEMPTS = 3;

        private Timer _pollingTimer;
        /// <summary>
        /// Index into HardwareContexts of the controller served by the last tick. It is reset to -1
        /// so the next increment lands on 0.
        /// </summary>
        private int _hardwareContextIndex;
        /// <summary>
        /// Set after each send and cleared by SetReceive when a frame arrives, or by WaitReceive on
        /// timeout. While it is true, the timer thread stays blocked in WaitReceive.
        /// </summary>
        private bool _isReceivingMessage;

        private readonly object _syncReceive = new object();
        /// <summary>
        /// Guards _isPolling and the timer together, so a disconnect and the rearm at the end of a
        /// tick cannot interleave.
        /// </summary>
        private readonly object _syncPolling = new object();
        /// <summary>
        /// Read under _syncPolling by the tick's finally block. The timer is rearmed only while
        /// this is true.
        /// </summary>
        private bool _isPolling;

        #endregion

        #region Constructor

        public MicropointSCommunication(CommunicationConfig config)
            : base(config)
        {
            // Created with infinite due time and period, so no tick fires until a connect
            // succeeds.
            _pollingTimer = new Timer(PollingTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        #endregion

        #region Existing Code

        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            base.OnConnectCompleted(sender, e);

            // State is reset and polling starts only on a successful connect. A failed connect
            // leaves the timer stopped.
            if (e.Error == null)
            {
                // Each new connection starts the round robin at the first controller and drops any
                // wait left from the previous link.
                _hardwareContextIndex = -1;
                _isReceivingMessage = false;
                foreach (var hardwareContext in HardwareContexts)
                {
                    hardwareContext.ClearState();
                }
                lock (_syncPolling)
                {
                    _isPolling = true;
                    // The period matters little, because each tick stops the timer on entry and
                    // rearms it in its finally block.
                    _pollingTimer.Change(OperationTimeout, OperationTimeout);
                }
            }
        }

        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            base.OnDisconnectCompleted(sender, e);
            // Taken under the same lock as the rearm in PollingTimerCallback. A tick still
            // finishing after this point sees _isPolling false and leaves the timer stopped.
            lock (_syncPolling)
            {
                _isPolling = false;
                _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            // Releases any list thread blocked in WaitListRequestResult with an error. With no
            // further replies arriving, that thread would otherwise wait forever.
            foreach (var hardwareContext in HardwareContexts)
            {
                if (hardwareContext.CurrentListRequestType != ListType.None)
                {
                    SetListRequestResult(hardwareContext, new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, hardwareContext.CurrentRequestType)), null);
                }
            }
        }

        protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            BaseMessage message = null;
            try
            {
                base.OnReceiveCompleted(sender, e);
                LogNetworkTrace(e.Message, "Hardware", Network.Info);

                // When nothing decodes, the method returns with message still null. The finally
                // block then does not call itself again, which ends the drain of buffered frames.
                message = Protocol.DecodeMessage(e.Message);
                if (message == null)
                {
                    return;
                }

                // Any decoded frame counts as link activity and wakes the timer thread waiting in
                // WaitReceive, so the tick ends before RECEIVE_TIMEOUT.
                RestartConnectionStatusChanged();
                SetReceive();

                // Single throws if no context, or more than one, has this address. The catch below
                // logs the exception and the frame is dropped.
                var hardwareContext = HardwareContexts.Single(p => p.Address == message.Address);
                if (!hardwareContext.IsInitialized)
                {
                    hardwareContext.IsInitialized = true;
                }

                //Resposta a uma lista
                if (message.IsSoftwareControl && hardwareContext.CurrentListRequestType != ListType.None)
                {
                    // Software-control replies are routed to the list sender only while a list is
                    // running on that controller. Otherwise they fall through to the switch like
                    // any other frame.
                    Exception listItemError = null;

                    //Se Status = Comando nao enviado, considera erro na lista
                    if (((ResultData)message.Data).Status != 0)
                    {
                        listItemError = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, hardwareContext.CurrentRequestType));
                    }

                    // The request slot is cleared before the list thread is woken, so the poller
                    // stops resending and the thread's next SendRequest is not refused as busy.
                    hardwareContext.CurrentRequestType = MessageType.None;
                    // e.Error is passed as the hard error; when it is not null, SendList stops the
                    // whole list.
                    SetListRequestResult(hardwareContext, e.Error, listItemError);
                    return;
                }

                // Read before the switch because the events and the end-access confirmation carry
                // it back with the reply.
                var controlData = message.GetControlData();

                switch (message.Type)
                {
                    // MessageType.PollResponse
                    case MessageType.PollResponse:
                        // A poll reply only refreshes the cached controller state and raises no
                        // event.
                        var emptyData = (EmptyData)message.Data;
                        hardwareContext.ExistsRecord = emptyData.ExistsRecord;
                        hardwareContext.OperationMode = emptyData.OperationModeType;
                        hardwareContext.IsActuated = emptyData.IsActuated;
                        hardwareContext.IntrusionDetected = emptyData.IntrusionDetected;
                        break;

                    //Solicitacao de Acesso
                    case MessageType.AccessRequest:
                        // While this stays true, SendPoll sends no default message. AccessResponse
                        // clears it.
                        hardwareContext.IsInquiringAccess = true;
                        RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;

                    //Fim de acesso
                    case MessageType.EndAccess:
                        // The confirmation is only queued here and goes out on this controller's
                        // next tick. The event is raised afterwards.
                        ConfirmEndAccess(hardwareContext.HardwareId, controlData);
                        RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;

                    // Coleta fluxo de registros offline
                    case MessageType.CollectRecord:
                        var collectRecordData = (CollectRecordData)message.Data;
                        // A repeated block number is treated as a resend of a block already
                        // reported, so the event is raised once per block. A block resent after
                        // its confirmation was dropped is raised again.
                        if (hardwareContext.CurrentBlockNumber != collectRecordData.BlockNumber)
                        {
                            hardwareContext.CurrentBlockNumber = collectRecordData.BlockNumber;
                            RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        }
                        break;

                    default:
                        // While a response is pending, this frame is taken as the controller's
                        // answer to it rather than to a request. Only a ResultData with status Ok
                        // clears it; otherwise the poller resends it on later ticks.
                        if (hardwareContext.SendResponse)
                        {
                            if (message.Data is ResultData && ((ResultData)message.Data).Status == ResultStatusType.Ok)
                            {
                                hardwareContext.SendResponse = false;
                                hardwareContext.CurrentResponse = String.Empty;
                                hardwareContext.ResponseCount = 0;
                            }
                            break;
                        }

                        // The event carries the type of the request that was sent, not the reply's
                        // type, so subscribers match it to their command. Clearing the type frees
                        // the slot and stops the resends.
                        var currentRequestType = hardwareContext.CurrentRequestType;
                        hardwareContext.CurrentRequestType = MessageType.None;
                        RaiseEvent(currentRequestType, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, and the finally block below still drains the
                // next buffered frame when this one decoded.
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "OnReceiveCompleted", null, ex);
            }
            finally
            {
                // A frame that came behind this one in the same read is still in the buffer.
                if (message != null)
                    OnReceiveCompleted(sender, new NetworkClientCompletedEventArgs(null, e.Cancelled, e.UserState, e.Id));
            }
        }

        /// <summary>
        /// This runs one step of a round-robin poll, one controller per tick. The timer is stopped
        /// on entry and rearmed in finally while connected, so ticks never overlap even when a send plus its wait
        /// takes longer than OperationTimeout. A pending response goes first, then a pending
        /// request, and otherwise a plain poll.
        /// </summary>
        private void PollingTimerCallback(object state)
        {
            _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // Wraps around: with three controllers, successive ticks serve indexes 0, 1, 2, 0, and
            // so on. A controller's retries are therefore one full round apart.
            _hardwareContextIndex++;
            if (_hardwareContextIndex > HardwareContexts.Count - 1)
            {
                _hardwareContextIndex = 0;
            }
            var hardwareContext = HardwareContexts[_hardwareContextIndex];
            try
            {
                if (hardwareContext.SendResponse)
                {
                    // The count is reset to 0 when the response is queued, so sends happen on
                    // counts 1 to 3 and the fourth visit drops the response.
                    hardwareContext.ResponseCount++;
                    if (hardwareContext.ResponseCount <= MAX_ATTEMPTS)
                    {
                        SendMessage(hardwareContext.CurrentResponse);
                        _isReceivingMessage = true;
                        // Blocks this timer thread for at most RECEIVE_TIMEOUT, or less if a frame
                        // arrives first. Whatever arrives is handled in OnReceiveCompleted, not
                        // here.
                        WaitReceive();
                    }
                    else
                    {
                        hardwareContext.SendResponse = false;
                        hardwareContext.CurrentResponse = String.Empty;
                        hardwareContext.ResponseCount = 0;
                        // Forgets the last block, so the block the controller resends is raised
                        // (and confirmed) again.
                        hardwareContext.CurrentBlockNumber = -1;
                    }
                    // A tick that handled a response neither polls nor sends a request, so a
                    // pending request waits until the response is acknowledged or dropped.
                    return;
                }

                if (hardwareContext.CurrentRequestType != MessageType.None)
                {
                    // SendRequest resets the count to 0, so the first transmission is attempt 1
                    // and the fourth visit gives up.
                    hardwareContext.CurrentRequestAttemptCount++;
                    if (hardwareContext.CurrentRequestAttemptCount <= MAX_ATTEMPTS)
                    {
                        SendMessage(hardwareContext.CurrentRequest);
                        _isReceivingMessage = true;
                        WaitReceive();
                    }
                    else
                    {
                        var error = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, hardwareContext.CurrentRequestType));
                        var type = hardwareContext.CurrentRequestType;
                        // The slot is cleared before the events are raised, so a handler can queue
                        // a new command right away.
                        hardwareContext.CurrentRequestType = MessageType.None;
                        hardwareContext.CurrentRequest = String.Empty;
                        hardwareContext.CurrentRequestAttemptCount = 0;
                        if (hardwareContext.CurrentListRequestType != ListType.None)
                        {
                            // Wakes a waiting list thread with this error as a hard error, which
                            // makes SendList end the list.
                            SetListRequestResult(hardwareContext, error, null);
                        }
                        RaiseEvent(type, error, false, null, hardwareContext.HardwareId);
                    }
                    return;
                }

                // A plain poll goes out only when the controller has no pending response and no
                // pending request.
                SendPoll(hardwareContext.HardwareId);
                _isReceivingMessage = true;
                WaitReceive();
            }
            catch (Exception ex)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "PollingTimerCallback", null, ex);
            }
            finally
            {
                lock (_syncPolling)
                {
                    // The timer is not rearmed after a disconnect, even when this tick was still
                    // running while it happened.
                    if (_isPolling)
                    {
                        _pollingTimer.Change(OperationTimeout, OperationTimeout);
                    }
                }
            }
        }

        /// <summary>
        /// Queues a request instead of sending it; the timer sends it on the controller's turn.
        /// Only one request per controller may be pending at a time.
        /// </summary>
        private void SendRequest(int hardwareId, BaseMessage message)
        {
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            // The check and the claim of the slot happen under the controller's lock, so two
            // callers cannot both claim it. The loser gets an exception, which the public commands
            // turn into an error event.
            lock (hardwareContext.SyncRequest)
            {
                if (hardwareContext.CurrentRequestType == MessageType.None)
                {
                    hardwareContext.CurrentRequestType = message.Type;
                }
                else
                {
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareId));
                }
            }

            try
            {
                // The controller's address always overrides whatever the message carried.
                message.Address = hardwareContext.Address;
                // Encoded once here and resent unchanged on every retry.
                hardwareContext.CurrentRequest = Protocol.EncodeMessage(message);
                hardwareContext.CurrentRequestAttemptCount = 0;
            }
            catch
            {
                // If encoding fails the claim is undone, so the controller is not left looking
                // busy with nothing to send.
                hardwareContext.CurrentRequestType = MessageType.None;
                hardwareContext.CurrentRequest = String.Empty;
                hardwareContext.CurrentRequestAttemptCount = 0;
                throw;
            }
        }

        /// <summary>
        /// Unlike SendRequest, there is no busy check. A new response replaces any pending one and
        /// restarts its retry count.
        /// </summary>
        private void SendResponse(int hardwareId, IMessageData data, ControlData controlData)
        {
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            try
            {
                var message = MessageFactory.Create(data);
                message.SetControlData(controlData);
                message.Address = hardwareContext.Address;
                hardwareContext.SendResponse = true;
                hardwareContext.CurrentResponse = Protocol.EncodeMessage(message);
                hardwareContext.ResponseCount = 0;
            }
            catch
            {
                hardwareContext.SendResponse = false;
                hardwareContext.CurrentResponse = String.Empty;
                hardwareContext.ResponseCount = 0;
                throw;
            }
        }

        /// <summary>
        /// The trace is written only after Network.Send returns, so a send that throws leaves no
        /// Software trace entry.
        /// </summary>
        private void SendMessage(string message)
        {
            Network.Send(message);
            LogNetworkTrace(message, "Software", Network.Info);
        }

        private void SendPoll(int hardwareId)
        {
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            var poll = new PollData();
            // The default message is left out while an access inquiry is open and until the
            // controller has answered at least once.
            if (hardwareContext.IsInquiringAccess || !hardwareContext.IsInitialized)
            {
                poll.DefaultMessage = DefaultMessageType.None;
            }
            else
            {
                poll.DefaultMessage = DefaultMessage;
            }
            var message = MessageFactory.Create(poll);
            message.Address = hardwareContext.Address;
            string content = Protocol.EncodeMessage(message);
            SendMessage(content);
        }

        public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            Exception error = null;

            // Looked up outside the try block, so an unknown hardwareId throws to the caller
            // instead of raising an event.
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            try
            {
                SendResponse(hardwareId, data, controlData);
            }
            catch (Exception ex)
            {
                // A null error in the event only means the response was queued, not that the
                // controller accepted it.
                error = ex;
            }
            finally
            {
                // Libera imediatamente a proxima consulta de acesso
                hardwareContext.IsInquiringAccess = false;

                RaiseEvent(MessageType.AccessResponse, error, false, null, hardwareId);
            }
        }

        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            try
            {
                // On success no event is raised here. The controller's acknowledgement is absorbed
                // in OnReceiveCompleted.
                SendResponse(hardwareId, data, controlData);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ConfirmCollectRecord, ex, false, null, hardwareId);
            }
        }

        private void ConfirmEndAccess(int hardwareId, ControlData controlData)
        {
            try
            {
                var data = new ConfirmEndAccessData();
                SendResponse(hardwareId, data, controlData);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ConfirmEndAccess, ex, false, null, hardwareId);
            }
        }

        //Comando 33 - Preenche relogio DST
        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            // Like the other commands below, this returns once the request is queued. The outcome
            // arrives later as an event, from OnReceiveCompleted or from the poller after
            // MAX_ATTEMPTS.
            try
            {
                var request = MessageFactory.Create(data);
                SendRequest(hardwareId, request);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId);
            }
        }

        //Comando 35 - Preenche parametros gerais
        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {       
                SendRequest(hardwareId, MessageFactory.Create(data));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetGeneralConfig, ex, false, null, hardwareId);
            }
        }

        //Comando 36 - Adiciona Funcao
        public override void AddFunction(int hardwareId, AddFunctionData data)
        {
            try
            {
                SendRequest(hardwareId, MessageFactory.Create(data));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AddFunction, ex, false, null, hardwareId);
            }
        }

        //Comando 43 - Status da Placa
        public override void InquireStatus(int hardwareId)
        {
            try
            {
                SendRequest(hardwareId, MessageFactory.Create(new InquireStatusData()));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.InquireStatus, ex, false, null, hardwareId);
            }
        }

        //Comando 51 - Remove Credencial
        public override void RemoveCredential(int hardwareId, RemoveCredentialData data)
        {
            try
            {
                var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
                // Any DigitCount the caller set is replaced by the controller's MaxDigitCount.
                data.DigitCount = hardwareContext.MaxDigitCount;
                SendRequest(hardwareId, MessageFactory.Create(data));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveCredential, ex, false, null, hardwareId);
            }
        }

        //Comando 55 - Ativa/Desativa Equipamento
        public override void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data)
        {
            try
            {
                SendRequest(hardwareId, MessageFactory.Create(data));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ActivateOrDeactivateEquipment, ex, false, null, hardwareId);
            }
        }

        //Comando 59 - Limpa Programacao de Credenciais
        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                SendRequest(hardwareId, MessageFactory.Create(data));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearCredentialProgramming, ex, false, null, hardwareId);
            }
        }

        private void SetReceive()
        {
            lock (_syncReceive)
            {
                _isReceivingMessage = false;
                // PulseAll releases the timer thread from Monitor.Wait in WaitReceive. It then
                // sees the cleared flag and leaves its loop.
                Monitor.PulseAll(_syncReceive);
            }
        }

        private void WaitReceive()
        {
            lock (_syncReceive)
            {
                while (_isReceivingMessage)
                {
                    // Monitor.Wait returns false when RECEIVE_TIMEOUT passes with no pulse.
                    // Clearing the flag then ends the loop, so a silent controller costs at most
                    // one timeout per tick.
                    if (!Monitor.Wait(_syncReceive, RECEIVE_TIMEOUT))
                    {
                        _isReceivingMessage = false;
                    }
                }
            }
        }
        #endregion

        #region ListRequests

        //Comando 70 - Lista Header
        public override void AddListHeader(int hardwareId, AddListHeaderData data)
        {
            try
            {
                //Sempre inicializa o header
                var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
                // The password and version are stored before the header request is queued. They
                // apply to later AddCredentialList items even if this request is refused or fails.
                hardwareContext.ListPassword = data.ListPassword;
                hardwareContext.ListVersion = data.ListVersion;
                SendRequest(hardwareId, MessageFactory.Create(data));
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AddListHeader, ex, false, null, hardwareId);
            }
        }

        //Comando 28 - Adiciona Lista de Credenciais
        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            // Looked up outside the try block, so an unknown hardwareId throws to the caller
            // instead of raising ListCompleted.
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
            try
            {
                var messages = new List<BaseMessage>();
                AddCredentialData data = null;
                foreach (var item in credentialList)
                {
                    data = new AddCredentialData();
                    data.Code = item.Code;
                    data.Password = item.Password;
                    // Each item takes its digit count and list password and version from the
                    // context, not from the CredentialVO.
                    data.DigitCount = hardwareContext.MaxDigitCount;
                    data.ListStatus = true;
                    data.ListPassword = hardwareContext.ListPassword;
                    data.ListVersion = hardwareContext.ListVersion;
                    messages.Add(MessageFactory.Create(data));
                }
                SendList(hardwareId, ListType.Credential, messages);
            }
            catch (Exception ex)
            {
                var args = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Credential);
                RaiseListCompleted(args);
            }
        }

        //Comando 42 - Adiciona Lista de Funcoes
        public override void AddFunctionList(int hardwareId, List<FunctionVO> functionList)
        {
            try
            {
                var messages = new List<BaseMessage>();
                AddFunctionData data = null;
                foreach (var item in functionList)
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
                    messages.Add(MessageFactory.Create(data));
                }
                SendList(hardwareId, ListType.Function, messages);
            }
            catch (Exception ex)
            {
                var args = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Function);
                RaiseListCompleted(args);
            }
        }

        //Comando 52 - Remove Lista de Credenciais
        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
            try
            {
                var messages = new List<BaseMessage>();
                RemoveCredentialData data = null;
                foreach (var item in credentialList)
                {
                    data = new RemoveCredentialData();
                    data.Code = item.Code;                    
                    data.DigitCount = hardwareContext.MaxDigitCount;
                    messages.Add(MessageFactory.Create(data));
                }
                // Passes operation as false, which is handed to ValidateEmptyList and carried in
                // every progress and completion event for this list.
                SendList(hardwareId, ListType.Credential, messages, false);
            }
            catch (Exception ex)
            {
                var args = new CommunicationListCompletedEventArgs(ex, false, null, CommunicationId, hardwareId, ListType.Credential);
                RaiseListCompleted(args);
            }
        }

        public override void CancelList(int hardwareId)
        {
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            // Sets only a flag. The list thread checks it before each item and in its retry loop,
            // so the item already in flight still completes.
            lock (hardwareContext.SyncListRequest)
            {
                if (hardwareContext.CurrentListRequestType != ListType.None)
                {
                    hardwareContext.ListRequestCancelled = true;
                }
            }
        }

        private void SendList(int hardwareId, ListType listRequestType, List<BaseMessage> messages, bool operation = true)
        {
            // When ValidateEmptyList returns false, no list is started.
            if (!ValidateEmptyList(messages.Count, hardwareId, listRequestType, operation))
            {
                return;
            }

            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            // Allows only one list per controller at a time. The exception reaches the caller's
            // catch block, which raises ListCompleted with it.
            lock (hardwareContext.SyncListRequest)
            {
                if (hardwareContext.CurrentListRequestType == ListType.None)
                {
                    hardwareContext.CurrentListRequestType = listRequestType;
                }
                else
                {
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareId));
                }
            }

             // The delegate runs asynchronously on a thread-pool thread and SendList returns at
             // once. All results come back through the progress and completion events.
             new Action(() =>
            {
                Exception error = null;
                try
                {
                    // Result fields from the previous list are reset before the first item, so
                    // stale errors or a stale cancel do not affect this run.
                    hardwareContext.WaitingListResponse = true;
                    hardwareContext.ListRequestResultError = null;
                    hardwareContext.ListRequestResultInvalidMessageError = null;
                    hardwareContext.ListRequestCancelled = false;
                    hardwareContext.ListRequestResultState = null;
                    
                    CommunicationListProgressChangedEventArgs progressArgs = null;
                    
                    //--Envia a lista
                    for (int i = 0; i < messages.Count; i++)
                    {
                        //Verifica se o usuario cancelou a lista
                        if (hardwareContext.ListRequestCancelled)
                        {
                            break;
                        }

                        int attempts = 0;
                         do
                         {
                            // The flag is set before the request is queued. A reply that arrives
                            // before WaitListRequestResult starts then clears it, and the wait
                            // returns at once instead of missing it.
                            hardwareContext.WaitingListResponse = true;
                            // Throws if a standalone command already holds the request slot. The
                            // catch below ends the list with that error.
                            SendRequest(hardwareId, messages[i]);
                            // This blocks with no timeout until OnReceiveCompleted answers through
                            // SetListRequestResult. If the poller gives up on the request after
                            // MAX_ATTEMPTS, it releases this wait with an error.
                            WaitListRequestResult(hardwareContext);
                             ++attempts;

                         } while (attempts < MAX_ATTEMPTS && hardwareContext.ListRequestResultInvalidMessageError != null && hardwareContext.ListRequestResultError == null && !hardwareContext.ListRequestCancelled);

                         // A hard error, from the receive path, a disconnect or the poller giving
                         // up, stops the whole list.
                         if (hardwareContext.ListRequestResultError != null)
                        {
                            error = hardwareContext.ListRequestResultError;
                            break;
                        }

                        // Raised once per item, whether it succeeded or was rejected, with its
                        // index i and the total count.
                        progressArgs = new CommunicationListProgressChangedEventArgs(hardwareContext.ListRequestResultInvalidMessageError, hardwareContext.ListRequestCancelled, hardwareContext.ListRequestResultState, CommunicationId, hardwareId, listRequestType, i, messages.Count, messages[i].Data, operation);
                        RaiseListProgressChanged(progressArgs);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // The list type is cleared before the completion event, so a handler can start
                    // another list on this controller.
                    hardwareContext.CurrentListRequestType = ListType.None;
                    var args = new CommunicationListCompletedEventArgs(error, hardwareContext.ListRequestCancelled, hardwareContext.ListRequestResultState, CommunicationId, hardwareId, listRequestType, operation);
                    RaiseListCompleted(args);
                }
            }).BeginInvoke(null, null);
        }

        private void SetListRequestResult(HardwareContext hardwareContext, Exception error, Exception listItemError)
        {
            lock (hardwareContext.SyncListRequestResult)
            {
                // The flag is cleared under the same lock the waiter holds around its check, so
                // the pulse cannot be lost between its check and its wait.
                hardwareContext.WaitingListResponse = false;
                hardwareContext.ListRequestResultError = error;
                hardwareContext.ListRequestResultInvalidMessageError = listItemError;
                Monitor.PulseAll(hardwareContext.SyncListRequestResult);
            }
        }

        private void WaitListRequestResult(HardwareContext hardwareContext)
        {
            lock (hardwareContext.SyncListRequestResult)
            {
                // The loop rechecks the flag after each wake-up, so a pulse with the flag still
                // set does not end the wait.
                while (hardwareContext.WaitingListResponse)
                {
                    Monitor.Wait(hardwareContext.SyncListRequestResult);
                }
            }
        }

        #endregion
    }
}
