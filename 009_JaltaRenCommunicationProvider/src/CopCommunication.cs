using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using System;
using System.Linq;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Define uma classe para comunicação com equipamentos.
    /// </summary>
    public class CopCommunication : Communication
    {
        /// <summary>
        /// Tempo de espera de resposta em ms.
        /// </summary>
        private const int RECEIVE_TIMEOUT = 140;
        /// <summary>
        /// Controla o recebimento de mensagens.
        /// </summary>
        private readonly object _syncReceive = new object();
        /// <summary>
        /// Timer para disparo da rotina de polling.
        /// </summary>
        private Timer _pollingTimer;
        /// <summary>
        /// Índice do contexto atual do equipamento.
        /// </summary>
        private int _hardwareContextIndex;
        /// <summary>
        /// Indica se o equipamento está recebendo uma mensagem.
        /// </summary>
        private bool _isReceivingMessage;
        /// <summary>
        /// Indica se o polling está ativo.
        /// </summary>
        private bool _isPolling;
        /// <summary>
        /// Controla o rearme do timer de polling.
        /// </summary>
        private readonly object _syncPolling = new object();

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        /// <param name="config">Configuração da comunicação.</param>
        public CopCommunication(CommunicationConfig config) : base(config)
        {
            // Created stopped (infinite due time and period); polling starts only after a
            // successful connect.
            _pollingTimer = new Timer(new TimerCallback(PollingTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Evento disparado quando se termina de conectar com um equipamento.
        /// </summary>
        /// <param name="sender">Classe que disparou o evento.</param>
        /// <param name="e">Dados do evento.</param>
        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            base.OnConnectCompleted(sender, e);
            if (e.Error == null)
            {
                // Starting at -1 makes the first timer tick, which increments first, poll device
                // 0.
                _hardwareContextIndex = -1;
                _isReceivingMessage = false;
                foreach (HardwareContext hardwareContext in HardwareContexts)
                {
                    // Stale requests, responses and retry counts from an earlier connection must
                    // not be resent to the reconnected link.
                    hardwareContext.ClearState();
                }
                // Both due time and period are set, but each tick stops the timer first and rearms
                // it in its finally block, so ticks never overlap.
                lock (_syncPolling)
                {
                    _isPolling = true;
                    _pollingTimer.Change(OperationTimeout, OperationTimeout);
                }
            }
        }

        /// <summary>
        /// Evento disparado quando se termina de desconectar de um equipamento.
        /// </summary>
        /// <param name="sender">Classe que disparou o evento.</param>
        /// <param name="e">Dados do evento.</param>
        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            base.OnDisconnectCompleted(sender, e);
            // Stops polling; a tick already running does not rearm the timer in its finally block.
            lock (_syncPolling)
            {
                _isPolling = false;
                _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Evento disparado quando se termina de receber uma mensagem de um equipamento.
        /// </summary>
        /// <param name="sender">Classe que disparou o evento.</param>
        /// <param name="e">Dados do evento.</param>
        protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            BaseMessage message = null;
            try
            {
                base.OnReceiveCompleted(sender, e);

                LogNetworkTrace(e.Message, "Hardware", Network.Info);

                message = Protocol.DecodeMessage(e.Message);

                // Undecodable input is dropped without waking the poll loop, so the waiting tick
                // runs out its RECEIVE_TIMEOUT.
                if (message == null) return;

                RestartConnectionStatusChanged();
                // Wakes the polling thread blocked in WaitReceive so the next device is polled
                // without waiting out the timeout.
                SetReceive();

                ControlData controlData = message.GetControlData();
                // Single throws when no context, or more than one, matches the address; the catch
                // below only logs it.
                HardwareContext hardwareContext = HardwareContexts.Single(p => p.Address == message.Address);

                if (!hardwareContext.IsInitialized)
                    hardwareContext.IsInitialized = true;

                switch (message.Type)
                {
                    case MessageType.ReportEmptyMessage: // the poll reply (0x84), decoded as EmptyData
                        EmptyData emptyData = (EmptyData)message.Data;
                        hardwareContext.ExistsRecord = emptyData.ExistsRecord;
                        hardwareContext.OperationMode = emptyData.OperationModeType;
                        hardwareContext.IsActuated = emptyData.IsActuated;
                        hardwareContext.IntrusionDetected = emptyData.IntrusionDetected;
                        break;
                    case MessageType.NotifyAnAccessRequest:
                        hardwareContext.IsInquiringAccess = true;
                        RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;
                    case MessageType.EndAccess:
                        ConfirmEndAccess(hardwareContext.HardwareId, controlData);
                        RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;
                    case MessageType.CollectRecord:
                        // A record whose block number equals the last one seen is a repeat and
                        // raises no event.
                        if (hardwareContext.CurrentBlockNumber != ((CollectRecordData)message.Data).BlockNumber)
                        {
                            hardwareContext.CurrentBlockNumber = ((CollectRecordData)message.Data).BlockNumber;
                            RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        }
                        break;
                    default:
                        // Any other reply answers either the pending request or the pending
                        // response; with no response queued it completes the current request and
                        // frees the slot for the next SendRequest.
                        if (!hardwareContext.SendResponse)
                        {
                            MessageType currentRequestType = hardwareContext.CurrentRequestType;
                            // Cleared before raising so a handler can queue a new request for this
                            // device at once.
                            hardwareContext.CurrentRequestType = MessageType.Null;
                            RaiseEvent(currentRequestType, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        }
                        else if (message.Data is ResultData
                            && ((ResultData)message.Data).Status == ResultStatusType.Ignore)
                        {
                            // An Ignore result ends the pending response without waiting out its
                            // retries.
                            hardwareContext.SendResponse = false;
                            hardwareContext.CurrentResponse = String.Empty;
                            hardwareContext.ResponseCount = 0;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, nameof(OnReceiveCompleted), null, ex);
            }
            finally
            {
                // A frame that came behind this one in the same read is still in the buffer.
                if (message != null)
                    OnReceiveCompleted(sender, new NetworkClientCompletedEventArgs(null, e.Cancelled, e.UserState, e.Id));
            }
        }
        /// <summary>
        /// Rotina de polling.
        /// </summary>
        private void PollingTimerCallback(object state)
        {
            // Stopping the timer here keeps a new tick from starting while this one waits for a
            // reply.
            _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _hardwareContextIndex++;

            // Wraps to the first device after the last, so devices are served in round robin, one
            // per tick.
            if (_hardwareContextIndex > HardwareContexts.Count - 1)
            {
                _hardwareContextIndex = 0;
            }
            HardwareContext hardwareContext = HardwareContexts[_hardwareContextIndex];

            try
            {
                // A queued response takes precedence over a queued request, which takes precedence
                // over a plain poll.
                if (hardwareContext.SendResponse)
                {
                    hardwareContext.ResponseCount++;
                    // The response is resent on every turn of this device, up to 3 sends, until a
                    // reply clears it; the 4th turn drops it with no event.
                    if (hardwareContext.ResponseCount <= 3)
                    {
                        SendMessage(hardwareContext.CurrentResponse);
                        _isReceivingMessage = true;
                        WaitReceive();
                    }
                    else
                    {
                        hardwareContext.SendResponse = false;
                        hardwareContext.CurrentResponse = String.Empty;
                        hardwareContext.ResponseCount = 0;
                    }
                }
                else if (hardwareContext.CurrentRequestType != MessageType.Null)
                {
                    lock (hardwareContext.SyncRequest)
                    {
                        if (hardwareContext.CurrentRequestType != MessageType.Null)
                        {
                            hardwareContext.CurrentRequestAttemptCount++;
                            // Up to 3 sends; on the 4th turn the request is dropped and the failure is
                            // raised as that request's event.
                            if (hardwareContext.CurrentRequestAttemptCount <= 3)
                            {
                                SendMessage(hardwareContext.CurrentRequest);
                                _isReceivingMessage = true;
                                WaitReceive();
                            }
                            else
                            {
                                Exception ex = new Exception(String.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, hardwareContext.HardwareId, hardwareContext.CurrentRequestType));

                                MessageType currentRequestType = hardwareContext.CurrentRequestType;
                                // The slot is freed before the event is raised so a handler may send a new
                                // request.
                                hardwareContext.CurrentRequestType = MessageType.Null;
                                hardwareContext.CurrentRequest = String.Empty;
                                hardwareContext.CurrentRequestAttemptCount = 0;

                                RaiseEvent(currentRequestType, ex, false, null, hardwareContext.HardwareId, null, null);
                            }
                        }
                    }
                }
                else
                {
                    SendPoll(hardwareContext.HardwareId);
                    _isReceivingMessage = true;
                    WaitReceive();
                }
            }
            catch (Exception ex)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, nameof(PollingTimerCallback), null, ex);
            }
            finally
            {
                // Rearmed even after an exception so polling never stalls on one bad device.
                lock (_syncPolling)
                {
                    if (_isPolling)
                        _pollingTimer.Change(OperationTimeout, OperationTimeout);
                }
            }
        }

        /// <summary>
        /// Prepara parâmetros para envio de mensagem específica.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        private void SendRequest(int hardwareId, IMessageData data)
        {
            HardwareContext hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            BaseMessage message = MessageFactory.Create(data);

            // Only one request per device at a time; the lock makes the check and the claim of the
            // slot atomic between callers.
            lock (hardwareContext.SyncRequest)
            {
                if (hardwareContext.CurrentRequestType == MessageType.Null)
                {
                    hardwareContext.CurrentRequestType = message.Type;
                }
                else
                {
                    // A second command while one is pending fails; the public callers turn this
                    // into an event instead of throwing.
                    throw new Exception(String.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareId));
                }

                try
                {
                    message.Address = hardwareContext.Address;

                    hardwareContext.CurrentRequest = Protocol.EncodeMessage(message);
                    hardwareContext.CurrentRequestAttemptCount = 0;
                }
                catch
                {
                    // Frees the claimed slot when encoding fails so the device does not stay blocked.
                    hardwareContext.CurrentRequestType = MessageType.Null;
                    hardwareContext.CurrentRequest = String.Empty;
                    hardwareContext.CurrentRequestAttemptCount = 0;

                    throw;
                }
            }
        }

        /// <summary>
        /// Prepara parâmetros para envio de mensagem específica.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        private void SendResponse(int hardwareId, IMessageData data, ControlData controlData)
        {
            HardwareContext hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData);

                message.Address = hardwareContext.Address;

                // Overwrites any response still pending for this device and restarts its retry
                // count.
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
        /// Envia uma mensagem.
        /// </summary>
        /// <param name="message">Mensagem a ser enviada.</param>
        private void SendMessage(string message)
        {
            Network.Send(message);
            LogNetworkTrace(message, "Software", Network.Info);
        }

        /// <summary>
        /// Envia uma mensagem de escuta para um equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        private void SendPoll(int hardwareId)
        {
            HardwareContext hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            PollData data = new PollData();

            // The default message is withheld while an access request awaits an answer or before
            // the device has replied once.
            if (hardwareContext.IsInquiringAccess || !hardwareContext.IsInitialized)
            {
                data.DefaultMessage = DefaultMessageType.None;
            }
            else
            {
                data.DefaultMessage = DefaultMessage;
            }

            BaseMessage message = MessageFactory.Create(data);
            message.Address = hardwareContext.Address;
            string request = Protocol.EncodeMessage(message);
            SendMessage(request);
        }

        /// <summary>
        /// Responde a solicitação de acesso de um equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        /// <param name="controlData">Campos de controle da mensagem.</param>
        public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            // The access answer's event is always raised, carrying the error if queuing failed.
            Exception exception = null;
            HardwareContext hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
            try
            {
                SendResponse(hardwareId, data, controlData);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                // Cleared even on failure so later polls carry the default message again.
                hardwareContext.IsInquiringAccess = false;
                RaiseEvent(MessageType.AccessResponse, exception, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia uma solicitação de liberação de acesso para um equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        public override void AllowAnAccess(int hardwareId, AllowAnAccessData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AllowAnAccess, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia uma confirmação de processamento de registro para um equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        /// <param name="controlData">Campos de controle da mensagem.</param>
        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            try
            {
                SendResponse(hardwareId, data, controlData);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ConfirmCollectRecord, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Envia uma confirmação de finalização de acesso para um equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="controlData">Campos de controle da mensagem.</param>
        private void ConfirmEndAccess(int hardwareId, ControlData controlData)
        {
            try
            {
                ConfirmEndAccessData data = new ConfirmEndAccessData();
                SendResponse(hardwareId, data, controlData);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ConfirmEndAccess, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Uma solicitação de status para um equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        public override void InquireStatus(int hardwareId)
        {
            try
            {
                InquireStatusData data = new InquireStatusData();
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.InquireStatus, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Configura a data e hora e horário de verão do equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Configura o equipamento.
        /// </summary>
        /// <param name="hardwareId">Id do equipamento.</param>
        /// <param name="data">Dados da mensagem.</param>
        public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetGeneralConfig, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Finaliza recebimento de mensagem.
        /// </summary>
        private void SetReceive()
        {
            // Clearing the flag under the lock and pulsing releases WaitReceive at once.
            lock (_syncReceive)
            {
                _isReceivingMessage = false;
                Monitor.PulseAll(_syncReceive);
            }
        }

        /// <summary>
        /// Aguarda recebimento de mensagem.
        /// </summary>
        private void WaitReceive()
        {
            lock (_syncReceive)
            {
                while (true)
                {
                    // Returns immediately when the reply arrived before waiting began.
                    if (_isReceivingMessage == false) return;

                    // Each wait is at most 140 ms; on timeout the flag is cleared and the next
                    // loop pass returns, so one tick blocks roughly 140 ms when no reply comes.
                    if (!Monitor.Wait(_syncReceive, RECEIVE_TIMEOUT))
                    {
                        _isReceivingMessage = false;
                    }
                }
            }
        }
    }
}
