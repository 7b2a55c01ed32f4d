/*
 * Drives a controller over one socket link (the configured host, port 3001). Public calls only
 * place a request in a per-hardware slot. A polling timer then services one hardware context per
 * tick, taking them in turn: it encodes and sends the slot's request, times it out, retries it,
 * and steps list transfers (firmware, bootloader and configuration sets) through their states.
 * Received frames are decoded and matched to a slot by message number; frames the hardware starts
 * itself are answered with acknowledgements that can be resent. The _connectionStatus flag marks a
 * connect or disconnect in progress and decides which path the connection handlers take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Builds one network/protocol pair and two timers in its constructor. All sending after that
    /// goes through the hardware slots and the polling callback.
    /// </summary>
    public class CIOCommunication : Communication
    {
        	#region Sync Objects
		/// <summary>
		/// Guards _isPoolActive together with the polling timer changes, so that arming and
		/// stopping the timer stay paired.
		/// </summary>
		private readonly object _syncCommunication = new object();
		/// <summary>
		/// Guards the check-and-set of _connectionStatus in Connect and Disconnect, so that two
		/// concurrent calls cannot both start an operation.
		/// </summary>
		private readonly object _syncConnectionStatus = new object();

		#endregion


		#region Public Constructors

		/// <summary>
		/// The socket client gets all four completion handlers before it is stored. The polling
		/// timer is created stopped (Infinite due time) and only starts through ActivatePolling.
		/// The check timer fires every CHECK_CONNECTION_TIMEOUT ms from construction, but its
		/// callback does nothing until the link is connected and no operation is pending.
		/// </summary>
		public CIOCommunication(CommunicationConfig config)
			: base(config)
		{
			INetworkClient network = null;
			IHardwareProtocol protocol = null;
            // Only the host comes from config; the port is fixed.
            network = new SocketClient(config.Host, 3001);
            network.ConnectCompleted += OnConnectCompleted;
            network.DisconnectCompleted += OnDisconnectCompleted;
            network.SendCompleted += OnSendCompleted;
            network.ReceiveCompleted += OnReceiveCompleted;
            protocol = new CIOProtocol(config);
            // After construction the list holds exactly this one context. Handlers find contexts
            // by Network.Id with Single/SingleOrDefault, so ids must be unique.
            _networkContexts.Add(new NetworkContext(network, protocol));
            _internalPollingTimer = new Timer(InternalPollingTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            _checkConnectionTimer = new Timer(CheckConnectionTimerCallback, null, CHECK_CONNECTION_TIMEOUT, CHECK_CONNECTION_TIMEOUT);
		}


		#endregion


		#region Public Methods

		/// <summary>
		/// Returns at once if already connected or if a connect/disconnect is pending. Otherwise it
		/// resets the state of every context and starts connecting the last one. OnConnectCompleted
		/// finishes the operation, clears the flag and raises ConnectCompleted.
		/// </summary>
		public override void Connect()
		{
            lock (_syncConnectionStatus)
            {
                if (IsConnected || _connectionStatus)
                {
                    return;
                }
                // Set inside the lock, so a second caller sees it and returns; OnConnectCompleted
                // clears it.
                _connectionStatus = true;
            }

             foreach (var networkContext in _networkContexts)
             {
                 networkContext.ClearState();
             }
             
             IsConnected = false;
             IsCommunicating = false;

             // With an empty list no connect is started.
             var lastNetworkContext = _networkContexts.LastOrDefault();
             
		    
		    if (lastNetworkContext != null)
		    {
		        lastNetworkContext.Network.Connect();
		    }
        }

		/// <summary>
		/// Returns while _connectionStatus is set. Otherwise it marks the operation, clears every
		/// context's state and delegates to the base class. OnDisconnectCompleted then disconnects
		/// the still-connected contexts one per completion before raising DisconnectCompleted.
		/// </summary>
		public override void Disconnect()
		{
            lock (_syncConnectionStatus)
            {
                if (_connectionStatus)
                {
                    return;
                }
                _connectionStatus = true;
            }

		    foreach (var networkContext in _networkContexts)
		    {
		        networkContext.ClearState();
		    }

            base.Disconnect();
		}

        #endregion


        #region Private Constants

        /// <summary>
        /// Period in ms of the check-connection timer.
        /// </summary>
        private const int CHECK_CONNECTION_TIMEOUT = 50;
        /// <summary>
        /// Characters per firmware/bootloader packet. Example: 1200 characters give
        /// Math.Ceiling(1200/512.0) = 3 packets of 512, 512 and 176.
        /// </summary>
        private const int DATA_PACKET_SIZE = 512;
        /// <summary>
        /// Default due time and period in ms of the polling timer.
        /// </summary>
        private const int INTERNAL_POLLING_TIMEOUT = 50;
        private const int COMMAND_WAIT_TIMEOUT = 1450;
        private const int CURRENTLISTMESSAGEREQUESTTRIES_MAX_VALUE = 3;

        #endregion
        
        #region Private Variables

        /// <summary>
        /// Network/protocol pairs, each carrying the connection timestamp, last error and last
        /// response used by the handlers.
        /// </summary>
        private List<NetworkContext> _networkContexts = new List<NetworkContext>();
        /// <summary>
        /// Position in HardwareContexts of the context the next polling tick services.
        /// MoveToNextProcessingIndex advances it and wraps it back to 0.
        /// </summary>
        private int _currentProcessingIndex;
        private Timer _internalPollingTimer;
        /// <summary>
        /// True while the polling timer is armed. OnReceiveCompleted reads it outside the lock to
        /// decide whether to re-arm.
        /// </summary>
        private bool _isPoolActive;
        /// <summary>
        /// True while a connect or disconnect started by this class is pending. While it is set,
        /// the completion handlers chain the operation and the check timer stands down.
        /// </summary>
        private bool _connectionStatus;
        private Timer _checkConnectionTimer;

        #endregion


        #region Events

        /// <summary>
        /// Refreshes the timestamp of the context that completed so the check timer does not drop
        /// it. During a connect, a completion from the base Network finishes the operation: on
        /// success it marks the link connected, starts the connection-status timer and polling; on
        /// error it still raises ConnectCompleted. A completion from another context instead moves
        /// the chain on to the next context. Outside an operation, such as after a reconnect, a
        /// successful connect only re-arms polling.
        /// </summary>
        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
		{
            Util.SetCulture();

		    var networkContext = _networkContexts.SingleOrDefault(p => p.Network.Id == e.Id);

		    if (networkContext != null)
		    {
		        networkContext.TimeStamp = DateTime.UtcNow;
		    }
		    
            if (_connectionStatus)
            {
                if (e.Id == Network.Id)
                {
                    // The IsConnected check starts the timer and polling only once, even if a
                    // success completion repeats.
                    if ((e.Error == null) && (!IsConnected))
                    {
                        IsConnected = true;
                        ConnectionStatusTimer.Change(ConnectionTimeout, ConnectionTimeout);
                        ActivatePolling();
                    }

                    // Cleared on error too, so a later Connect can try again.
                    _connectionStatus = false;

                    RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
                    
                    return;
                }
                else 
                {
                    if (e.Error != null)
                    {
                        // The stored error makes the LastOrDefault below skip this context, so the
                        // chain does not retry it.
                        networkContext.Error = e.Error;
                    }

                    // Searches from the end of the list, the same end Connect started from.
                    var nextNetworkContext = _networkContexts.LastOrDefault(p => !p.Network.IsConnected && (p.Error == null));

                    if (nextNetworkContext == null)
                    {
                        // When no candidate is left, the chain ends by connecting the base
                        // Network, whose completion finishes the operation above.
                        Network.Connect();
                        return;
                    }

                    nextNetworkContext.Network.Connect();

                    return;
                }
            }
            else
            {
                // Reached for connects started by CheckConnectionTimerCallback or by
                // Network.Reconnect after a request timeout. Polling is re-armed here after such a
                // reconnect.
                if (e.Error == null)
                {
                    ActivatePolling();
                }
            }
		}

	    /// <summary>
	    /// Arms the timer with the same due time and period, so the first tick comes timeout ms
	    /// later. Calling it while polling is already active changes nothing.
	    /// </summary>
	    private void ActivatePolling(int timeout = INTERNAL_POLLING_TIMEOUT)
	    {
            lock (_syncCommunication)
            {
                if (!_isPoolActive)
                {
                    _internalPollingTimer.Change(timeout, timeout);
                    _isPoolActive = true;
                }
            }
        }
        
        /// <summary>
        /// The polling callback calls this first, so ticks do not overlap while one is being
        /// processed; the paired ActivatePolling resumes ticking.
        /// </summary>
        private void ShutdownPolling() 
        {        
            lock (_syncCommunication)
            {
                if (_isPoolActive)
                {
                    _internalPollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    _isPoolActive = false;
                }
            }
        }
        
        /// <summary>
        /// Acts only during a disconnect. Each completion disconnects the first context that is
        /// still connected. When none remains, it clears the connection flags, stops the status
        /// timer and polling, ends the operation and raises DisconnectCompleted with the last
        /// event's error. Disconnects started by the check timer fall outside an operation and are
        /// ignored here.
        /// </summary>
        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();

            if (_connectionStatus)
            {
                var networkContext = _networkContexts.FirstOrDefault(p => p.Network.IsConnected);

                if (networkContext == null)
                {
                    IsConnected = false;
                    IsCommunicating = false;
                    ConnectionStatusTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    ShutdownPolling();
                    _connectionStatus = false;

                    RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
                }
                else
                {
                    networkContext.Network.Disconnect();
                }
            }
        }

        /// <summary>
        /// Decodes the frame with the protocol of its source: the base Protocol for the base
        /// Network, otherwise the matching context's protocol (whose timestamp is refreshed). A
        /// null decode stops processing. A decoded message restarts the connection-status timer and
        /// is matched to the hardware slot waiting for its number. Exceptions are logged, not
        /// rethrown, so the socket callback keeps running.
        /// </summary>
        protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            BaseMessage message = null;
            try
            {
                base.OnReceiveCompleted(sender, e);

                NetworkContext networkContext = null;

                HardwareContext hardwareContext = null;

                if (e.Id == Network.Id)
                {
                    LogNetworkTrace(e.Message, "Hardware", Network.Info);
                    message = Protocol.DecodeMessage(e.Message);
                }
                else
                {
                    // Single throws for an unknown id; the catch below logs it.
                    networkContext = _networkContexts.Single(p => p.Network.Id == e.Id);
                    networkContext.TimeStamp = DateTime.UtcNow;
                    LogNetworkTrace(e.Message, "Hardware", networkContext.Network.Info);
                    message = networkContext.Protocol.DecodeMessage(e.Message);
                }

                // A null result also ends the repeat in the finally block, because message stays
                // null.
                if (message == null)
                {
                    return;
                }

                RestartConnectionStatusChanged();

                message.NetworkId = e.Id;

                // Idle slots hold char.MaxValue as their number (see ClearHardwareMessageSlot), so
                // a match normally means a request in flight with this number.
                hardwareContext = HardwareContexts.SingleOrDefault(x => x.CurrentRequestNumber == message.Number);

                var controlData = message.GetControlData();

  
            // A software-controlled frame with no matching slot, such as a reply arriving after
            // its slot was cleared by a timeout, goes to ProcessHardwareControlledMessage like a
            // hardware-initiated frame. Polling is paused around the handler so a tick cannot
            // change the slot meanwhile.
            if (message.IsSoftwareControl && hardwareContext != null)
                {
                    if (e.Id == Network.Id)
                    {
                        ShutdownPolling();
                        HandleSoftwareControlledMessageReceived(e, message.Data, hardwareContext, controlData);
                        ActivatePolling();
                    }
                }
                else
                {
                    ProcessHardwareControlledMessage(e, message, networkContext, hardwareContext, controlData);
                }

            }
            catch (Exception ex)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "OnReceiveCompleted", null, ex);
            }
            finally
            {
                // Re-arms polling if a handler or an exception left it stopped.
                if (!_isPoolActive)
                {
                    ActivatePolling();
                }

                // A frame that came behind this one in the same read is still in the buffer.
                if (message != null)
                    OnReceiveCompleted(sender, new NetworkClientCompletedEventArgs(null, e.Cancelled, e.UserState, e.Id));
            }
        }

        /// <summary>
        /// Without a list, the reply completes the single request: the slot is cleared before the
        /// event is raised, so handlers can queue the next request, since SendRequest needs an Idle
        /// slot. With a list, the reply advances the list state machine. Every list step then
        /// clears WaitingListResponse and the slot, so the next polling tick can send the following
        /// step.
        /// </summary>
        private void HandleSoftwareControlledMessageReceived(NetworkClientCompletedEventArgs e, IMessageData messageData, HardwareContext hardwareContext, ControlData controlData)
        {
            if (hardwareContext.ListState == null)
            {
                // Captured first, because ClearHardwareMessageSlot resets CurrentRequestType to 0.
                var currentRequestType = hardwareContext.CurrentRequestType;

                ClearHardwareMessageSlot(hardwareContext);

                RaiseEvent(currentRequestType, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, messageData, controlData);

                return;
            }

            if (hardwareContext.ListState.HasValue)
            {
                switch (hardwareContext.ListState)
                {
                    case HardwareContext.ListStateTypeEnum.OpenList:

                        // Expects ResultData here; any other type throws InvalidCastException,
                        // which OnReceiveCompleted logs.
                        if (((ResultData)messageData).Status == ResultStatusType.Success)
                        {
                            hardwareContext.ListState = HardwareContext.ListStateTypeEnum.WaitingBootloaderMode;
                        }
                        else
                        {
                            CompleteListFromResultMessage(hardwareContext);
                        }
                        break;

                    case HardwareContext.ListStateTypeEnum.WaitingBootloaderMode:
                        if (messageData is OperationStatusResponseData)
                        {
                            // Any other mode leaves the state as it is, so the next tick sends
                            // another operation status inquiry until Programming is reported.
                            if (((OperationStatusResponseData)messageData).OperationModeType == EquipmentModeTypeEnum.Programming)
                            {
                                hardwareContext.ListState = HardwareContext.ListStateTypeEnum.SendData;
                            }
                        }
                        else
                        {
                            CompleteListFromResultMessage(hardwareContext);
                        }
                        break;
                    case HardwareContext.ListStateTypeEnum.SendData:
                        {
                            if (((ResultData)messageData).Status == ResultStatusType.Success)
                            {
                                // Raised before the index moves on, so it carries the position and
                                // message of the packet just acknowledged. Example: the first ack
                                // reports index 0 of ListMessages.Count.
                                var eventArgs = new CommunicationListProgressChangedEventArgs(
                                    null,
                                    hardwareContext.ListRequestCancelled,
                                    null,
                                    CommunicationId,
                                    hardwareContext.HardwareId,
                                    hardwareContext.CurrentListRequestType,
                                    hardwareContext.CurrentListMessageIndex,
                                    hardwareContext.ListMessages.Count,
                                    hardwareContext.ListMessages[hardwareContext.CurrentListMessageIndex],
                                    true);

                                RaiseListProgressChanged(eventArgs);

                                hardwareContext.CurrentListMessageIndex++;
                            }
                            else
                            {
                                CompleteListFromResultMessage(hardwareContext);
                            }
                        
                            break;
                        }
                }
            }

            // Lets ProcessHardwareContextWithListPollTimeoutSend queue the next step on a later
            // tick.
            hardwareContext.WaitingListResponse = false;

            ClearHardwareMessageSlot(hardwareContext);
        }

        /// <summary>
        /// Raises ListCompleted with an error built from MSG_COMMAND_COULD_NOT_BE_SENT, the
        /// hardware id and the list type. It then clears the list state, so the next tick returns a
        /// ListScheduled context to Idle.
        /// </summary>
        private void CompleteListFromResultMessage(HardwareContext hardwareContext)
        {

            var argException = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT,
                                                        hardwareContext.HardwareId,
                                                        hardwareContext.CurrentListRequestType));

            var currentListRequestType = hardwareContext.CurrentListRequestType;

            var eventArgs = new CommunicationListCompletedEventArgs(argException,
                                                                    hardwareContext.ListRequestCancelled,
                                                                    null,
                                                                    CommunicationId,
                                                                    hardwareContext.HardwareId,
                                                                    currentListRequestType,
                                                                    true);
            
            RaiseListCompleted(eventArgs);

            hardwareContext.ListState = null;
            hardwareContext.CurrentListMessageIndex = 0;
            hardwareContext.CurrentListInvalidMessageCount = 0;
        }

        /// <summary>
        /// Each list completion, success or failure, moves polling on to the next hardware context.
        /// </summary>
        protected override void RaiseListCompleted(CommunicationListCompletedEventArgs eventArgs)
        {
            base.RaiseListCompleted(eventArgs);
            MoveToNextProcessingIndex();
        }

        /// <summary>
        /// Each raised event also moves polling on. This includes the failure events raised by the
        /// public request methods.
        /// </summary>
        protected override void RaiseEvent(MessageType messageType, Exception error, bool cancelled, object state, int hardwareId, IMessageData messageData, ControlData controlData)
        {
            base.RaiseEvent(messageType, error, cancelled, state, hardwareId, messageData, controlData);
            MoveToNextProcessingIndex();
        }

        /// <summary>
        /// Example with 3 contexts: index 2 becomes 3, which is not below the count, so it wraps to
        /// 0.
        /// </summary>
        private void MoveToNextProcessingIndex()
        {
            _currentProcessingIndex++;
            if (_currentProcessingIndex >= HardwareContexts.Count)
            {
                _currentProcessingIndex = 0;
            }

        }

        /// <summary>
        /// The context is looked up again by the frame's address; the parameter passed in is not
        /// used for that. A frame repeating the number of the last response on this network gets
        /// the stored response resent, up to three times. Any other frame is handled by type: an
        /// operation status report updates the context's cached status and is acknowledged at once;
        /// a collected record is raised as an event and acknowledged later through
        /// ConfirmCollectRecord.
        /// </summary>
        private void ProcessHardwareControlledMessage(NetworkClientCompletedEventArgs e, BaseMessage message, NetworkContext networkContext, HardwareContext hardwareContext, ControlData controlData)
        {
            // Single throws when no context has this address; OnReceiveCompleted logs it.
            hardwareContext = HardwareContexts.Single(p => p.Address == message.Address);
            
            // ResponseCount values 0, 1 and 2 allow three resends. A fourth duplicate reaches the
            // else branch and is handled as a new frame.
            if ((networkContext.CurrentResponseNumber == message.Number) && (networkContext.ResponseCount < 3))
            {
                if (networkContext.SendResponse)
                {
                    networkContext.Network.Send(networkContext.CurrentResponse);
                    LogNetworkTrace(networkContext.CurrentResponse, "Software", networkContext.Network.Info);
                    networkContext.ResponseCount++;
                }
            }
            else
            {
                // Stops resending the earlier response. SendAck below sets the flag again through
                // SendResponse.
                networkContext.SendResponse = false;

                switch (message.Type)
                {
                    case MessageType.InquireOperationStatusResponseData:
                        // Copies the reported record flag, operation mode and digital input/output
                        // states into the context for later reads.
                        var data = (EmptyData)message.Data;
                        hardwareContext.ExistsRecord = data.ExistsRecord;
                        hardwareContext.OperationMode = data.OperationModeType;
                        hardwareContext.InputsDigitalStatusType = data.InputsDigitalStatusType;
                        hardwareContext.OutputsDigitalStatusType = data.OutputsDigitalStatusType;
                        SendAck(hardwareContext.HardwareId, controlData);
                        break;

                    case MessageType.CollectRecord:
                        // No ack is sent here; the consumer confirms the record through
                        // ConfirmCollectRecord.
                        RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, hardwareContext.HardwareId, message.Data, controlData);
                        break;
                }
            
                
                
            }
        }

        /// <summary>
        /// Stops polling first, so a slow tick cannot run twice at once. It then services the
        /// context at _currentProcessingIndex: first its single-request slot, then, if that raised
        /// nothing and a list is active, the next list step. Only the result of
        /// ProcessHardwareContextPollTimeout decides whether polling is re-armed here. When it
        /// returns true, OnConnectCompleted or OnReceiveCompleted re-arms polling instead.
        /// </summary>
        private void InternalPollingTimerCallback(object state)
        {
            Util.SetCulture();
            
            ShutdownPolling();

            bool isEventRised = false;

            try
            {
                // An empty or shrunken HardwareContexts throws here; the exception is logged and
                // polling is re-armed.
                var hardwareContext = HardwareContexts[_currentProcessingIndex];

                isEventRised = ProcessHardwareContextPollTimeout(hardwareContext);

                if (!isEventRised)
                {
                    if (hardwareContext.ListState != null)
                    {
                        ProcessHardwareContextWithListPollTimeoutSend(hardwareContext);
                    }
                }
                

                // Checked after the step. Example: a request just sent leaves the context in
                // WaitingMessageResponse, so the same context is polled on later ticks until its
                // reply or timeout.
                if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle)
                {
                    MoveToNextProcessingIndex();
                }
            }
            catch (Exception ex)
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "InternalPollingTimerCallback", null, ex);
            }
            finally
            {
                if (!isEventRised)
                {
                    ActivatePolling();
                }
            }
        }

        /// <summary>
        /// Acts only when the list has messages and no list reply is pending. OpenList and
        /// WaitingBootloaderMode each queue one request and mark a reply as pending. SendData
        /// queues the message at the current index. Once the index passes the end, it raises the
        /// completion and clears the list state.
        /// </summary>
        private bool ProcessHardwareContextWithListPollTimeoutSend(HardwareContext hardwareContext)
        {
            var isEventRised = false;
            
            if ((hardwareContext.ListMessages.Count > 0) && !hardwareContext.WaitingListResponse)
            {
                if (hardwareContext.ListState != null)
                {
                    switch (hardwareContext.ListState.Value)
                    {
                        case HardwareContext.ListStateTypeEnum.OpenList:
                             var openListData = new OpenListData();

                            // SendRequest accepts this although the context is not Idle, because
                            // ListState is set. The message waits in the slot as MessageScheduled
                            // until a tick sends it.
                            SendRequest(hardwareContext, openListData);

                            hardwareContext.WaitingListResponse = true;
                            break;
                        case HardwareContext.ListStateTypeEnum.WaitingBootloaderMode:
                            // InquireOperationStatus catches its own exceptions and reports them
                            // as an event, so nothing propagates from here.
                            InquireOperationStatus(hardwareContext.HardwareId);
                            hardwareContext.WaitingListResponse = true;
                            break;
                        case HardwareContext.ListStateTypeEnum.SendData:

                            // Example with 3 messages: indexes 0, 1 and 2 are sent. When the third
                            // ack moves the index to 3, the else branch completes the list.
                            if (hardwareContext.CurrentListMessageIndex < hardwareContext.ListMessages.Count)
                            {
                                SendRequest(hardwareContext.HardwareId, hardwareContext.ListMessages[hardwareContext.CurrentListMessageIndex]);
                                hardwareContext.WaitingListResponse = true;
                            }
                            else
                            {

                                // Configuration and state-output lists end with the event type of
                                // the original request; other lists end with ListCompleted.
                                if (hardwareContext.CurrentListRequestType == ListType.SendAllConfigurations)
                                {
                                    hardwareContext.ListMessages.Clear();
                                    RaiseEvent(MessageType.SendAllConfigurationsData, null, hardwareContext.ListRequestCancelled, null, hardwareContext.HardwareId, null, null);
                                }
                                else if (hardwareContext.CurrentListRequestType == ListType.SendStateOutputsList)
                                {
                                    hardwareContext.ListMessages.Clear();
                                    RaiseEvent(MessageType.SendStateOutputsListData, null, hardwareContext.ListRequestCancelled, null, hardwareContext.HardwareId, null, null);
                                }
                                else
                                {
                                    var eventArgs = new CommunicationListCompletedEventArgs(null,
                                                                    hardwareContext.ListRequestCancelled,
                                                                    null,
                                                                    CommunicationId,
                                                                    hardwareContext.HardwareId,
                                                                    hardwareContext.CurrentListRequestType,
                                                                    false);

                                    RaiseListCompleted(eventArgs);
                                }

                                hardwareContext.CurrentListMessageType = null;
                                isEventRised = true;
                                // With the list state null, the next tick's ListScheduled case
                                // returns the context to Idle.
                                hardwareContext.ListState = null;
                            }
                            break;
                            
                        default:
                            break;
                    }
                }
            }
            return isEventRised;
        }
        
        /// <summary>
        /// MessageScheduled: sends the slot's frame on the base Network, starts its stopwatch and
        /// waits. WaitingMessageResponse: once OperationTimeout ms pass, counts an attempt and
        /// clears the slot. After too many attempts it raises a failure event and drops any list;
        /// otherwise it reschedules the same frame and reconnects. ListScheduled: returns to Idle
        /// once the list state is cleared.
        /// </summary>
        private bool ProcessHardwareContextPollTimeout(HardwareContext hardwareContext)
        {
            var isEventRised = false;
            
            switch (hardwareContext.HardwareState)
            {
                case HardwareContext.HardwareStateTypeEnum.MessageScheduled:
                    if (hardwareContext.CurrentRequestMessage != null)
                    {
                        // Only a first attempt has a message object. Retries leave it null and
                        // resend the stored frame with the same number, so a late reply still
                        // matches.
                        hardwareContext.CurrentRequest = Protocol.EncodeMessage(hardwareContext.CurrentRequestMessage);
                        hardwareContext.CurrentRequestNumber = hardwareContext.CurrentRequestMessage.Number;
                    }
                    LogNetworkTrace(hardwareContext.CurrentRequest, "Software", Network.Info);
                    Network.Send(hardwareContext.CurrentRequest);
                    hardwareContext.CurrentRequestTimer.Restart();
                    hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.WaitingMessageResponse;
                    break;

                case HardwareContext.HardwareStateTypeEnum.WaitingMessageResponse:
                    if (hardwareContext.CurrentRequestTimer.ElapsedMilliseconds > OperationTimeout)
                    {
                        // Example: a new request has count 1; timeouts raise it to 2 and 3, each
                        // followed by a resend; the next timeout gives 4, which fails. The frame
                        // is sent three times in all.
                        var attemptCount = ++hardwareContext.CurrentRequestAttemptCount;
                        var requestType = hardwareContext.CurrentRequestType;
                        var request = hardwareContext.CurrentRequest;
                        var messageNumber = hardwareContext.CurrentRequestNumber;

                        // The values above are captured first, because clearing resets them.
                        ClearHardwareMessageSlot(hardwareContext);
                        if (attemptCount > 3)
                        {
                            var argException = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT,
                                                                           hardwareContext.HardwareId,
                                                                           requestType));
                            
                            RaiseEvent(requestType, argException, false, null, hardwareContext.HardwareId, null, null);

                            hardwareContext.ListState = null;

                        }
                        else
                        {
                            InsertMessageIntoHardwareSlot(hardwareContext, request, attemptCount, messageNumber, requestType);
                            if (hardwareContext.ListState != null)
                            {
                                // Keeps the list step from queuing another message while the
                                // retried one is pending.
                                hardwareContext.WaitingListResponse = true;
                            }

                            // Returning true keeps the callback from re-arming polling;
                            // OnConnectCompleted re-arms it after a successful reconnect.
                            Network.Reconnect();
                            isEventRised = true;
                        }
                       
                        
                    }
                    break;

                case HardwareContext.HardwareStateTypeEnum.ListScheduled:

                    // ListScheduled holds the context while its list runs, so the round-robin
                    // index stays on it until the list ends.
                    if (hardwareContext.ListState == null)
                    {
                        hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.Idle;
                    }
                    break;
                case HardwareContext.HardwareStateTypeEnum.Idle:
                    break;
            }
            return isEventRised;
        }

        /// <summary>
        /// Runs every CHECK_CONNECTION_TIMEOUT ms, but only while connected and no operation is
        /// pending. A connected context silent for longer than ConnectionTimeout (timestamps are
        /// set on connect and receive) is disconnected. A context that is not connected is
        /// reconnected. These completions take the outside-operation paths of the handlers.
        /// </summary>
        private void CheckConnectionTimerCallback(object state)
        {
            if (IsConnected && !_connectionStatus)
            {
                var currentTime = DateTime.UtcNow;

                foreach (var networkContext in _networkContexts)
                {
                    if (networkContext.Network.IsConnected)
                    {
                        if ((currentTime - networkContext.TimeStamp).TotalMilliseconds > ConnectionTimeout)
                        {
                            networkContext.Network.Disconnect();
                        }
                    }
                    else
                    {
                        networkContext.Network.Connect();
                    }
                }
            }
        }

        /// <summary>
        /// Restores a timed-out request for resending. CurrentRequestMessage stays null, so polling
        /// resends the stored frame with its original number.
        /// </summary>
        private void InsertMessageIntoHardwareSlot(HardwareContext hardwareContext, string request, int attemptNumber, char messageNumber, MessageType currentRequestType)
        {

            hardwareContext.CurrentRequest = request;
            hardwareContext.CurrentRequestAttemptCount = attemptNumber;
            hardwareContext.CurrentRequestNumber = messageNumber;
            hardwareContext.CurrentRequestType = currentRequestType;
            hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.MessageScheduled;

        }

        /// <summary>
        /// Two composite request types are expanded into message lists that run through the list
        /// machinery. Any other type fills the single-request slot. SendRequest already holds
        /// SyncRequest; a C# lock can be re-entered by the same thread, so the inner locks do not
        /// block.
        /// </summary>
        private void InsertMessageIntoHardwareSlot(HardwareContext hardwareContext, BaseMessage message)
        {

            if (message.Type == MessageType.SendAllConfigurationsData)
            {
               lock(hardwareContext.SyncRequest)
               {
                  var sendAllConfigurationsData = (SendAllConfigurationsData)message.Data;
                  var listMessages = new List<IMessageData>();

                  // Monta a lista de entradas e adiciona na lsita de mensagens
                  var addresses = new List<int>();

                  foreach (var inputConfigData in sendAllConfigurationsData.InputsConfigDataList)
                  {
                      // Address is the input type's numeric value plus 1; an enum value of 0 gives
                      // address 1.
                      addresses.Add((int)inputConfigData.InputType + 1);
                  }

                  // The terminal map of all input addresses comes first, then one general config
                  // per input, using the same addresses.
                  listMessages.Add(new SetMapOfTerminalsData
                  {
                      Addresses = addresses
                  });

                  // para cada entrada adiciona a configuração na lsita de mensagens
                  foreach (var inputConfigData in sendAllConfigurationsData.InputsConfigDataList)
                  {
                      listMessages.Add(new SetGeneralConfigData
                      {
                          Address = (int)inputConfigData.InputType + 1,
                          Debounce = inputConfigData.Debounce,
                          QuiescentSignalType = inputConfigData.QuiescentSignalType,
                          DstDateBegin = inputConfigData.DstDateBegin,
                          DstDateEnd = inputConfigData.DstDateEnd,
                      });
                  }

                  // para cada saida adiciona a configuração na lista de mensagens
                  foreach (var outputConfigData in sendAllConfigurationsData.OutputsConfigDataList)
                  {
                      listMessages.Add(outputConfigData);
                  }

                  // configurações de data e hora
                  listMessages.Add(sendAllConfigurationsData.DateTimeDST);

                  // After the DateTimeDST object itself, its DST dates are sent again as a
                  // separate SetDSTData.
                  var setDSTData = new SetDSTData();
                  setDSTData.DstDateBegin = sendAllConfigurationsData.DateTimeDST.DstDateBegin;
                  setDSTData.DstDateEnd = sendAllConfigurationsData.DateTimeDST.DstDateEnd;
                  listMessages.Add(setDSTData);

                  // limpa as expressoes booleanas
                  listMessages.Add(new CleanListOfExpressionsBooleanData
                  {
                      ListOfExpressionsBooleanType = ListOfExpressionsBooleanExcludeTypeEnum.UserDefined
                  });

                  // adiciona as saidas de estado
                  foreach (var stateOutputData in sendAllConfigurationsData.StateOutputsList)
                  {
                      listMessages.Add(stateOutputData);
                  }

                  // programa os agendamentos diários
                  foreach (var sendDailySchedulesTableData in sendAllConfigurationsData.DailySchedulesTableDataList)
                  {
                      listMessages.Add(sendDailySchedulesTableData);
                  }

                  foreach (var sendPeriodsTableData in sendAllConfigurationsData.PeriodsTableDataList)
                  {
                      listMessages.Add(sendPeriodsTableData);
                  }

                  foreach (var sendHolidaysTableData in sendAllConfigurationsData.HolidaysTableDataList)
                  {
                      listMessages.Add(sendHolidaysTableData);
                  }

                  foreach (var sendExpressionsBooleanTableData in sendAllConfigurationsData.ExpressionsBooleanTableDataList)
                  {
                      listMessages.Add(sendExpressionsBooleanTableData);
                  }

                  foreach (var sendActionsTableData in sendAllConfigurationsData.ActionsTableDataList)
                  {
                      listMessages.Add(sendActionsTableData);
                  }

                  // Accepted only from Idle. The thrown exception reaches SendAllConfigurations,
                  // which raises it as a failure event.
                  if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle)
                  {
                      hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.ListScheduled;
                      hardwareContext.CurrentListMessageIndex = 0;
                      hardwareContext.CurrentListInvalidMessageCount = 0;
                      // Starts directly at SendData, skipping the OpenList and bootloader-mode
                      // steps that SendList uses.
                      hardwareContext.ListState = HardwareContext.ListStateTypeEnum.SendData;
                      hardwareContext.CurrentListRequestType = ListType.SendAllConfigurations;
                      hardwareContext.ListMessages = listMessages;
                      // ProcessHardwareContextPollTimeout reads this only in MessageScheduled, and
                      // the first list step's SendRequest overwrites it.
                      hardwareContext.CurrentRequestMessage = message;
                      hardwareContext.WaitingListResponse = false;


                  }
                  else
                  {
                      throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareContext.HardwareId));
                  }
               }
            }
            else if (message.Type == MessageType.SendStateOutputsListData)
            {
                lock (hardwareContext.SyncRequest)
                {
                    // para cada saida adiciona a configuração na lista de mensagens
                    var listMessages = new List<IMessageData>();
                    foreach (var stateOutputData in ((SendStateOutputsListData)message.Data).StateOutputsList)
                    {
                        // Outputs are collected in a new list, which replaces ListMessages only
                        // when the request is accepted.
                        listMessages.Add(stateOutputData);
                    }

                    // Same acceptance rule as the configuration list: only an Idle context starts
                    // the state-output list.
                    if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle)
                    {
                        hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.ListScheduled;
                        hardwareContext.CurrentListMessageIndex = 0;
                        hardwareContext.CurrentListInvalidMessageCount = 0;
                        hardwareContext.ListState = HardwareContext.ListStateTypeEnum.SendData;
                        hardwareContext.CurrentListRequestType = ListType.SendStateOutputsList;
                        hardwareContext.ListMessages = listMessages;
                        hardwareContext.CurrentRequestMessage = message;
                        hardwareContext.WaitingListResponse = false;


                    }
                    else
                    {
                        throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareContext.HardwareId));
                    }
                }
            }
            else
            {
                // CurrentRequest and CurrentRequestNumber stay empty until polling encodes the
                // message; the attempt count starts at 1.
                hardwareContext.CurrentRequestMessage = message;
                hardwareContext.CurrentRequest = "";
                hardwareContext.CurrentRequestAttemptCount = 1;
                hardwareContext.CurrentRequestNumber = char.MaxValue;
                hardwareContext.CurrentRequestType = message.Type;
                hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.MessageScheduled;
            }
        }

        /// <summary>
        /// Returns the slot to Idle and stops its timer. It leaves the list fields alone, so a
        /// running list survives the clearing of each step.
        /// </summary>
        private static void ClearHardwareMessageSlot(HardwareContext hardwareContext)
        {
            // Uses char.MaxValue as the no-number marker, so replies do not match a cleared slot.
            hardwareContext.CurrentRequestType = 0;
            hardwareContext.CurrentRequest = string.Empty;
            hardwareContext.CurrentRequestAttemptCount = 0;
            hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.Idle;
            hardwareContext.CurrentRequestTimer.Reset();
            hardwareContext.CurrentRequestMessage = null;
            hardwareContext.CurrentRequestNumber = char.MaxValue;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Single throws for an unknown hardware id; the public wrappers report that as a failure
        /// event.
        /// </summary>
        private void SendRequest(int hardwareId, IMessageData data)
        {
            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);
            SendRequest(hardwareContext, data);
        }

        /// <summary>
        /// Builds the message for the base Network and the context's address. It is accepted when
        /// the slot is Idle, or at any time during a list, since list steps reuse the slot.
        /// Otherwise it throws MSG_PROCESSING_ANOTHER_COMMAND.
        /// </summary>
        private void SendRequest(HardwareContext hardwareContext, IMessageData data)
        {
            var message = MessageFactory.Create(data);
            message.NetworkId = Network.Id;
            message.Address = hardwareContext.Address;


            lock (hardwareContext.SyncRequest)
            {
                if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle || hardwareContext.ListState != null)
                {
                    InsertMessageIntoHardwareSlot(hardwareContext, message);
                }
                else
                {
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareContext.HardwareId));
                }
            }
        }

        /// <summary>
        /// Encodes with the protocol of the context whose Network.Id equals the message's
        /// NetworkId; Single throws if none matches. The encoded frame, its number and a zero
        /// resend count are stored so ProcessHardwareControlledMessage can resend it when the
        /// hardware repeats its frame.
        /// </summary>
        private void SendResponse(int hardwareId, IMessageData data, ControlData controlData)
        {
            var message = MessageFactory.Create(data);
            message.SetControlData(controlData);
            message.Address = HardwareContexts.Single(p => p.HardwareId == hardwareId).Address;
            var networkContext = _networkContexts.Single(p => p.Network.Id == message.NetworkId);

            networkContext.CurrentResponse = networkContext.Protocol.EncodeMessage(message);
            networkContext.CurrentResponseNumber = message.Number;
            networkContext.ResponseCount = 0;
            networkContext.SendResponse = true;

            networkContext.Network.Send(networkContext.CurrentResponse);

            LogNetworkTrace(networkContext.CurrentResponse, "Software", networkContext.Network.Info);
        }

        /// <summary>
        /// Acknowledges a hardware-initiated frame, reusing its control data so the reply carries
        /// the matching number.
        /// </summary>
        private void SendAck(int hardwareId, ControlData controlData)
        {
            var ackData = new AckData
                              {
                                  DefaultMessage = DefaultMessage
                              };

            SendResponse(hardwareId, ackData, controlData);
        }

        /// <summary>
        /// The ack, built with the collected frame's control data, is what confirms the record.
        /// </summary>
        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            SendAck(hardwareId, controlData);
        }

        /// <summary>
        /// Queues the request. Synchronous failures, such as a busy slot or an unknown id, come
        /// back as an event of the same type carrying the exception. The reply arrives later
        /// through HandleSoftwareControlledMessageReceived.
        /// </summary>
        public override void InquireStatus(int hardwareId)
        {
            try
            {
                var inquireStatusData = new InquireStatusData();
                SendRequest(hardwareId, inquireStatusData);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.InquireStatus, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Also used by list transfers to poll for Programming mode during WaitingBootloaderMode.
        /// </summary>
        public override void InquireOperationStatus(int hardwareId)
        {
            try
            {
                var inquireOperationStatusData = new InquireOperationStatusData();
                SendRequest(hardwareId, inquireOperationStatusData);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.InquireOperationStatus, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Same pattern: queue, or report the synchronous failure as a SetDateTimeDST event.
        /// </summary>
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

        public override void SetDST(int hardwareId, SetDSTData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDST, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Same pattern as InquireStatus for general configuration.
        /// </summary>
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

        public override void SetIpGatewaySubnetMask(int hardwareId, SetIpGatewaySubnetMaskData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetIpGatewaySubnetMask, ex, false, null, hardwareId, null, null);
            }
        }


        /// <summary>
        /// Same pattern for the terminal map; SendAllConfigurations queues this data type as its
        /// first list step.
        /// </summary>
        public override void SetMapOfTerminals(int hardwareId, SetMapOfTerminalsData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetMapOfTerminals, ex, false, null, hardwareId, null, null);
            }
        }
        
        public override void SetMACAddress(int hardwareId, SetMACAddressData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetMACAddress, ex, false, null, hardwareId, null, null);
            }
        }




        /// <summary>
        /// ValidateEmptyList decides on the message count, and when it returns false nothing is
        /// queued. An accepted list starts at OpenList, so the hardware is opened and brought to
        /// Programming mode before any packet is sent.
        /// </summary>
        private void SendList(int hardwareId, ListType listRequestType, List<IMessageData> messages)
        {
            if (!ValidateEmptyList(messages.Count, hardwareId, listRequestType, false))
            {
                return;
            }


            var hardwareContext = HardwareContexts.Single(p => p.HardwareId == hardwareId);

            lock (hardwareContext.SyncRequest)
            {
                if (hardwareContext.HardwareState == HardwareContext.HardwareStateTypeEnum.Idle)
                {
                    hardwareContext.HardwareState = HardwareContext.HardwareStateTypeEnum.ListScheduled;
                    hardwareContext.CurrentListMessageIndex = 0;
                    hardwareContext.CurrentListInvalidMessageCount = 0;
                    hardwareContext.ListState = HardwareContext.ListStateTypeEnum.OpenList;
                    hardwareContext.CurrentListRequestType = listRequestType;
                    hardwareContext.ListMessages = messages;
                    hardwareContext.WaitingListResponse = false;
                }
                else
                {
                    // Reported by the caller's catch block as a failed ListCompleted.
                    throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, hardwareId));
                }
            }
            
        }

        /// <summary>
        /// Splits the content into numbered packets starting at 1, the last one taking the
        /// remainder. Example: 1030 characters give 3 packets covering 0–511, 512–1023 and
        /// 1024–1029. Synchronous failures come back as a ListCompleted carrying the exception.
        /// </summary>
        public override void SendFirmware(int hardwareId, SendFirmwareOrBootloaderData data)
        {
            var traceId = Guid.NewGuid().ToString();


            try
            {
                var listData = new List<IMessageData>();
                // Also writes the packet count back into the caller's data object.
                data.TotalPackets = (int)Math.Ceiling(data.Content.Length / (double) DATA_PACKET_SIZE);

                SendFirmwareData sendFirmwareData = null;
                var beginIndex = 0;

                for (var numPacket = 1; numPacket <= data.TotalPackets; numPacket++)
                {
                    sendFirmwareData = new SendFirmwareData();
                    sendFirmwareData.NumPacket = numPacket;
                    sendFirmwareData.TotalPackets = data.TotalPackets;

                    if (numPacket == data.TotalPackets)
                    {
                        sendFirmwareData.Content = data.Content.Substring(beginIndex);
                    }
                    else
                    {
                        sendFirmwareData.Content = data.Content.Substring(beginIndex, DATA_PACKET_SIZE);
                    }
                    // The start of the next packet follows from the packet number: after packet 2,
                    // the next packet starts at 1024.
                    beginIndex = DATA_PACKET_SIZE * numPacket;

                    listData.Add(sendFirmwareData);
                }


                SendList(hardwareId, ListType.ControllerFirmware, listData);


            }
            catch (Exception ex)
            {
                var eventArgs = new CommunicationListCompletedEventArgs(
                    ex,
                    false,
                    null,
                    CommunicationId,
                    hardwareId,
                    ListType.ControllerFirmware,
                    true
                    );

                RaiseListCompleted(eventArgs);
            }
        }

        /// <summary>
        /// Same packet splitting as SendFirmware, but builds SendBootloaderData items and sends
        /// them as a bootloader list.
        /// </summary>
        public override void SendBootloader(int hardwareId, SendFirmwareOrBootloaderData data)
        {
            
            try
            {
                var listData = new List<IMessageData>();
                data.TotalPackets = (int)Math.Ceiling(data.Content.Length / (double)DATA_PACKET_SIZE);

                SendFirmwareOrBootloaderData sendBootloaderData = null;
             
                var beginIndex = 0;

                for (var numPacket = 1; numPacket <= data.TotalPackets; numPacket++)
                {
                    sendBootloaderData = new SendBootloaderData();
                    sendBootloaderData.NumPacket = numPacket;
                    sendBootloaderData.TotalPackets = data.TotalPackets;

                    if (numPacket == data.TotalPackets)
                    {
                        sendBootloaderData.Content = data.Content.Substring(beginIndex);
                    }
                    else
                    {
                        sendBootloaderData.Content = data.Content.Substring(beginIndex, DATA_PACKET_SIZE);
                    }
                    beginIndex = DATA_PACKET_SIZE * numPacket;

                    listData.Add(sendBootloaderData);
                }


                SendList(hardwareId, ListType.ControllerBootloader, listData);

            }
            catch (Exception ex)
            {
                var eventArgs = new CommunicationListCompletedEventArgs(
                    ex,
                    false,
                    null,
                    CommunicationId,
                    hardwareId,
                    ListType.ControllerBootloader,
                    true);

                RaiseListCompleted(eventArgs);
            }
            
        }

        /// <summary>
        /// Same pattern as InquireStatus; SendAllConfigurations also queues this data type, with
        /// user-defined expressions, as one of its list steps.
        /// </summary>
        public override void CleanListOfExpressionsBoolean(int hardwareId, CleanListOfExpressionsBooleanData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.CleanListOfExpressionsBoolean, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SetOutputConfig(int hardwareId, SetOutputConfigData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetOutputConfig, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Same pattern for one state output; SendStateOutputsList sends a list of them.
        /// </summary>
        public override void SetStateOutput(int hardwareId, SetStateOutputData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetStateOutput, ex, false, null, hardwareId, null, null);
            }
        }
        
        public override void SendDailySchedulesTable(int hardwareId, SendDailySchedulesTableData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendDailySchedulesTable, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SendHolidaysTable(int hardwareId, SendHolidaysTableData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendHolidaysTable, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SendActionsTable(int hardwareId, SendActionsTableData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendActionsTable, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SendPeriodsTable(int hardwareId, SendPeriodsTableData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendPeriodsTable, ex, false, null, hardwareId, null, null);
            }
        }

        public override void SendExpressionsBooleanTable(int hardwareId, SendExpressionsBooleanTableData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendExpressionsBooleanTable, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// SendRequest passes this to InsertMessageIntoHardwareSlot, which expands it into a
        /// configuration list; a busy context is reported as a SendAllConfigurationsData failure
        /// event.
        /// </summary>
        public override void SendAllConfigurations(int hardwareId, SendAllConfigurationsData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendAllConfigurationsData, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Expanded into a state-output list the same way; completion raises
        /// SendStateOutputsListData.
        /// </summary>
        public override void SendStateOutputsList(int hardwareId, SendStateOutputsListData data)
        {
            try
            {
                SendRequest(hardwareId, data);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendStateOutputsListData, ex, false, null, hardwareId, null, null);
            }
        }

        #endregion
    }
}
