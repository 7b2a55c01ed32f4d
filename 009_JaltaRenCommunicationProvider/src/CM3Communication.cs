/*
 * Drives a chain of controllers and terminals over one base connection plus seven per-port socket
 * clients on ports 3001 to 3007, turning public calls into scheduled requests, list transfers and
 * replies. Requests wait in each HardwareContext slot until InternalPollingTimerCallback sends
 * them on the base Network and retries them on timeout. Incoming frames enter OnReceiveCompleted.
 * Replies to software requests go to completion or list-state handling, and hardware-initiated
 * frames go to ProcessHardwareControlledMessage. Collect records are kept by message number until
 * ConfirmCollectRecord settles the commands they acknowledge, and _connectionStatus pauses the
 * watchdog and keep-alive while a connect or disconnect chain runs.
 */
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Exceptions;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Entities;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider.CM3;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Comunicação com o protocolo CM3
    /// </summary>
    public class CM3Communication : Communication
    {
        /// <summary>
        /// Period in milliseconds of the connection watchdog timer; it also scales the keep-alive
        /// period below.
        /// </summary>
        private const int CHECK_CONNECTION_TIMEOUT = 50;

        /// <summary>
        /// Maximum characters of firmware or bootloader content per packet. A 2500-character image
        /// becomes ceil(2500 / 1020) = 3 packets of 1020, 1020 and 460 characters.
        /// </summary>
        private const int DATA_PACKET_SIZE = 1020;

        /// <summary>
        /// Default polling period in milliseconds; each tick either sends a scheduled request or
        /// checks a pending one for timeout.
        /// </summary>
        private const int INTERNAL_POLLING_TIMEOUT = 250;

        /// <summary>
        /// Polling period used after the base connection answers IsBusy, while the wait-status
        /// inquiry is outstanding.
        /// </summary>
        private const int COMMAND_WAIT_TIMEOUT = 1450;

        /// <summary>
        /// Errors tolerated on one list item before UpdateListStateAfterMessageReceived stops
        /// resending it and reports its progress with the error.
        /// </summary>
        private const int CURRENT_LIST_MESSAGE_REQUEST_TRIES_MAX_VALUE = 3;

        /// <summary>
        /// 50 × 215 = 10750 ms between keep-alive checks of the address-0 context.
        /// </summary>
        private const int KEEP_ALIVE_PORT3000_TIMEOUT = CHECK_CONNECTION_TIMEOUT * 215;

        /// <summary>
        /// Created stopped. ActivatePolling and ShutdownPolling arm and disarm it, and its callback
        /// disarms it first, so every tick must be rearmed explicitly.
        /// </summary>
        private Timer _internalPollingTimer;

        /// <summary>
        /// Tracks whether the polling timer is armed, under _syncContext, so repeated
        /// ActivatePolling calls do not restart a running period.
        /// </summary>
        private bool _isPoolActive;

        /// <summary>
        /// Temporary address-0 context created when the base connection answers IsBusy. While it is
        /// set, incoming replies are bound to it instead of being matched by number or address, and
        /// the polling tick processes only it.
        /// </summary>
        private HardwareContext _waitHardwareContext;

        /// <summary>
        /// Confirmations taken from each CollectRecord frame, keyed by that frame's message number,
        /// waiting for ConfirmCollectRecord; a later frame with the same number replaces the entry.
        /// </summary>
        private Dictionary<char, List<CM3CollectConfirmationVO>> _collectRecordToConfirm = new Dictionary<char, List<CM3CollectConfirmationVO>>();

        /// <summary>
        /// Guards _collectRecordToConfirm between the receive path that fills it and
        /// ConfirmCollectRecord that drains it.
        /// </summary>
        private readonly object _syncCollectRecord = new object();

        /// <summary>
        /// Guards _isPoolActive together with the timer change that goes with it.
        /// </summary>
        private readonly object _syncContext = new object();

        /// <summary>
        /// Serializes keep-alive callbacks with the stop and restart of their own timer.
        /// </summary>
        private readonly object _syncKeepAlivePort3000 = new object();

        /// <summary>
        /// When true, the next CollectRecord frame runs the new-collect-record check; it is cleared
        /// by that frame and re-armed by the status timer and controller bootloader sends.
        /// </summary>
        private bool _isFirstCollectRecord = true;

        /// <summary>
        /// True while a connect or disconnect chain is in progress. Connect and Disconnect set it
        /// under _syncConnectionStatus, the completion handlers clear it at the end of their
        /// chains, and the timers skip their work while it is set.
        /// </summary>
        private bool _connectionStatus;

        /// <summary>
        /// Makes the test-and-set of _connectionStatus in Connect and Disconnect atomic.
        /// </summary>
        private readonly object _syncConnectionStatus = new object();

        /// <summary>
        /// One context per port from 3001 to 3007, each pairing its own socket client and protocol
        /// with timestamp, error and last-reply state.
        /// </summary>
        private List<NetworkContext> _networkContexts = new List<NetworkContext>();

        private Timer _checkConnectionTimer;

        private Timer _keepAlivePort3000Timer;

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="CM3Communication" />.
        /// </summary>
        /// <param name="config">Objeto de configuração da comunicação.</param>
        public CM3Communication(CommunicationConfig config) : base(config)
        {
            INetworkClient network = null;
            IHardwareProtocol protocol = null;
            // Seven contexts are built, one per port; all share this instance's handlers, which
            // tell them apart by the Id carried in the event arguments.
            for (int port = 3001; port <= 3007; port++)
            {
                network = new SocketClient(config.Host, port);
                network.ConnectCompleted += OnConnectCompleted;
                network.DisconnectCompleted += OnDisconnectCompleted;
                network.SendCompleted += OnSendCompleted;
                network.ReceiveCompleted += OnReceiveCompleted;
                // Each port gets its own CM3Protocol instance, and frames received on that port
                // are decoded with it.
                protocol = new CM3Protocol(config);
                _networkContexts.Add(new NetworkContext(network, protocol));
            }

            // Starts stopped: polling begins only when a connection completes and ActivatePolling
            // arms it.
            _internalPollingTimer = new Timer(new TimerCallback(InternalPollingTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
            // The watchdog runs from construction every 50 ms but acts only while connected and no
            // chain is in progress.
            _checkConnectionTimer = new Timer(new TimerCallback(CheckConnectionTimerCallback), null, CHECK_CONNECTION_TIMEOUT, CHECK_CONNECTION_TIMEOUT);
            _keepAlivePort3000Timer = new Timer(new TimerCallback(KeepAlivePort3000TimerCallback), null, KEEP_ALIVE_PORT3000_TIMEOUT, KEEP_ALIVE_PORT3000_TIMEOUT);
        }

        /// <summary>
        /// Executa o processo para conectar no hardware, podendo ser a troca por uma nova porta caso a atual esteja ocupada.
        /// </summary>
        public override void Connect()
        {
            // Checking and setting under one lock stops two concurrent calls from both starting a
            // chain; an instance already connected, or one with a chain running, returns at once.
            lock (_syncConnectionStatus)
            {
                if (IsConnected || _connectionStatus)
                {
                    return;
                }

                _connectionStatus = true;
            }

            foreach (var context in _networkContexts)
            {
                context.ClearState();
            }

            IsConnected = false;
            IsCommunicating = false;

            // The chain starts with the last per-port context (port 3007); OnConnectCompleted then
            // moves toward port 3001 and finishes with the base Network, whose completion ends the
            // chain.
            NetworkContext networkContext = _networkContexts.LastOrDefault();
            if (networkContext != null)
            {
                networkContext.Network.Connect();
            }
        }

        /// <summary>
        /// Desconecta do Hardware.
        /// </summary>
        public override void Disconnect()
        {
            // Returns without effect while any connect or disconnect chain is in progress;
            // otherwise marks a chain as started so OnDisconnectCompleted closes the remaining
            // connections one by one.
            lock (_syncConnectionStatus)
            {
                if (_connectionStatus)
                {
                    return;
                }

                _connectionStatus = true;
            }

            // Polling stops first so no scheduled request is sent while the connections are
            // closing.
            ShutdownPolling();
            foreach (var context in _networkContexts)
            {
                context.ClearState();
            }

            // OnDisconnectCompleted drives the rest of the chain as each close completes.
            base.Disconnect();
        }

        /// <summary>
        /// Função de Callback do Timer para muança do status da conexão.
        /// </summary>
        /// <param name="state">Objeto do timer</param>
        protected override void ConnectionStatusTimerCallback(object state)
        {
            // While connected and communicating, the collect-record check is re-armed before the
            // base callback runs, so the next CollectRecord frame is tested again for
            // IsNewCollectRecord.
            if (IsConnected && IsCommunicating)
            {
                this._isFirstCollectRecord = true;
            }

            base.ConnectionStatusTimerCallback(state);
        }

        /// <summary>
        /// Invocado quando o método <see cref="Communication.Connect" /> completar.
        /// </summary>
        /// <param name="sender">Parâmetro não utilizado.</param>
        /// <param name="e">Argumentos que contém informações sobre a conclusão do processamento.</param>
        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();

            // The timestamp is refreshed on every connect completion, successful or not, so the
            // watchdog measures silence from the latest attempt.
            var context = _networkContexts.SingleOrDefault(p => p.Network.Id == e.Id);
            if (context != null)
            {
                context.TimeStamp = DateTime.UtcNow;
            }

            // During a chain, completions are ordered: per-port results pick the next port to try,
            // and only the base Network's result ends the chain and raises ConnectCompleted.
            if (this._connectionStatus)
            {
                if (e.Id == this.Network.Id)
                {
                    // A failed base connection still ends the chain and raises ConnectCompleted
                    // with its error, leaving IsConnected false.
                    if (e.Error == null && !this.IsConnected)
                    {
                        this.IsConnected = true;
                        // The status timer and polling start only on the transition to connected.
                        this.ConnectionStatusTimer.Change(this.ConnectionTimeout, this.ConnectionTimeout);
                        ActivatePolling();
                    }

                    this._connectionStatus = false;
                    base.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
                }
                else
                {
                    if (e.Error != null)
                    {
                        context.Error = e.Error;
                    }

                    // Picks the highest-numbered port context that is neither connected nor marked
                    // failed; e.g. after 3007 connects and 3006 fails, 3005 is tried next. Once
                    // all seven are connected or failed, the base Network is connected last.
                    var nextContextWithoutError = _networkContexts.LastOrDefault(p => p.Network.IsConnected == false && p.Error == null);
                    if (nextContextWithoutError == null)
                    {
                        this.Network.Connect();
                    }
                    else
                    {
                        nextContextWithoutError.Network.Connect();
                    }
                }
            }
            else
            {
                // Outside a chain this completes a watchdog reconnect or a retry's Reconnect; a
                // success rearms polling, which InternalPollingTimerCallback left off after
                // starting a retry.
                if (e.Error == null)
                {
                    ActivatePolling();
                }
            }
        }

        /// <summary>
        /// Invocado quando o método <see cref="Communication.Disconnect" /> completar.
        /// </summary>
        /// <param name="sender">Parâmetro não utilizado.</param>
        /// <param name="e">Argumentos que contém informações sobre a conclusão do processamento.</param>
        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();

            // Disconnect completions outside a chain, such as those the watchdog causes, are
            // ignored here; the watchdog reconnects those contexts on its next tick.
            if (this._connectionStatus)
            {
                if (e.Id == this.Network.Id)
                {
                    // Closing the base Network drops any request pending in the address-0 slot;
                    // Single throws if no address-0 context exists.
                    ClearHardwareMessageSlot(this.HardwareContexts.Single(x => x.Address == 0));
                }

                // Each completion closes the first per-port context still connected; only when
                // none remains is the instance marked disconnected, the status timer stopped, the
                // chain flag cleared and DisconnectCompleted raised.
                var nextContextWhichIsConnected = _networkContexts.FirstOrDefault(p => p.Network.IsConnected == true);
                if (nextContextWhichIsConnected == null)
                {
                    this.IsConnected = false;
                    this.IsCommunicating = false;
                    this.ConnectionStatusTimer.Change(-1, -1);
                    this._connectionStatus = false;
                    RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
                }
                else
                {
                    nextContextWhichIsConnected.Network.Disconnect();
                }
            }
        }

        /// <summary>
        /// Invocado quando o recebimento de dados completar.
        /// </summary>
        /// <param name="sender">Objeto que originou o evento.</param>
        /// <param name="e">Que contém informações sobre esse evento.</param>
        protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            // Changed to COMMAND_WAIT_TIMEOUT only when an IsBusy reply starts a wait-status
            // inquiry; the polling calls below use this value.
            int timoutPolling = INTERNAL_POLLING_TIMEOUT;
            BaseMessage message = null;

            // Faz o tratamento referente à Resposta da Mensagem.
            try
            {
                base.OnReceiveCompleted(sender, e);

                NetworkContext networkContext = null;
                HardwareContext hardwareContext = null;

                // Frames from the base Network are decoded with the base protocol; frames from a
                // per-port context use that context's protocol and refresh its timestamp, which
                // keeps the watchdog from closing it.
                if (e.Id == this.Network.Id)
                {
                    this.LogNetworkTrace(e.Message, "Hardware", this.Network.Info);
                    message = this.Protocol.DecodeMessage(e.Message);
                }
                else
                {
                    networkContext = _networkContexts.Single(p => p.Network.Id == e.Id);
                    if (networkContext.Network.IsSocketConected)
                    {
                        networkContext.TimeStamp = DateTime.UtcNow;
                    }

                    this.LogNetworkTrace(e.Message, "Hardware", networkContext.Network.Info);
                    message = networkContext.Protocol.DecodeMessage(e.Message);
                }

                // A null decode ends processing. The finally block re-enters this method only when
                // a message was decoded, so a null result also ends the chain of re-entries.
                if (message == null)
                {
                    return;
                }

                // Without a wait context, the frame is matched first to the slot whose outstanding
                // request number equals the frame's number, then by address; SingleOrDefault
                // throws if more than one context matches either test.
                if (this._waitHardwareContext == null)
                {
                    hardwareContext = this.HardwareContexts.SingleOrDefault(x => x.CurrentRequestNumber == message.Number);
                    if (hardwareContext == null)
                    {
                        hardwareContext = this.HardwareContexts.SingleOrDefault(x => x.Address == message.Address);
                    }

                    if (hardwareContext != null)
                    {
                        // char.MaxValue marks the slot as having no outstanding number, so a
                        // repeated frame with the same number falls back to the address match.
                        hardwareContext.CurrentRequestNumber = char.MaxValue;
                    }
                }
                else
                {
                    hardwareContext = this._waitHardwareContext;
                }

                RestartConnectionStatusChanged();

                // The Id is set before the control data is taken from the message; SendResponse
                // later finds the reply connection from the NetworkId of a message given this
                // control data.
                message.NetworkId = e.Id;

                ControlData controlData = message.GetControlData();

                // Remove as mensagens que não serão tratadas
                if (message.Data is CollectRecordData)
                {
                    CollectRecordData data = (CollectRecordData)message.Data;
                    // Returned-firmware-segment records are dropped and the count rewritten; e.g.
                    // 3 records of which 1 is such a segment leave RecordQuantity at 2.
                    data.Records.RemoveAll(x => x.AccessEvent == AccessEventType.ReturnedFirmwareSegment);
                    data.RecordQuantity = data.Records.Count;

                    // A collect frame left with no records is only acknowledged, and no
                    // CollectRecord event is raised for it.
                    if (data.RecordQuantity == 0 && hardwareContext != null)
                    {
                        SendAck(hardwareContext.HardwareId, message.GetControlData());
                        return;
                    }
                }

                // Replies to requests this software sent: polling is stopped while the reply is
                // applied and rearmed afterwards, so a tick cannot act on a slot being completed.
                if (message.IsSoftwareControl == true)
                {
                    ShutdownPolling();
                    
                    // Only replies on the base Network are applied; software-controlled frames
                    // arriving on a per-port context just rearm polling.
                    if (e.Id == this.Network.Id)
                    {
                        // IsBusy opens a wait: a temporary address-0 context sends
                        // InquireWaitStatusData and the poll period stretches to 1450 ms until
                        // another reply arrives.
                        if (message.Data is ResultData && ((ResultData)message.Data).Status == ResultStatusType.IsBusy)
                        {
                            int hardwareId = this.HardwareContexts.Single(x => x.Address == 0).HardwareId;
                            this._waitHardwareContext = new HardwareContext { Address = 0, HardwareId = hardwareId };

                            this.SendRequest(this._waitHardwareContext, new InquireWaitStatusData());

                            timoutPolling = COMMAND_WAIT_TIMEOUT;
                        }
                        else if (this._waitHardwareContext != null)
                        {
                            // The first non-busy reply during a wait completes the wait-status
                            // request and ends the wait, so the polling tick returns to all
                            // contexts.
                            CompleteSendRequest(message.Data, this._waitHardwareContext, controlData, e.Error, e.Cancelled, e.UserState);

                            this._waitHardwareContext = null;
                        }
                        else
                        {
                            HandleSoftwareControlledMessageReceived(e, message.Data, hardwareContext, controlData);
                        }
                    }

                    // Mantém o timer ativo para controle do tempo de comunicação.
                    ActivatePolling(timoutPolling);
                }
                else
                {
                    // Frames started by the hardware are handled with the context of the
                    // connection they arrived on.
                    ProcessHardwareControlledMessage(e, message, networkContext, hardwareContext, controlData);
                }
            }
            catch (Exception error)
            {
                // Errors are logged and swallowed so one bad frame does not stop the receive
                // handler; the finally block still rearms polling.
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "OnReceiveCompleted", null, error);
            }
            finally
            {
                ActivatePolling(timoutPolling);

                // A frame that came behind this one in the same read is still in the buffer.
                if (message != null)
                    OnReceiveCompleted(sender, new NetworkClientCompletedEventArgs(null, e.Cancelled, e.UserState, e.Id));
            }
        }

        /// <summary>
        /// Envia uma lista de crachás para o Equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="credentialList">Lista com os crachais a serem incluídos na base de crachás do Equipamento.</param>
        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                // Validating one sample message makes an unsupported hardware type throw
                // NotImplementedException to the caller before the list is built; other failures
                // are reported through ListCompleted.
                this.ValidateListMessageVersusHardware(hardwareId, new AddCredentialData());

                var messageList = new List<IMessageData>();
                AddCredentialData addCredential;
                foreach (var credential in credentialList)
                {
                    // DigitCount is the code's length in characters; a null Code throws here and
                    // is reported through ListCompleted.
                    addCredential = new AddCredentialData
                    {
                        Code = credential.Code,
                        Password = credential.Password,
                        DigitCount = credential.Code.Length
                    };

                    messageList.Add(addCredential);
                }

                // SendList only schedules the list; its items go out one per polling tick through
                // ProcessHardwareContextWithListPollTimeoutSend.
                this.SendList(hardwareId, ListType.AddCredential, messageList, true);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.AddCredential, true);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Envia uma lista de impressões digitais para o Equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="fingerprintList">Lista com as impressões digitais a serem incluídos na base do Equipamento.</param>
        public override void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                this.ValidateListMessageVersusHardware(hardwareId, new SendFingerprintData());

                var messageList = new List<IMessageData>();
                SendFingerprintData addFingerprint;
                // One message per fingerprint, in input order; an empty input reaches SendList
                // with zero messages and is handled there by ValidateEmptyList.
                foreach (var fingerprint in fingerprintList)
                {
                    addFingerprint = new SendFingerprintData
                    {
                        Code = fingerprint.Code,
                        Template = fingerprint.Template
                    };

                    messageList.Add(addFingerprint);
                }

                this.SendList(hardwareId, ListType.AddFingerprint, messageList);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.AddFingerprint, true);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Envia uma lista de supervisores para o Equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento.</param>
        /// <param name="supervisorList">Lista com os supervisores a serem incluídos na base do Equipamento.</param>
        public override void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList)
        {
            try
            {
                this.ValidateListMessageVersusHardware(hardwareId, new AddSupervisorData());

                var messageList = new List<IMessageData>();
                AddSupervisorData addCredential;
                foreach (var supervisor in supervisorList)
                {
                    addCredential = new AddSupervisorData
                    {
                        Code = supervisor.Code,
                        Password = supervisor.Password,
                        HasChangeDateAndTimePermission = supervisor.HasChangeDateAndTimePermission,
                        HasTechnicalMenuPermission = supervisor.HasTechnicalMenuPermission
                    };

                    messageList.Add(addCredential);
                }

                // The true flag goes on to ValidateEmptyList, as in AddCredentialList.
                this.SendList(hardwareId, ListType.AddSupervisor, messageList, true);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.AddSupervisor, true);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Remove uma lista de credenciais do equipamento
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="credentialList">Lista com as credenciais para remover do equipamento</param>
        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                this.ValidateListMessageVersusHardware(hardwareId, new RemoveCredentialData());

                var messageList = new List<IMessageData>();
                RemoveCredentialData removeCredentialData;
                foreach (var credential in credentialList)
                {
                    removeCredentialData = new RemoveCredentialData
                    {
                        Code = credential.Code,
                        DigitCount = credential.Code.Length
                    };

                    messageList.Add(removeCredentialData);
                }

                this.SendList(hardwareId, ListType.AddCredential, messageList);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.AddCredential, false);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Remove uma lista de impressões digitais do equipamento
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="fingerprintList">Lista com a impressões digitais para remover do equipamento</param>
        public override void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                this.ValidateListMessageVersusHardware(hardwareId, new RemoveFingerprintData());

                var messageList = new List<IMessageData>();
                RemoveFingerprintData removeFingerprintData;
                foreach (var fingerprint in fingerprintList)
                {
                    removeFingerprintData = new RemoveFingerprintData
                    {
                        Code = fingerprint.Code
                    };

                    messageList.Add(removeFingerprintData);
                }

                this.SendList(hardwareId, ListType.AddFingerprint, messageList, false);
            }
            catch (Exception error)
            {
                // This method has no separate NotImplementedException clause, so an unsupported
                // hardware type is reported through ListCompleted here rather than thrown to the
                // caller.
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.AddFingerprint, false);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Envia o firmware em lista para o equipamento solicitado
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informação do Firmware a ser enviado</param>
        public override void SendFirmware(int hardwareId, SendFirmwareOrBootloaderData data)
        {
            try
            {
                // Single throws for an unknown id; that exception is reported through
                // ListCompleted.
                HardwareContext hardwareContext = this.HardwareContexts.Single(p => p.HardwareId == hardwareId);
                // Terminals and controllers take different firmware message types, and validation
                // refuses a mismatch before any packet is built.
                if (hardwareContext.IsTerminal)
                {
                    this.ValidateListMessageVersusHardware(hardwareContext, new SendTerminalFirmwareData());
                }
                else
                {
                    this.ValidateListMessageVersusHardware(hardwareContext, new SendFirmwareData());
                }

                var messageList = new List<IMessageData>();
                // TotalPackets is written back into the caller's data object; an empty Content
                // gives 0 packets and an empty list.
                data.TotalPackets = (int)Math.Ceiling(data.Content.Length / (double)DATA_PACKET_SIZE);

                SendFirmwareOrBootloaderData sendFirmwareData = null;
                var dataQuantity = 0;
                for (int i = 1; i <= data.TotalPackets; i++)
                {
                    if (hardwareContext.IsTerminal)
                    {
                        sendFirmwareData = new SendTerminalFirmwareData();
                    }
                    else
                    {
                        sendFirmwareData = new SendFirmwareData();
                    }

                    sendFirmwareData.NumPacket = i;
                    sendFirmwareData.TotalPackets = data.TotalPackets;

                    // The last packet takes the remainder: for 2500 characters, packet 3 starts at
                    // 2040 and holds 460 characters, while packets 1 and 2 take exactly 1020 each.
                    if (i == data.TotalPackets)
                    {
                        sendFirmwareData.Content = data.Content.Substring(dataQuantity);
                    }
                    else
                    {
                        sendFirmwareData.Content = data.Content.Substring(dataQuantity, DATA_PACKET_SIZE);
                    }

                    // dataQuantity becomes the start offset of the next packet, 1020 × i after
                    // packet i.
                    dataQuantity = DATA_PACKET_SIZE * i;

                    messageList.Add(sendFirmwareData);
                }

                this.SendList(hardwareId, ListType.UpdateFirmware, messageList);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.UpdateFirmware, true);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Envia o bootloader em lista para o equipamento solicitado
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informação do Bootloader a ser enviado</param>
        public override void SendBootloader(int hardwareId, SendFirmwareOrBootloaderData data)
        {
            try
            {
                HardwareContext hardwareContext = this.HardwareContexts.Single(p => p.HardwareId == hardwareId);
                if (hardwareContext.IsTerminal)
                {
                    this.ValidateListMessageVersusHardware(hardwareId, new SendBootloaderDataToTerminal());
                }
                else
                {
                    this.ValidateListMessageVersusHardware(hardwareId, new SendBootloaderData());
                }

                var messageList = new List<IMessageData>();
                data.TotalPackets = (int)Math.Ceiling(data.Content.Length / (double)DATA_PACKET_SIZE);

                SendFirmwareOrBootloaderData sendFirmwareData = null;
                // For a controller, the next CollectRecord frame runs the new-collect-record check
                // again.
                if (!hardwareContext.IsTerminal)
                {
                    this._isFirstCollectRecord = true;
                }

                var dataQuantity = 0;
                for (int i = 1; i <= data.TotalPackets; i++)
                {
                    if (hardwareContext.IsTerminal)
                    {
                        // Terminal bootloader packets carry the terminal's address inside the
                        // message data.
                        sendFirmwareData = new SendBootloaderDataToTerminal { Address = (short)hardwareContext.Address };
                    }
                    else
                    {
                        sendFirmwareData = new SendBootloaderData();
                    }

                    sendFirmwareData.NumPacket = i;
                    sendFirmwareData.TotalPackets = data.TotalPackets;

                    if (i == data.TotalPackets)
                    {
                        sendFirmwareData.Content = data.Content.Substring(dataQuantity);
                    }
                    else
                    {
                        sendFirmwareData.Content = data.Content.Substring(dataQuantity, DATA_PACKET_SIZE);
                    }

                    dataQuantity = DATA_PACKET_SIZE * i;

                    messageList.Add(sendFirmwareData);
                }

                this.SendList(hardwareId, ListType.UpdateBootloader, messageList);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                var completedEventArgs = new CommunicationListCompletedEventArgs(
                    error, false, null, this.CommunicationId, hardwareId, ListType.UpdateBootloader, true);
                this.RaiseListCompleted(completedEventArgs);
            }
        }

        /// <summary>
        /// Cancela a lista atual.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        public override void CancelList(int hardwareId)
        {
            HardwareContext hardwareContext = this.HardwareContexts.First(x => x.HardwareId == hardwareId);
            // Only a list in progress can be cancelled; the next polling tick sees the flag,
            // raises ListCompleted with cancelled true and resets the list. First throws if the id
            // is unknown.
            if (hardwareContext.ListState.HasValue)
            {
                hardwareContext.ListRequestCancelled = true;
            }
        }

        /// <summary>
        /// Solicita o status atual das operações.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        public override void InquireOperationStatus(int hardwareId)
        {
            try
            {
                InquireOperationStatusData inquireData = new InquireOperationStatusData();
                // SendRequest only places the message in the slot; the reply arrives later as an
                // event raised by CompleteSendRequest. Failure to schedule, such as another
                // command in progress, is raised at once as an event carrying the error.
                this.SendRequest(hardwareId, inquireData);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.InquireOperationStatus, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Solicita o status do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        public override void InquireStatus(int hardwareId)
        {
            try
            {
                InquireStatusData inquireData = new InquireStatusData();
                // Accepted for both terminals and controllers by ValidateMessageVersusHardware.
                this.SendRequest(hardwareId, inquireData);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.InquireStatus, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Solicita o status estendido do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        public override void InquireExtendedStatus(int hardwareId)
        {
            try
            {
                InquireExtendedStatusData inquireData = new InquireExtendedStatusData();
                // Accepted for both hardware kinds, like InquireStatus.
                this.SendRequest(hardwareId, inquireData);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.InquireExtendedStatus, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Solicita que um registro seja confirmado, fazendo com que o mesmo seja descartado da memória do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Objeto de envio da solicitação.</param>
        /// <param name="controlData">Dados de controle da mensagem a ser respondida.</param>
        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            Exception exception = null;
            // The ack is sent before the pending confirmations are settled, so it goes out even if
            // settling later throws.
            this.SendAck(hardwareId, controlData);

            lock (this._syncCollectRecord)
            {
                // Entries were stored by ProcessHardwareControlledMessage under the CollectRecord
                // frame's number; a number with no entry gets only the ack.
                if (_collectRecordToConfirm.ContainsKey(controlData.Number))
                {
                    foreach (CM3CollectConfirmationVO confirmation in _collectRecordToConfirm[controlData.Number])
                    {
                        exception = null;
                        // Single throws if a confirmation names a hardware id with no context.
                        HardwareContext hardwareContext = HardwareContexts.Single(p => p.HardwareId == confirmation.HardwareId);

                        if (confirmation.RequestMessageType != null)
                        {
                            switch (confirmation.RequestMessageType.Value)
                            {
                                case MessageType.GetFirmwareData:
                                    {
                                        // Firmware data confirmations only report progress, using
                                        // the processed and sent counts the record carried.
                                        CommunicationListProgressChangedEventArgs updateEvents = new CommunicationListProgressChangedEventArgs(
                                            null, false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.UpdateFirmware, confirmation.ItemsProcessedCount, confirmation.ItemsSentCount, null, true);
                                        this.RaiseListProgressChanged(updateEvents);
                                        continue;
                                    }

                                case MessageType.UpdateFirmware:
                                    {
                                        // A firmware update confirmation ends the UpdateFirmware
                                        // list successfully and frees the slot.
                                        ClearHardwareMessageSlot(hardwareContext);
                                        var accessResponseCompletedEvent = new CommunicationListCompletedEventArgs(
                                            null, false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.UpdateFirmware, true);
                                        this.RaiseListCompleted(accessResponseCompletedEvent);
                                        continue;
                                    }

                                // Completes the pending clear with a NotBusy result, carrying an
                                // error when IsInvalidMessage treats the record's event as a
                                // failure.
                                case MessageType.ClearFingerprintsProgramming:
                                    {
                                        if (this.IsInvalidMessage(confirmation.AccessEventType))
                                        {
                                            // The error applies only to this confirmation; it is
                                            // reset for each confirmation in the loop.
                                            exception = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, confirmation.RequestMessageType));
                                        }

                                        this.CompleteSendRequest(new ResultData { Status = ResultStatusType.NotBusy }, hardwareContext, controlData, exception, false, null);
                                        continue;
                                    }

                                case MessageType.RemoveFingerprint:
                                    {
                                        if (this.IsInvalidMessage(confirmation.AccessEventType))
                                        {
                                            exception = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, confirmation.RequestMessageType));
                                        }

                                        // Inside a list, a failed removal ends the whole list with
                                        // the error; otherwise the result with its processed count
                                        // goes to CompleteSendRequest, which advances the list or
                                        // raises the single-command event.
                                        if (hardwareContext.ListState != null)
                                        {
                                            if (exception != null)
                                            {
                                                hardwareContext.ListState = null;
                                                ClearHardwareMessageSlot(hardwareContext);
                                                var removeFingerprintCompletedEvent1 = new CommunicationListCompletedEventArgs(
                                                    exception, false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.AddFingerprint, false);
                                                this.RaiseListCompleted(removeFingerprintCompletedEvent1);
                                            }
                                            else
                                            {
                                                CompleteSendRequest(new ResultData { Status = ResultStatusType.NotBusy, ProcessedCount = confirmation.ItemsProcessedCount }, hardwareContext, controlData, exception, false, null);
                                            }
                                        }
                                        else
                                        {
                                            this.CompleteSendRequest(new ResultData { Status = ResultStatusType.NotBusy, ProcessedCount = confirmation.ItemsProcessedCount }, hardwareContext, controlData, exception, false, null);
                                        }

                                        continue;
                                    }

                                case MessageType.AddCredential:
                                    {
                                        if (this.IsInvalidMessage(confirmation.AccessEventType))
                                        {
                                            // Capacity reached maps to
                                            // ListCapacityReachedMaximumValueException; the other
                                            // invalid events get the generic could-not-be-sent
                                            // error.
                                            if (confirmation.AccessEventType == AccessEventType.CapacityReachedMaximumValue)
                                            {
                                                exception = new ListCapacityReachedMaximumValueException();
                                            }
                                            else
                                            {
                                                exception = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, confirmation.RequestMessageType));
                                            }
                                        }

                                        if (hardwareContext.ListState != null)
                                        {
                                            if (exception != null)
                                            {
                                                hardwareContext.ListState = null;
                                                ClearHardwareMessageSlot(hardwareContext);
                                                var removeFingerprintCompletedEvent2 = new CommunicationListCompletedEventArgs(
                                                    exception, false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.AddCredential, false);
                                                this.RaiseListCompleted(removeFingerprintCompletedEvent2);
                                            }
                                            else
                                            {
                                                CompleteSendRequest(new ResultData { Status = ResultStatusType.NotBusy, ProcessedCount = confirmation.ItemsProcessedCount }, hardwareContext, controlData, exception, false, null);
                                            }
                                        }
                                        else
                                        {
                                            this.CompleteSendRequest(new ResultData { Status = ResultStatusType.NotBusy, ProcessedCount = confirmation.ItemsProcessedCount }, hardwareContext, controlData, exception, false, null);
                                        }

                                        continue;
                                    }
                            }
                        }

                        // For other request types, an invalid event drops the list state, so
                        // CompleteSendRequest raises a single-command event with the error instead
                        // of advancing a list.
                        if (this.IsInvalidMessage(confirmation.AccessEventType))
                        {
                            exception = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, hardwareContext.CurrentListRequestType));
                            hardwareContext.ListState = null;
                        }

                        // FullMemory is one of the invalid events, so the list state is already
                        // cleared before the capacity error is raised through ListCompleted.
                        if (confirmation.AccessEventType == AccessEventType.FullMemory)
                        {
                            ClearHardwareMessageSlot(hardwareContext);
                            var fullCapacityCompletedEvent = new CommunicationListCompletedEventArgs(
                                new ListCapacityReachedMaximumValueException(), false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.AddFingerprint, true);
                            this.RaiseListCompleted(fullCapacityCompletedEvent);
                        }
                        else
                        {
                            CompleteSendRequest(new ResultData { Status = ResultStatusType.NotBusy, ProcessedCount = confirmation.ItemsProcessedCount }, hardwareContext, controlData, exception, false, null);
                        }
                    }

                    // Removing the entry means a second confirmation for the same number sends
                    // only the ack.
                    _collectRecordToConfirm.Remove(controlData.Number);
                }
            }
        }

        /// <summary>
        /// Define a data e hora do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações da data e hora atual.</param>
        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                // Validation allows this only for controllers; for a terminal,
                // NotImplementedException reaches the caller.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SetDateTimeDST, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Informar as impressões digitais de um colaborador que deve ser removida da memória do Equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações da impressão digital.</param>
        public override void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
        {
            try
            {
                // Accepted for either hardware kind; on a terminal with no list open it completes
                // through a collect-record confirmation rather than the direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.RemoveFingerprint, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Configura as informações gerais do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Parâmetros gerais do Equipamento.</param>
        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {
                // Terminal-only; a controller gets NotImplementedException. On a terminal it waits
                // for a collect-record confirmation.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SetGeneralConfig, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Seta o endereço MAC do equipamento protocolo TCP/IP.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Endereço MAC.</param>
        public override void SetMACAddress(int hardwareId, SetMACAddressData data)
        {
            try
            {
                // Accepted for either hardware kind by validation.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SetMACAddress, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Seta o IP, Gateway, Subnet Mask e TCP/IP Port do equipamento protocolo TCP/IP.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Parâmetros solicitados.</param>
        public override void SetIpGatewaySubnetMask(int hardwareId, SetIpGatewaySubnetMaskData data)
        {
            try
            {
                // Controller-only; a terminal gets NotImplementedException.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SetIpGatewaySubnetMask, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Solicita liberação de acesso.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações da liberação.</param>
        public override void AllowAnAccess(int hardwareId, AllowAnAccessData data)
        {
            try
            {
                // Terminal-only; with no list open it is completed through a collect-record
                // confirmation instead of the direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.AllowAnAccess, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia o segmento com informações de terminais que ficam associados ao equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        public override void SetMapOfTerminals(int hardwareId)
        {
            try
            {
                // Carries no caller data and is accepted only for controllers.
                var data = new SetMapOfTerminalsData();
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SetMapOfTerminals, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Seta um endereco ao terminal.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informacoes do Terminal.</param>
        public override void SetTerminalAddress(int hardwareId, SetTerminalAddressData data)
        {
            try
            {
                // Terminal-only; a controller gets NotImplementedException.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SetTerminalAddress, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia uma impressão digital para o equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações da Impressão Digital.</param>
        public override void SendFingerprint(int hardwareId, SendFingerprintData data)
        {
            try
            {
                // Terminal-only; completion waits for a collect-record confirmation when no list
                // is open.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.SendFingerprint, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Formata a memória de credenciais, impressões, mensagens de sistema e de usuários do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void MemoryFormat(int hardwareId, MemoryFormatData data)
        {
            try
            {
                // Controller-only; a terminal gets NotImplementedException.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.MemoryFormat, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar memória de:  Textos de Usuários, textos de Sistema, Impressões, Credenciais, Supervisores.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearAllProgramming(int hardwareId, ClearAllProgrammingData data)
        {
            try
            {
                // Terminal-only; on timeout this type is sent up to 5 times instead of 3.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearAllProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar programações dos terminais: definições de relé, tipo de botoeira.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearCommandsProgramming(int hardwareId, ClearCommandsProgrammingData data)
        {
            try
            {
                // Terminal-only, completed by its direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearCommandsProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar programações dos terminais: tipos de credenciais, quantidade de digitos,  teclas cor do leitor.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                // Terminal-only; completion waits for a collect-record confirmation when no list
                // is open.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearCredentialProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar Programação dos terminais: Níveis de comparação da digital,  exigência de múltiplas leituras da digital.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data)
        {
            try
            {
                // Terminal-only, sent up to 5 times on timeout, and completed through
                // ConfirmCollectRecord's ClearFingerprintsProgramming branch.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearFingerprintsProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar programação dos terminais: programação relativa à identificações, teclado. 
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearFunctionsProgramming(int hardwareId, ClearFunctionsProgrammingData data)
        {
            try
            {
                // Terminal-only, completed by its direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearFunctionsProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar programação do terminais: Autorização para supervisor, exigência de confirmação da senha do supervisor. 
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data)
        {
            try
            {
                // Terminal-only, completed by its direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearSupervisorProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar programação do terminais: Mensagens de Sistema e Usuários.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearSystemMessagesProgramming(int hardwareId, ClearSystemMessagesProgrammingData data)
        {
            try
            {
                // Terminal-only, completed by its direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearSystemMessagesProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Limpar programação do terminais: Mensagens informadas pelo usuário.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ClearUserMessagesProgramming(int hardwareId, ClearUserMessagesProgrammingData data)
        {
            try
            {
                // Terminal-only, completed by its direct reply.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ClearUserMessagesProgramming, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Adiciona um supervisor.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void AddSupervisor(int hardwareId, AddSupervisorData data)
        {
            try
            {
                // AddSupervisor is not among the types ValidateMessageVersusHardware checks, so it
                // passes validation for either hardware kind.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                // The error is raised under AddSupervisor.
                this.RaiseEvent(MessageType.AddSupervisor, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Adiciona um novo crachá.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void AddCredential(int hardwareId, AddCredentialData data)
        {
            try
            {
                // Terminal-only; when no list is open its completion comes from a collect-record
                // confirmation.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.AddCredential, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Remove um crachá.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void RemoveCredential(int hardwareId, RemoveCredentialData data)
        {
            try
            {
                // Accepted for either hardware kind; collect records reporting AddCredential while
                // this is pending are relabelled as RemoveCredential.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.RemoveCredential, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Solicita o desbloqueio e liberação do equipamento para ser utilizado.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        public override void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data)
        {
            try
            {
                // Terminal-only; completion waits for a collect-record confirmation when no list
                // is open.
                this.SendRequest(hardwareId, data);
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception error)
            {
                this.RaiseEvent(MessageType.ActivateOrDeactivateEquipment, error, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// E enviado ao software quando inquirido pelo equipamento sobre a liberação para efetuar acesso
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Informações do Terminal.</param>
        /// <param name="controlData">Informações do Terminal.</param>
        public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            Exception exception = null;
            try
            {
                // A reply sent at once with the hardware's control data instead of being
                // scheduled; it is also stored so a repeated AccessRequest gets the same answer.
                this.SendResponse(hardwareId, data, controlData);
            }
            catch (Exception error)
            {
                exception = error;
            }
            finally
            {
                // The event is raised in every case, with a null error on success.
                this.RaiseEvent(MessageType.AccessResponse, exception, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Salva o firmware atualizado no terminal
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        public override void SaveFirmwareOnTerminal(int hardwareId)
        {
            Exception exception = null;
            try
            {
                SaveFirmwareOnTerminalData data = new SaveFirmwareOnTerminalData();
                // Terminal-only; NotImplementedException is caught with everything else and
                // delivered through the event in finally, which also fires on success.
                this.SendRequest(hardwareId, data);
            }
            catch (Exception error)
            {
                exception = error;
            }
            finally
            {
                this.RaiseEvent(MessageType.SaveFirmwareOnTerminal, exception, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia uma mensagem ao equipamento para confirmar o collectRecord e descartar os registros presentes da memória do hardware.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento a receber a mensagem.</param>
        /// <param name="controlData">Dados de controle da mensagem a ser respondida.</param>
        public void SendNewCollectRecord(int hardwareId, ControlData controlData)
        {
            SendNewCollectRecordData data = new SendNewCollectRecordData();
            // Sent as a reply with the CollectRecord frame's control data, so it is also kept for
            // resending when the frame repeats.
            this.SendResponse(hardwareId, data, controlData);
        }

        /// <summary>
        /// Ativa o pool interno para responder às solicitações de comunicação.
        /// </summary>
        /// <param name="timeout">Número de milissegundos que o timer aguardará antes de invocar o método passado no construtor. Especifique Timeout.Infinite para impedir o reinício do contador. Especifique zero (0) para reiniciar o contador imediatamente.</param>
        private void ActivatePolling(int timeout = INTERNAL_POLLING_TIMEOUT)
        {
            lock (this._syncContext)
            {
                // Does nothing if polling is already armed, so a different timeout asked for while
                // armed is not applied; the IsBusy path calls ShutdownPolling first so its 1450 ms
                // period takes effect.
                if (!this._isPoolActive)
                {
                    this._internalPollingTimer.Change(timeout, timeout); // Inicia o timer que controla a comunicação.
                    this._isPoolActive = true;
                }
            }
        }

        /// <summary>
        /// Desativa o pool interno para de responder às solicitações de comunicação.
        /// </summary>
        private void ShutdownPolling()
        {
            lock (this._syncContext)
            {
                if (this._isPoolActive)
                {
                    this._internalPollingTimer.Change(Timeout.Infinite, Timeout.Infinite); // Interrompe o timer que controla a comunicação.
                    this._isPoolActive = false;
                }
            }
        }

        /// <summary>
        /// Insere uma mensagem em um contexto que representa um Hardware.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="request">A mensagem do Request.</param>
        /// <param name="attemptNumber">Número de tentativas a ser feito.</param>
        /// <param name="messageNumber">Número da mensagem a ser enviada.</param>
        /// <param name="currentRequestType">Tipo de solicitação.</param>
        private void InsertMessageIntoHardwareSlot(HardwareContext hardwareContext, string request, int attemptNumber, char messageNumber, MessageType currentRequestType)
        {
            hardwareContext.CurrentRequest = request;
            hardwareContext.CurrentRequestAttemptCount = attemptNumber;
            hardwareContext.CurrentRequestNumber = messageNumber;
            hardwareContext.CurrentRequestType = currentRequestType;
            // MessageScheduled makes the next polling tick send CurrentRequest on the base
            // Network.
            hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.MessageScheduled;

            // Computed after the type is stored; it decides whether the direct reply completes the
            // request or a later collect-record confirmation does.
            hardwareContext.CurrentRequestRequiresConfirmationOnCollect = this.CommandRequiresCollectConfirmation(hardwareContext, currentRequestType);
        }

        /// <summary>
        /// Obtém uma indicação se essa comando utiliza a listagem de Registros de Acesso.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="currentRequestType">Tipo de solicitação.</param>
        /// <returns>Uma indicação se essa comando utiliza a listagem de Registros de Acesso.</returns>
        private bool CommandRequiresCollectConfirmation(HardwareContext hardwareContext, MessageType currentRequestType)
        {
            bool commandRequiresConfirmationOnCollect;
            // Controllers never wait for a collect confirmation.
            if (!hardwareContext.IsTerminal)
            {
                commandRequiresConfirmationOnCollect = false;
            }
            else
            {
                switch (currentRequestType)
                {
                    case MessageType.ClearAllProgramming:
                    case MessageType.ClearCredentialProgramming:
                    case MessageType.ClearFingerprintsProgramming:
                    case MessageType.SetDateTimeDST:
                    case MessageType.SetGeneralConfig:
                    case MessageType.AddCredential:
                    case MessageType.RemoveCredential:
                    case MessageType.ActivateOrDeactivateEquipment:
                    case MessageType.AllowAnAccess:
                    case MessageType.SendFingerprint:
                    case MessageType.RemoveFingerprint:
                    case MessageType.SaveFirmwareOnTerminal:
                        // Open and close list frames complete by their direct reply; the listed
                        // commands otherwise wait for a confirmation, including list items in
                        // SendData. E.g. AddCredential on a terminal in SendData returns true.
                        if (hardwareContext.ListState == HardwareContext.ListStateTypeEnum.OpenList ||
                            hardwareContext.ListState == HardwareContext.ListStateTypeEnum.CloseList)
                        {
                            commandRequiresConfirmationOnCollect = false;
                        }
                        else
                        {
                            commandRequiresConfirmationOnCollect = true;
                        }

                        break;
                    default:
                        commandRequiresConfirmationOnCollect = false;
                        break;
                }
            }

            return commandRequiresConfirmationOnCollect;
        }

        /// <summary>
        /// Limpa o Contexto de Hardware.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        private static void ClearHardwareMessageSlot(HardwareContext hardwareContext)
        {
            // Returns the slot to Idle without touching CurrentRequestNumber or ListState; callers
            // that end a list clear ListState themselves.
            hardwareContext.CurrentRequestType = 0;
            hardwareContext.CurrentRequest = string.Empty;
            hardwareContext.CurrentRequestAttemptCount = 0;
            hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.Idle;
            hardwareContext.WaitingListResponse = false;
            hardwareContext.CurrentRequestTimer.Reset();
        }

        /// <summary>
        /// Completa uma solicitação de envio.
        /// </summary>
        /// <param name="messageData">Objeto de dados da mensagem.</param>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="controlData">Dados de controle da mensagem.</param>
        /// <param name="error">Erro ocorrido na operação.</param>
        /// <param name="cancelled">Uma indicação de que a operação foi cancelada.</param>
        /// <param name="userState">Estado do usuário.</param>
        private void CompleteSendRequest(IMessageData messageData, HardwareContext hardwareContext, ControlData controlData, Exception error, bool cancelled, object userState)
        {
            // Tratamento de listas.
            if (this._waitHardwareContext == null && hardwareContext.ListState != null)
            {
                // An InquireOperationStatus reply during a list leaves the list state unchanged.
                if (hardwareContext.CurrentRequestType != MessageType.InquireOperationStatus)
                {
                    // Inside a list and outside a wait, no per-message event is raised; the list
                    // state machine reports progress and completion instead.
                    this.UpdateListStateAfterMessageReceived(hardwareContext, error);
                }

                ClearHardwareMessageSlot(hardwareContext);
            }
            else
            {
                // The type is read before ClearHardwareMessageSlot resets it, so the event carries
                // the completed request's type.
                MessageType messageType = hardwareContext.CurrentRequestType;
                ClearHardwareMessageSlot(hardwareContext);
                this.RaiseEvent(messageType, error, cancelled, userState, hardwareContext.HardwareId, messageData, controlData);
            }
        }

        /// <summary>
        /// Função de Callback do Timer para Verificação da Conexão.
        /// </summary>
        /// <param name="state">Objeto do timer</param>
        private void CheckConnectionTimerCallback(object state)
        {
            // Runs every 50 ms but acts only while connected and no chain is in progress.
            if ((this.IsConnected == true) && (!this._connectionStatus))
            {
                DateTime now = DateTime.UtcNow;
                foreach (var context in this._networkContexts)
                {
                    if (context.Network.IsConnected == true)
                    {
                        // A connected context silent longer than ConnectionTimeout since its last
                        // receive or connect completion is closed; a later tick finds it
                        // disconnected and reconnects it.
                        if ((now - context.TimeStamp).TotalMilliseconds > ConnectionTimeout)
                        {
                            context.Network.Disconnect();
                        }
                    }
                    else
                    {
                        // Disconnected contexts get Connect on each tick while the outer condition
                        // holds.
                        context.Network.Connect();
                    }
                }
            }
        }

        /// <summary>
        /// Função de Callback do timer para Keep Alive de Hardware
        /// </summary>
        /// <param name="state">Objeto do timer</param>
        private void KeepAlivePort3000TimerCallback(object state)
        {
            lock (_syncKeepAlivePort3000)
            {
                // The timer is stopped while the check runs and restarted at the end, so a slow
                // check cannot overlap the next one.
                _keepAlivePort3000Timer.Change(-1, -1);

                if ((this.IsConnected == true) && (!this._connectionStatus))
                {
                    try
                    {
                        if (this.HardwareContexts != null)
                        {
                            // Single throws when there is no address-0 context; the catch logs it
                            // and the timer is still restarted.
                            var hardwareContextMaster = this.HardwareContexts.Single(x => x.Address == 0);

                            // Terminals counted as busy: inactive mode, a list that is absent or
                            // not empty, a list state set and a slot that is not idle. Any such
                            // terminal suppresses the keep-alive.
                            var hardwareContextTerminal = this.HardwareContexts.Where(x => x.IsTerminal &&
                                                                                x.OperationMode.HasValue &&
                                                                                x.OperationMode.Value == EquipmentModeTypeEnum.Inactive &&
                                                                                (x.ListMessages == null || (x.ListMessages != null && x.ListMessages.Count > 0)) &&
                                                                                x.ListState.HasValue &&
                                                                                x.HardwareState != HardwareContext.HardwareStateTypeEnum.Idle).ToList();

                            if (hardwareContextTerminal == null ||
                                (hardwareContextTerminal != null && hardwareContextTerminal.Count == 0))
                            {
                                // The master's list must be absent or not empty; an empty list
                                // suppresses the inquiry.
                                if (hardwareContextMaster.ListMessages == null ||
                                    hardwareContextMaster.ListMessages != null && hardwareContextMaster.ListMessages.Count > 0)
                                {
                                    if (hardwareContextMaster.OperationMode.HasValue &&
                                        hardwareContextMaster.OperationMode.Value == EquipmentModeTypeEnum.Inactive)
                                    {
                                        if (hardwareContextMaster.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle)
                                        {
                                            // The master is inquired only when inactive and idle,
                                            // so the keep-alive does not compete with a request
                                            // already in its slot.
                                            InquireOperationStatusData data = new InquireOperationStatusData();
                                            this.SendRequest(hardwareContextMaster.HardwareId, data);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "KeepAlivePort3000TimerCallback", null, error);
                    }
                }

                _keepAlivePort3000Timer.Change(KEEP_ALIVE_PORT3000_TIMEOUT, KEEP_ALIVE_PORT3000_TIMEOUT);
            }
        }

        /// <summary>
        /// Trata uma mensagem recebida do Hardware.
        /// </summary>
        /// <param name="e">Argumentos contendo as informações da comunicação.</param>
        /// <param name="messageData">Objeto contendo os dados da mensagem.</param>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="controlData">Dados de controle.</param>
        private void HandleSoftwareControlledMessageReceived(NetworkClientCompletedEventArgs e, IMessageData messageData, HardwareContext hardwareContext, ControlData controlData)
        {
            // Tratamento de listas.
            if (hardwareContext.ListState != null && hardwareContext.CurrentRequestType != MessageType.InquireOperationStatus)
            {
                // Within a list only ResultData replies are applied; other data leaves the slot
                // waiting, so the timeout logic resends the item.
                if (messageData is ResultData)
                {
                    var resultData = (ResultData)messageData;
                    Exception criticalError = e.Error;
                    // Any status other than NotBusy becomes an error naming the list type,
                    // including IsBusy and HardwareOffline, which the switch then ignores.
                    if (resultData.Status != ResultStatusType.NotBusy)
                    {
                        criticalError = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, hardwareContext.CurrentListRequestType));
                    }

                    switch (resultData.Status)
                    {
                        case ResultStatusType.NotBusy:
                            {
                                // When the item waits for a collect confirmation, success is
                                // applied by ConfirmCollectRecord instead of here.
                                if (hardwareContext.CurrentRequestRequiresConfirmationOnCollect == false)
                                {
                                    this.UpdateListStateAfterMessageReceived(hardwareContext, null);
                                }

                                break;
                            }

                        case ResultStatusType.SystemError:
                            {
                                // A system error during a firmware or bootloader list ends the
                                // whole list at once.
                                if (hardwareContext.CurrentListRequestType == ListType.UpdateFirmware ||
                                    hardwareContext.CurrentListRequestType == ListType.UpdateBootloader)
                                {
                                    this.CompleteListFromResultMessage(hardwareContext, criticalError);
                                }
                                else if (hardwareContext.CurrentListRequestType == ListType.AddCredential && resultData.ErrorCode == ErrorCodeType.CapacityReachedMaximumValue)
                                {
                                    // Capacity reached on a credential list ends the list with
                                    // ListCapacityReachedMaximumValueException.
                                    hardwareContext.ListState = null;

                                    ClearHardwareMessageSlot(hardwareContext);
                                    var completedEventArgs = new CommunicationListCompletedEventArgs(
                                        new ListCapacityReachedMaximumValueException(), false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.AddCredential, true);
                                    this.RaiseListCompleted(completedEventArgs);
                                }
                                else
                                {
                                    // Other system errors go through the retry counter: the same
                                    // item is resent until the tries limit, then reported as
                                    // failed progress.
                                    this.UpdateListStateAfterMessageReceived(hardwareContext, criticalError);
                                }

                                break;
                            }

                        case ResultStatusType.IsBusy:
                            break;
                        case ResultStatusType.HardwareOffline:
                            break;
                    }

                    // The slot stays busy for items waiting on a confirmation, so the polling tick
                    // keeps waiting or times out.
                    if (hardwareContext.CurrentRequestRequiresConfirmationOnCollect == false)
                    {
                        ClearHardwareMessageSlot(hardwareContext);
                    }
                }
            }
            else
            {
                // Outside a list, a reply completes the command unless a collect-record
                // confirmation is expected.
                if (hardwareContext.CurrentRequestRequiresConfirmationOnCollect == false)
                {
                    this.CompleteSendRequest(messageData, hardwareContext, controlData, e.Error, e.Cancelled, e.UserState);
                }
            }
        }

        /// <summary>
        /// Processa uma mensagem controlada pelo Hardware.
        /// </summary>
        /// <param name="e">Argumentos contendo as informações da comunicação.</param>
        /// <param name="message">A mensagem.</param>
        /// <param name="networkContext">Um contexto correspondendo à rede.</param>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="controlData">Dados de controle da mensagem.</param>
        private void ProcessHardwareControlledMessage(NetworkClientCompletedEventArgs e, BaseMessage message, NetworkContext networkContext, HardwareContext hardwareContext, ControlData controlData)
        {
            // The context is looked up again by the frame's address, replacing the one matched by
            // request number; Single throws for an unknown address.
            hardwareContext = HardwareContexts.Single(p => p.Address == message.Address);
            // A frame repeating the last answered number gets the stored reply again, up to 3
            // times: ResponseCount 0, 1 and 2 resend, and a fourth repeat is processed as a new
            // frame. With no reply stored yet, the repeat is dropped.
            if (networkContext.CurrentResponseNumber == message.Number && networkContext.ResponseCount < 3)
            {
                if (networkContext.SendResponse)
                {
                    networkContext.Network.Send(networkContext.CurrentResponse);
                    this.LogNetworkTrace(networkContext.CurrentResponse, "Software", networkContext.Network.Info);
                    networkContext.ResponseCount++;
                }

                return;
            }

            // Cleared before dispatch; a reply sent while handling this frame sets it again
            // through SendResponse.
            networkContext.SendResponse = false;

            // Frame types outside these four cases are neither acknowledged nor raised.
            switch (message.Type)
            {
                case MessageType.Empty:
                    EmptyData emptyData = (EmptyData)message.Data;
                    hardwareContext.ExistsRecord = emptyData.ExistsRecord;
                    hardwareContext.OperationMode = emptyData.OperationModeType;

                    // Each terminal's mode is read from the controller's table at the terminal's
                    // address.
                    foreach (var context in this.HardwareContexts.Where(p => p.IsTerminal))
                    {
                        context.OperationMode = emptyData.TerminalOperationModeType[context.Address];
                    }

                    this.SendAck(hardwareContext.HardwareId, controlData);

                    break;
                case MessageType.AccessRequest:
                    // Not acknowledged here; the application answers through AccessResponse with
                    // the control data.
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                    break;
                case MessageType.TerminalStatus:
                    this.SendAck(hardwareContext.HardwareId, controlData);
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                    break;
                // The acknowledgement waits for ConfirmCollectRecord, which the application calls
                // after handling the raised event.
                case MessageType.CollectRecord:
                    {
                        CollectRecordData data = (CollectRecordData)message.Data;

                        // Only the first CollectRecord after the flag is armed is checked; a frame
                        // not marked new gets SendNewCollectRecord as its reply.
                        if (this._isFirstCollectRecord == true)
                        {
                            this._isFirstCollectRecord = false;

                            if (data.IsNewCollectRecord == false)
                            {
                                this.SendNewCollectRecord(hardwareContext.HardwareId, controlData);
                            }
                        }

                        lock (this._syncCollectRecord)
                        {
                            var listConfirmationVO = new List<CM3CollectConfirmationVO>();
                            foreach (var collectRecord in data.Records)
                            {
                                // Records map to terminal contexts by TerminalNumber; a record for
                                // an unknown address produces no confirmation.
                                HardwareContext hardwareContextConfig = HardwareContexts.SingleOrDefault(x => x.Address == collectRecord.TerminalNumber);
                                // Impedance events update intrusion state of the terminal when
                                // its context exists.
                                if (hardwareContextConfig != null && (collectRecord.AccessEvent == AccessEventType.ImpedanceVariation || collectRecord.AccessEvent == AccessEventType.NormalImpedance || collectRecord.AccessEvent == AccessEventType.BrokenImpedance))
                                {
                                    if (collectRecord.AccessEvent == AccessEventType.BrokenImpedance)
                                    {
                                        hardwareContextConfig.IntrusionDetected = true;
                                        hardwareContextConfig.IsActuated = false;
                                    }
                                    else if (collectRecord.AccessEvent == AccessEventType.ImpedanceVariation)
                                    {
                                        hardwareContextConfig.IsActuated = true;
                                    }
                                    else if (collectRecord.AccessEvent == AccessEventType.NormalImpedance)
                                    {
                                        hardwareContextConfig.IntrusionDetected = false;
                                        hardwareContextConfig.IsActuated = false;
                                    }
                                }

                                if (hardwareContextConfig != null)
                                {
                                    // An AddCredential record arriving while the terminal's
                                    // current request is RemoveCredential is relabelled, so the
                                    // type comparison below matches the pending removal.
                                    if (collectRecord.RequestMessageType == MessageType.AddCredential && hardwareContextConfig.CurrentRequestType == MessageType.RemoveCredential)
                                    {
                                        collectRecord.RequestMessageType = MessageType.RemoveCredential;
                                    }

                                    // A record becomes a confirmation when it is an addCredential
                                    // event for the pending request type, an invalid event while a
                                    // list runs, a firmware update or firmware data record, or an
                                    // invalid event for a fingerprint-programming clear.
                                    if (((collectRecord.AccessEvent == AccessEventType.addCredential && collectRecord.RequestMessageType == hardwareContextConfig.CurrentRequestType) ||
                                        this.IsInvalidMessage(collectRecord.AccessEvent) && hardwareContextConfig.ListState.HasValue) ||
                                        ((collectRecord.RequestMessageType == MessageType.UpdateFirmware ||
                                        collectRecord.RequestMessageType == MessageType.GetFirmwareData) ||
                                        (this.IsInvalidMessage(collectRecord.AccessEvent) && collectRecord.RequestMessageType == MessageType.ClearFingerprintsProgramming)))
                                    {
                                        var collectConfirmationVO = new CM3CollectConfirmationVO(
                                            hardwareContextConfig.HardwareId, collectRecord.ListRecordedQuantity, collectRecord.ListSentQuantity, collectRecord.RequestMessageType, collectRecord.AccessEvent);
                                        listConfirmationVO.Add(collectConfirmationVO);
                                    }
                                }
                            }

                            // A repeated frame number replaces the earlier confirmations instead
                            // of adding to them.
                            if (this._collectRecordToConfirm.ContainsKey(controlData.Number))
                            {
                                _collectRecordToConfirm[controlData.Number] = listConfirmationVO;
                            }
                            else
                            {
                                _collectRecordToConfirm.Add(controlData.Number, listConfirmationVO);
                            }
                        }

                        RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;
                    }
            }
        }

        /// <summary>
        /// Completa a comunicação de uma lista a partir de uma mensagem de resultado.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="error">Erro ocorrido na operação.</param>
        private void CompleteListFromResultMessage(HardwareContext hardwareContext, Exception error)
        {
            ListType currentListType = hardwareContext.CurrentListRequestType;
            // The credential flag comes from the last list message type, and the cancel flag is
            // passed through unchanged.
            var completedEventArgs = new CommunicationListCompletedEventArgs(
                error, hardwareContext.ListRequestCancelled, null, this.CommunicationId, hardwareContext.HardwareId, currentListType, hardwareContext.CurrentListMessageType == MessageType.AddCredential);
            this.RaiseListCompleted(completedEventArgs);

            // The slot is freed only on error.
            if (error != null)
            {
                ClearHardwareMessageSlot(hardwareContext);
            }

            hardwareContext.ListState = null;
        }

        /// <summary>
        /// Atualiza o estado da Lista apos receber um retorno.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="error">Erro ocorrido na operação.</param>
        private void UpdateListStateAfterMessageReceived(HardwareContext hardwareContext, Exception error)
        {
            ListType currentListRequestType = hardwareContext.CurrentListRequestType;
            switch (hardwareContext.ListState)
            {
                case null:
                    break;
                case HardwareContext.ListStateTypeEnum.Finished:
                    break;
                case HardwareContext.ListStateTypeEnum.OpenList:
                    // The next polling tick sends the item at the current index.
                    hardwareContext.ListState = HardwareContext.ListStateTypeEnum.SendData;
                    break;
                case HardwareContext.ListStateTypeEnum.SendData:
                case HardwareContext.ListStateTypeEnum.WaitingCollectConfirmation:
                    // Records the item's request type, which later sets the credential flag of the
                    // completion event.
                    hardwareContext.CurrentListMessageType = hardwareContext.CurrentRequestType;
                    hardwareContext.ListState = HardwareContext.ListStateTypeEnum.SendData;
                    if (error == null)
                    {
                        this.UpdateListProgress(hardwareContext, error, currentListRequestType);
                    }
                    else if (hardwareContext.CurrentListInvalidMessageCount < CURRENT_LIST_MESSAGE_REQUEST_TRIES_MAX_VALUE)
                    {
                        // Errors are retried: the count goes 0, 1, 2, 3 with the same item resent
                        // each time, and the next error reports it through UpdateListProgress with
                        // the error, which moves on.
                        hardwareContext.CurrentListInvalidMessageCount++;
                    }
                    else
                    {
                        this.UpdateListProgress(hardwareContext, error, currentListRequestType);
                    }

                    break;
                case HardwareContext.ListStateTypeEnum.CloseList:
                    // A list completed from CloseList reports isAddCredential false and stays
                    // Finished until the next poll clears its state.
                    CommunicationListCompletedEventArgs completedEventArgs = new CommunicationListCompletedEventArgs(
                        null, hardwareContext.ListRequestCancelled, null, this.CommunicationId, hardwareContext.HardwareId, currentListRequestType, false);
                    this.RaiseListCompleted(completedEventArgs);
                    hardwareContext.ListState = HardwareContext.ListStateTypeEnum.Finished;
                    break;
            }
        }

        /// <summary>
        /// Atualiza o progresso do processamento a partir de dados recebidos.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="error">Erro ocorrido na operação.</param>
        /// <param name="currentListRequestType">Tipo de solicitação corrente.</param>
        private void UpdateListProgress(HardwareContext hardwareContext, Exception error, ListType currentListRequestType)
        {
            IMessageData userState = null;
            // The current item is attached as user state when the list has items.
            if (hardwareContext.ListMessages.Count > 0)
            {
                userState = hardwareContext.ListMessages.ElementAt(hardwareContext.CurrentListMessageIndex);
            }

            // Progress reports the current zero-based index, so after the first of 5 items it
            // reports 0 of 5.
            var progressChanged = new CommunicationListProgressChangedEventArgs(
                error, hardwareContext.ListRequestCancelled, null, this.CommunicationId, hardwareContext.HardwareId, currentListRequestType, hardwareContext.CurrentListMessageIndex, hardwareContext.ListMessages.Count, userState, (hardwareContext.CurrentRequestType == MessageType.AddCredential || hardwareContext.CurrentRequestType == MessageType.SendFingerprint));
            this.RaiseListProgressChanged(progressChanged);

            // Reinicia o número de tentativas.
            hardwareContext.CurrentListInvalidMessageCount = 0;

            // Verifica se a lista terminou.
            if (hardwareContext.ListMessages.Count == hardwareContext.CurrentListMessageIndex + 1)
            {
                // The last item is reached when index + 1 equals the count, e.g. index 4 of 5
                // items.
                bool isAddCredential = false;
                if (hardwareContext.CurrentListMessageType.HasValue)
                {
                    if (hardwareContext.CurrentListMessageType.Value == MessageType.AddCredential)
                    {
                        isAddCredential = true;
                    }
                }

                var completedEventArgs2 = new CommunicationListCompletedEventArgs(
                    null, hardwareContext.ListRequestCancelled, null, this.CommunicationId, hardwareContext.HardwareId, currentListRequestType, isAddCredential);

                ClearHardwareMessageSlot(hardwareContext);
                // The state is Finished before ListCompleted is raised; the next polling tick
                // resets it to null, and the index stays on the last item.
                hardwareContext.ListState = HardwareContext.ListStateTypeEnum.Finished;
                this.RaiseListCompleted(completedEventArgs2);
            }
            else
            {
                // Seta como próxima mensagem da lista.
                hardwareContext.CurrentListMessageIndex++;
            }
        }

        /// <summary>
        /// Função de Callback do Timer para Pooling.
        /// </summary>
        /// <param name="state">Objeto do timer</param>
        private void InternalPollingTimerCallback(object state)
        {
            Util.SetCulture();
            // Stopping first makes each tick run once; the finally block rearms polling unless a
            // retry started a reconnect.
            ShutdownPolling();

            bool isFinished = false;
            try
            {
                if (this._waitHardwareContext == null)
                {
                    // Contexts are visited in order; a context that starts a reconnect stops the
                    // loop, leaving later contexts for a later tick.
                    foreach (HardwareContext hardwareContext in this.HardwareContexts)
                    {
                        isFinished = ProcessHardwareContextPollTimeout(hardwareContext);
                        if (isFinished == true)
                        {
                            break;
                        }

                        // After the slot step, a context with a list may schedule its next list
                        // frame, which the following tick sends.
                        if (hardwareContext.ListState != null && !isFinished)
                        {
                            this.ProcessHardwareContextWithListPollTimeoutSend(hardwareContext);
                        }
                    }
                }
                else
                {
                    // During a wait only the temporary context is processed, so all other slots
                    // hold until the wait ends.
                    this.ProcessHardwareContextPollTimeout(this._waitHardwareContext);
                }
            }
            catch (Exception error)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "InternalPollingTimerCallback", null, error);
            }
            finally
            {
                // After a reconnect polling stays off; OnConnectCompleted rearms it when that
                // reconnect succeeds outside a chain.
                if (!isFinished)
                {
                    ActivatePolling();
                }
            }
        }

        /// <summary>
        /// Processa o timeout do pooling de um Contexto de Hardware com List State.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <returns>Se foi detectado Timeout.</returns>
        private bool ProcessHardwareContextWithListPollTimeoutSend(HardwareContext hardwareContext)
        {
            bool isFinished = false;
            bool isAddCredential = false;
            if (hardwareContext.ListRequestCancelled == false)
            {
                // A frame is scheduled only when the list has items, no response is pending and
                // the list is not waiting for a collect confirmation.
                if (hardwareContext.ListMessages.Count > 0 &&
                    hardwareContext.WaitingListResponse == false &&
                    hardwareContext.ListState != null &&
                    hardwareContext.ListState != HardwareContext.ListStateTypeEnum.WaitingCollectConfirmation)
                {
                    switch (hardwareContext.ListState)
                    {
                        case HardwareContext.ListStateTypeEnum.OpenList:
                            hardwareContext.WaitingListResponse = true;
                            OpenListData openList = new OpenListData();
                            openList.MessageType = MessageType.AddCredential;
                            this.SendRequest(hardwareContext, openList);                            
                            break;
                        case HardwareContext.ListStateTypeEnum.SendData:
                            // Nothing is sent once the index reaches the count.
                            if (hardwareContext.CurrentListMessageIndex < hardwareContext.ListMessages.Count)
                            {
                                // SendRequest accepts list frames whatever the slot state, because
                                // ListState is set.
                                this.SendRequest(hardwareContext.HardwareId, hardwareContext.ListMessages[hardwareContext.CurrentListMessageIndex]);
                                hardwareContext.WaitingListResponse = true;
                            }

                            break;
                        case HardwareContext.ListStateTypeEnum.CloseList:
                            hardwareContext.WaitingListResponse = true;
                            CloseListData closeList = new CloseListData();
                            closeList.MessageType = MessageType.AddCredential;
                            this.SendRequest(hardwareContext.HardwareId, closeList);
                            break;
                        // Finished is consumed here: the list state goes to null and the method
                        // reports the list as finished.
                        case HardwareContext.ListStateTypeEnum.Finished:
                            hardwareContext.CurrentListMessageType = null;
                            isFinished = true;
                            hardwareContext.ListState = null;
                            break;
                    }
                }
            }
            else
            {
                // A cancelled list completes with cancelled true and isAddCredential false, and
                // the cancel flag is reset for the next list.
                CommunicationListCompletedEventArgs completedEventArgs = new CommunicationListCompletedEventArgs(
                    null, hardwareContext.ListRequestCancelled, null, this.CommunicationId, hardwareContext.HardwareId, hardwareContext.CurrentListRequestType, isAddCredential);
                this.RaiseListCompleted(completedEventArgs);

                hardwareContext.ListState = null;
                hardwareContext.ListRequestCancelled = false;
                isFinished = true;
                ClearHardwareMessageSlot(hardwareContext);
            }

            return isFinished;
        }

        /// <summary>
        /// Processa o timeout do pooling de um Contexto de Hardware.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <returns>Se foi detectado Timeout.</returns>
        private bool ProcessHardwareContextPollTimeout(HardwareContext hardwareContext)
        {
            bool isFinished = false;
            int numMaxTries = 3;
            switch (hardwareContext.HardwareState)
            {
                case HardwareContext.HardwareStateTypeEnum.MessageScheduled:
                    // Requests go out only on the base Network, not on the per-port contexts.
                    this.LogNetworkTrace(hardwareContext.CurrentRequest, "Software", this.Network.Info);
                    this.Network.Send(hardwareContext.CurrentRequest);
                    // The stopwatch measures time since this send for the timeout check below.
                    hardwareContext.CurrentRequestTimer.Restart();
                    hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.WaitingMessageResponse;

                    // A list item that expects a collect confirmation blocks further list frames
                    // until ConfirmCollectRecord moves the list on.
                    if (hardwareContext.ListState != null && hardwareContext.CurrentRequestRequiresConfirmationOnCollect == true)
                    {
                        hardwareContext.ListState = HardwareContext.ListStateTypeEnum.WaitingCollectConfirmation;
                    }

                    break;
                case HardwareContext.HardwareStateTypeEnum.WaitingMessageResponse:
                    int operationTimeoutAux = 0;
                    int operationTimeout = 0;
                    // The timeout is the message type's custom value when positive, else
                    // OperationTimeout; with a Null request type it stays 0, so any elapsed time
                    // counts as a timeout.
                    if (hardwareContext.CurrentRequestType != MessageType.Null)
                    {
                        operationTimeoutAux = MessageHelper.GetMessageInfo(hardwareContext.CurrentRequestType).CustomOperationTimeout;
                        operationTimeout = (operationTimeoutAux > 0) ? operationTimeoutAux : this.OperationTimeout;
                    }

                    if (hardwareContext.CurrentRequestTimer.ElapsedMilliseconds > operationTimeout)
                    {
                        // The attempt count starts at 1 when scheduled, so with 3 tries the
                        // request is sent on attempts 1 to 3 and the timeout after attempt 3 makes
                        // attempt 4 fail; the two clear types allow 5.
                        int attemptNumber = ++hardwareContext.CurrentRequestAttemptCount;
                        var messageType = hardwareContext.CurrentRequestType;
                        var message = hardwareContext.CurrentRequest;
                        var messageNumber = hardwareContext.CurrentRequestNumber;
                        ClearHardwareMessageSlot(hardwareContext);

                        if (messageType == MessageType.ClearAllProgramming || messageType == MessageType.ClearFingerprintsProgramming)
                        {
                            numMaxTries = 5;
                        }

                        if (attemptNumber > numMaxTries)
                        {
                            Exception error = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, messageType));
                            // The failure ends a running list through ListCompleted, or otherwise
                            // raises the single-command event with the error.
                            if (hardwareContext.ListState != null)
                            {
                                var completedEventArgs = new CommunicationListCompletedEventArgs(
                                    error, false, null, this.CommunicationId, hardwareContext.HardwareId, ListType.AddFingerprint, false);
                                this.RaiseListCompleted(completedEventArgs);
                                hardwareContext.ListState = null;
                            }
                            else
                            {
                                this.RaiseEvent(messageType, error, false, null, hardwareContext.HardwareId, null, null);
                            }
                        }
                        else
                        {
                            // The same encoded request and number are rescheduled and the base
                            // connection reconnected before the resend; returning true ends this
                            // tick and leaves polling off until the reconnect completes.
                            this.InsertMessageIntoHardwareSlot(hardwareContext, message, attemptNumber, messageNumber, messageType);
                            if (hardwareContext.ListState != null)
                            {
                                hardwareContext.WaitingListResponse = true;
                            }

                            this.Network.Reconnect();
                            isFinished = true;
                        }
                    }

                    break;
                // A scheduled list returns its slot to Idle once the list state has been cleared.
                case HardwareContext.HardwareStateTypeEnum.ListScheduled:
                    if (hardwareContext.ListState == null)
                    {
                        hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.Idle;
                    }

                    break;
                case HardwareContext.HardwareStateTypeEnum.Idle:
                    break;
            }

            return isFinished;
        }

        /// <summary>
        /// Envia uma mensagem para o Hardware.
        /// </summary>
        /// <param name="data">Dados técnicos da mensagem.</param>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        private void SendRequest(int hardwareId, IMessageData data)
        {
            // Single throws for an unknown id; the public wrappers turn that into an error event.
            HardwareContext hardwareContext = this.HardwareContexts.Single(p => p.HardwareId == hardwareId);
            this.SendRequest(hardwareContext, data);
        }

        /// <summary>
        /// Envia uma mensagem para o Hardware.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="data">Dados técnicos da mensagem.</param>
        private void SendRequest(HardwareContext hardwareContext, IMessageData data)
        {
            BaseMessage message = MessageFactory.Create(data);
            // Requests travel on the base Network and are encoded with its protocol, with the
            // target selected by the address inside the message.
            message.NetworkId = this.Network.Id;
            message.Address = hardwareContext.Address;

            try
            {
                this.ValidateMessageVersusHardware(hardwareContext.IsTerminal, message.Type, data);
                // The state check and slot write run under the context's lock, shared with
                // SendList, so two callers cannot both claim an idle slot.
                lock (hardwareContext.SyncRequest)
                {
                    // A busy slot is refused unless a list is active, which lets list frames be
                    // scheduled while the list holds the slot.
                    if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle || hardwareContext.ListState != null)
                    {
                        this.InsertMessageIntoHardwareSlot(hardwareContext, Protocol.EncodeMessage(message), 1, message.Number, message.Type);
                    }
                    else
                    {
                        throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareContext.HardwareId));
                    }
                }
            }
            catch (NotImplementedException error)
            {
                // Inside a list, an unsupported type ends the list through ListCompleted and frees
                // the slot; otherwise the exception goes up to the public method, which rethrows
                // it.
                if (hardwareContext.ListState != null)
                {
                    var currentListType = hardwareContext.CurrentListRequestType;
                    var completedEventArgs = new CommunicationListCompletedEventArgs(
                        error, false, null, this.CommunicationId, hardwareContext.HardwareId, currentListType, message.Type == MessageType.AddCredential);
                    this.RaiseListCompleted(completedEventArgs);
                }
                else
                {
                    throw;
                }

                ClearHardwareMessageSlot(hardwareContext);
            }
        }

        /// <summary>
        /// Valida uma mensagem versus o tipo de Hardware.
        /// </summary>
        /// <param name="isTerminal">Uma indicação se é um terminal.</param>
        /// <param name="messageType">Tipo da mensagem.</param>
        /// <param name="messageData">Objeto de dados da mensagem.</param>
        private void ValidateMessageVersusHardware(bool isTerminal, MessageType messageType, IMessageData messageData)
        {
            // Types not named in any case pass without a check.
            switch (messageType)
            {
                case MessageType.AccessResponse:
                case MessageType.ClearAllProgramming:
                case MessageType.ClearCommandsProgramming:
                case MessageType.ClearCredentialProgramming:
                case MessageType.ClearFingerprintsProgramming:
                case MessageType.ClearFunctionsProgramming:
                case MessageType.ClearSupervisorProgramming:
                case MessageType.ClearSystemMessagesProgramming:
                case MessageType.ClearUserMessagesProgramming:
                case MessageType.SetGeneralConfig:
                case MessageType.SetTerminalAddress:
                case MessageType.AddCredential:
                case MessageType.ActivateOrDeactivateEquipment:
                case MessageType.AllowAnAccess:
                case MessageType.SendFingerprint:
                case MessageType.SaveFirmwareOnTerminal:
                    // Terminal-only types: a controller target throws.
                    if (!isTerminal)
                    {
                        throw new NotImplementedException();
                    }

                    break;
                case MessageType.SetDateTimeDST:
                case MessageType.SetIpGatewaySubnetMask:
                case MessageType.InquireOperationStatus:
                case MessageType.SetMapOfTerminals:
                case MessageType.MemoryFormat:
                    // Controller-only types: a terminal target throws.
                    if (isTerminal == true)
                    {
                        throw new NotImplementedException();
                    }

                    break;
                case MessageType.GetPegadaDigital:
                    throw new NotImplementedException();
                case MessageType.RemoveCredential:
                case MessageType.RemoveFingerprint:
                case MessageType.SetMACAddress:
                case MessageType.InquireStatus:
                case MessageType.InquireExtendedStatus:
                    break;
                case MessageType.GetFirmwareData:
                case MessageType.GetBootloaderData:
                    {
                        // Firmware data must match the hardware kind: terminal firmware data for a
                        // controller, or controller firmware data for a terminal, is refused.
                        if (!isTerminal && messageData is SendTerminalFirmwareData)
                        {
                            throw new NotImplementedException();
                        }

                        if (isTerminal && messageData is SendFirmwareData)
                        {
                            throw new NotImplementedException();
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Valida uma mensagem versus o tipo de Hardware.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="sampleData">Dados da mensagem de exemplo.</param>
        private void ValidateListMessageVersusHardware(int hardwareId, IMessageData sampleData)
        {
            HardwareContext hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
            this.ValidateListMessageVersusHardware(hardwareContext, sampleData);
        }

        /// <summary>
        /// Valida uma mensagem versus o tipo de Hardware.
        /// </summary>
        /// <param name="hardwareContext">Contexto que representa o Hardware.</param>
        /// <param name="sampleData">Dados da mensagem de exemplo.</param>
        private void ValidateListMessageVersusHardware(HardwareContext hardwareContext, IMessageData sampleData)
        {
            // The sample is used only to learn its message type through MessageFactory; nothing is
            // sent.
            BaseMessage message = MessageFactory.Create(sampleData);
            this.ValidateMessageVersusHardware(hardwareContext.IsTerminal, message.Type, sampleData);
        }

        /// <summary>
        /// Envia uma mensagem de resposta para o Hardware.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="data">Dados técnicos da mensagem.</param>
        /// <param name="controlData">Dados de controle da mensagem a ser respondida.</param>
        private void SendResponse(int hardwareId, IMessageData data, ControlData controlData)
        {
            BaseMessage message = MessageFactory.Create(data);
            message.SetControlData(controlData);
            // Single throws when no context has the id.
            message.Address = HardwareContexts.Single(p => p.HardwareId == hardwareId).Address;

            NetworkContext networkContext = _networkContexts.Single(p => p.Network.Id == message.NetworkId);
            // The encoded reply, its number and a zeroed resend count are kept on the connection
            // so ProcessHardwareControlledMessage can resend it when the hardware repeats the
            // frame.
            networkContext.CurrentResponse = networkContext.Protocol.EncodeMessage(message);
            networkContext.CurrentResponseNumber = message.Number;
            networkContext.ResponseCount = 0;
            networkContext.SendResponse = true;
            networkContext.Network.Send(networkContext.CurrentResponse);
            this.LogNetworkTrace(networkContext.CurrentResponse, "Software", networkContext.Network.Info);
        }

        /// <summary>
        /// Envia uma mensagem de confirmação para o Hardware.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="controlData">Dados de controle da mensagem a ser respondida.</param>
        private void SendAck(int hardwareId, ControlData controlData)
        {
            AckData data = new AckData();
            // Every ack carries the instance's DefaultMessage.
            data.DefaultMessage = DefaultMessage;
            this.SendResponse(hardwareId, data, controlData);
        }

        /// <summary>
        /// Envia uma lista de mensagens para o Hardware.
        /// </summary>
        /// <param name="hardwareId">Id do Equipamento que sera realizada a operação.</param>
        /// <param name="listRequestType">Tipo da solicitação em lista.</param>
        /// <param name="messages">As mensagens a ser enviadas.</param>
        /// <param name="isAddCredential">Indicação se é para o envio de credenciais.</param>
        private void SendList(int hardwareId, ListType listRequestType, List<IMessageData> messages, bool isAddCredential = false)
        {
            HardwareContext hardwareContext = this.HardwareContexts.Single(p => p.HardwareId == hardwareId);
            // ValidateEmptyList decides whether a list proceeds; when it returns false nothing is
            // scheduled.
            if (!this.ValidateEmptyList(messages.Count, hardwareId, listRequestType, isAddCredential))
            {
                return;
            }

            lock (hardwareContext.SyncRequest)
            {
                // A list starts only on an idle slot, directly in SendData at index 0 with no
                // pending response.
                if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle)
                {
                    hardwareContext.ListState = HardwareContext.ListStateTypeEnum.SendData;
                    hardwareContext.CurrentListMessageIndex = 0;
                    hardwareContext.CurrentListInvalidMessageCount = 0;
                    hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.ListScheduled;
                    hardwareContext.CurrentListRequestType = listRequestType;
                    hardwareContext.ListMessages = messages;
                    hardwareContext.WaitingListResponse = false;
                }
                else
                {
                    // Another command in progress throws; the public list methods report it
                    // through ListCompleted.
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareId));
                }
            }
        }

        /// <summary>
        /// Identifica se é uma mensagem inválida
        /// </summary>
        /// <param name="accessEventType">Tipo do foi construido para envio</param>
        /// <returns>Se a mensagem é inválida</returns>
        private bool IsInvalidMessage(AccessEventType accessEventType)
        {
            // Five event types count as failures; FullMemory and CapacityReachedMaximumValue are
            // among them, so capacity cases also take the invalid paths in ConfirmCollectRecord.
            if (accessEventType == AccessEventType.InvalidMessage ||
                accessEventType == AccessEventType.FirmwareError ||
                accessEventType == AccessEventType.FullMemory ||
                accessEventType == AccessEventType.CapacityReachedMaximumValue ||
                accessEventType == AccessEventType.BootloaderError)
            {
                return true;
            }

            return false;
        }
    }
}
