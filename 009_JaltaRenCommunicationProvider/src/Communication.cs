namespace JaltaRen.Communication.Provider
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using Common.EnumType;
    using Logger;
    using Messages;
    using Messages.MessageData;
    using Messages.ValueObject;
    using SharedTypes.Enums;
    using ZKAIPush;

    /// <summary>
    /// Communication class
    /// </summary>
    public abstract class Communication : ICommunication
    {
        #region Protected Members

        /// <summary>
        /// Gets or sets communication id
        /// </summary>
        /// <value>The Communication Id.</value>
        protected int CommunicationId { get; set; }

        /// <summary>
        /// Gets or sets protocol
        /// </summary>
        protected IHardwareProtocol Protocol { get; set; }

        /// <summary>
        /// Gets or sets network
        /// </summary>
        protected INetworkClient Network { get; set; }

        /// <summary>
        /// Gets or sets default message type
        /// </summary>
        protected DefaultMessageType DefaultMessage { get; set; }

        /// <summary>
        /// Gets or sets operation timeout in milliseconds
        /// </summary>
        protected int OperationTimeout { get; set; }

        /// <summary>
        /// Gets or sets connection timeout in milliseconds
        /// </summary>
        protected int ConnectionTimeout { get; set; }   // ms

        /// <summary>
        /// Gets or sets list of hardware contexts
        /// </summary>
        protected List<HardwareContext> HardwareContexts { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is communication connected
        /// </summary>
        protected bool IsConnected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is communicating
        /// </summary>
        protected bool IsCommunicating { get; set; }

        /// <summary>
        /// Gets or sets timer to control the connection status
        /// </summary>
        protected Timer ConnectionStatusTimer { get; set; }

        /// <summary>
        /// Gets default operation mode type
        /// </summary>
        protected virtual EquipmentModeTypeEnum DefaultOperationMode { get { return EquipmentModeTypeEnum.Offline; } }

        #endregion Protected Members

        #region Events
        
        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AccessResponse2Completed;

        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseForAuthorizerCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseNewFormatCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseExtendedCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ActivateOrDeactivateEquipmentCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddCredentialCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddPersonCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddListHeaderCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddSupervisorCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AllowAnAccessCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AllowAnAccessWithAuthenticationCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> GetAllPeapleCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> BarCardEncryptionCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> ChangeEmployerCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearAllProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearCommandsProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearCredentialProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearFingerprintsProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearFacesProgrammingCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> ClearFunctionAndSystemMessageProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearFunctionsProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearUserMessagesProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearSupervisorProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ClearSystemMessagesProgrammingCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> CollectRecord;

        public event EventHandler<CommunicationCompletedEventArgs> ReceiveLicensePlateLPR;
        
        public event EventHandler<CommunicationCompletedEventArgs> ConfirmCollectRecordCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> ConnectCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ConnectionStatusChanged;

        public event EventHandler<CommunicationCompletedEventArgs> DisconnectCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> EndAccess;

        public event EventHandler<CommunicationCompletedEventArgs> EndAccessExtended;
        
        public event EventHandler<CommunicationCompletedEventArgs> GetImmediateStatusCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireAccess;

        public event EventHandler<CommunicationCompletedEventArgs> InquireAccessForAuthorizer;

        public event EventHandler<CommunicationCompletedEventArgs> InquireAccessExtended;

        public event EventHandler<CommunicationCompletedEventArgs> InquireAccessWithCodeAlphanumeric;

        public event EventHandler<CommunicationCompletedEventArgs> InquireCommunicationStatusCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireExtendedStatusCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireStatusCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireOperationStatusCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> RemoveAllBlockedFingerprintsCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveCredentialCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveFingerprintCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RepositioningMRPRecordsPointerCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RequestFingerprintCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RequestListOfFingerprintsCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RequestListOfFacesCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendFingerprintCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendFaceCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> RequestFingerprintNewFormatCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RequestListOfFingerprintsNewFormatCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendFingerprintNewFormatCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> SetBiometricsConfigInBatchModeCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetConfigEquipmentDateCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetDateTimeDSTCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetGeneralConfigCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetIpGatewaySubnetMaskCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetTerminalAddressCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> AddFunctionCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddSystemMessageCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetMACAddressCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetMapOfTerminalsCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> MemoryFormatCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SaveFirmwareOnTerminalCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> InquireFingerprint;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveAllPersonsCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireFingerprintDataBase;

        public event EventHandler<CommunicationCompletedEventArgs> InquireFingerprintNewFormat;

        public event EventHandler<CommunicationCompletedEventArgs> InquireFingerprintDataBaseNewFormat;
        
        public event EventHandler<CommunicationCompletedEventArgs> CleanListOfExpressionsBooleanCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetOutputConfigCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetStateOutputCompleted;
        
        public event EventHandler<CommunicationCompletedEventArgs> SendDailySchedulesTableCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendHolidaysTableCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendActionsTableCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendPeriodsTableCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendExpressionsBooleanTableCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendAllConfigurationsCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetDSTCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendStateOutputsListCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetReadingCardConfigCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireVehicleCapture;

        public event EventHandler<CommunicationCompletedEventArgs> RemovePersonCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetUserAuthorizeDoorCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveUserAuthorizeDoorCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetDoorConfigCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetInBioConfigCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RestartCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetTimeZoneCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveTimeZoneCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddSystemMessage2Completed;

        public event EventHandler<CommunicationCompletedEventArgs> AddFunction2Completed;

        public event EventHandler<CommunicationCompletedEventArgs> AddCredentialExtendedCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RequestFaceCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> FaceResponse;

        public event EventHandler<CommunicationCompletedEventArgs> RequestListFacesCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InsertRemoveFacesCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveAllFacesCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> ConfirmAnswerToTheFaceAcCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RtLogCompleted;

        #region List

        public event EventHandler<CommunicationListCompletedEventArgs> AddCredentialListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddPersonListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddFingerprintListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddFaceListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddSupervisorListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddFunctionListCompleted;
        
        public event EventHandler<CommunicationListCompletedEventArgs> AddSystemMessageListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> RemoveCredentialListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> RemovePersonListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> RemovePersonListTotalCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> RemoveFingerprintListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> RemoveFaceListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> SetTimeZoneListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> RemoveTimeZoneListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddSystemMessage2ListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddFunction2ListCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> AddCredentialExtendedListCompleted;
        #endregion

        #region List Progress

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddCredentialListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddPersonListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFingerprintListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFaceListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddSupervisorListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFunctionListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddSystemMessageListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveCredentialListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> RemovePersonListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> RemovePersonListTotalProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveFingerprintListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveFaceListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> SetTimeZoneListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveTimeZoneListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddSystemMessage2ListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFunction2ListProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> AddCredentialExtendedListProgressChanged;        
        #endregion

        #region Firmware
        public event EventHandler<CommunicationListCompletedEventArgs> SendFirmwareCompleted;

        public event EventHandler<CommunicationListProgressChangedEventArgs> WriteFirmwareProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> SendFirmwareProgressChanged;

        public event EventHandler<CommunicationListCompletedEventArgs> SendBootloaderCompleted;

        public event EventHandler<CommunicationListProgressChangedEventArgs> SendBootloaderProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> SendAllConfigurationsProgressChanged;

        public event EventHandler<CommunicationListProgressChangedEventArgs> SendStateOutputsListProgressChanged;

        #endregion
        #endregion Events

        #region Members

        private readonly object _syncStatusEvent = new object();

        #endregion Members

        #region Constructors And Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Communication"/> class.
        /// </summary>
        public Communication()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Communication"/> class.
        /// </summary>
        /// <param name="config">Communication configuration information</param>
        public Communication(CommunicationConfig config)
        {
            // The config is dereferenced without a null check, so this constructor requires a
            // non-null config with a non-null HardwareConfigs collection.
            this.CommunicationId = config.Id;
            this.Protocol = HardwareProtocolFactory.Create(config);
            this.Network = NetworkClientFactory.Create(config);
            this.DefaultMessage = config.DefaultMessageType;
            this.OperationTimeout = config.OperationTimeout;
            this.ConnectionTimeout = config.CommunicationTimeout;

            this.HardwareContexts = new List<HardwareContext>();

            HardwareContext hardwareContext = null;
            foreach (var hardware in config.HardwareConfigs)
            {
                hardwareContext = new HardwareContext();
                hardwareContext.HardwareId = hardware.Id;
                hardwareContext.Address = hardware.Address;
                hardwareContext.MaxDigitCount = hardware.MaxDigitCount;
                hardwareContext.IsTerminal = hardware.IsTerminal;
                // Every device starts in DefaultOperationMode, which is resolved through a virtual
                // call from the base constructor, before the subclass constructor body has run.
                hardwareContext.OperationMode = this.DefaultOperationMode;
                this.HardwareContexts.Add(hardwareContext);
            }

            this.IsConnected = false;
            this.IsCommunicating = false;
            // The timer is created stopped (Timeout.Infinite for both due time and period); it is
            // armed only in OnConnectCompleted on success and re-armed by
            // RestartConnectionStatusChanged, so no heartbeat check runs before a connection
            // exists.
            this.ConnectionStatusTimer = new Timer(this.ConnectionStatusTimerCallback, null, Timeout.Infinite, Timeout.Infinite);

            // The network client may be null; in that case Connect and Disconnect do nothing and
            // none of the network callbacks are ever raised.
            if (this.Network != null)
            {
                this.Network.ConnectCompleted += this.OnConnectCompleted;
                this.Network.DisconnectCompleted += this.OnDisconnectCompleted;
                this.Network.SendCompleted += this.OnSendCompleted;
                this.Network.ReceiveCompleted += this.OnReceiveCompleted;
            }
        }

        #endregion Constructors And Destructors

        #region Methods

        #region Private Methods

        /// <summary>
        /// Raise an event
        /// </summary>
        /// <param name="handler">The event handler</param>
        /// <param name="error">Exception information</param>
        /// <param name="cancelled">Indicate whether the operation was canceled</param>
        /// <param name="state">Unique task identification</param>
        /// <param name="hardwareId">Hardware identifier</param>
        /// <param name="messageData">The message data</param>
        /// <param name="controlData">The control data</param>
        private void RaiseEvent(
                                EventHandler<CommunicationCompletedEventArgs> handler,
                                Exception error,
                                bool cancelled,
                                object state,
                                int hardwareId,
                                IMessageData messageData,
                                ControlData controlData)
        {
            // The culture is set on whichever thread raises the event, because callbacks can
            // arrive on network or timer threads that do not share the caller's culture.
            Util.SetCulture();

            // With no subscribers the event is silently dropped; callers cannot tell an unhandled
            // reply from a handled one.
            if (handler != null)
            {
                CommunicationCompletedEventArgs e =
                    new CommunicationCompletedEventArgs(error, cancelled, state, CommunicationId, hardwareId, messageData, controlData);
                handler(this, e);
            }
        }

        /// <summary>
        /// Raise an event
        /// </summary>
        /// <param name="messageType">The message type that originated the event</param>
        /// <param name="error">Exception information</param>
        /// <param name="cancelled">Indicate whether the operation was canceled</param>
        /// <param name="state">Unique task identification</param>
        /// <param name="hardwareId">Hardware identifier</param>
        /// <param name="messageData">The message data</param>
        /// <param name="controlData">The control data</param>
        protected virtual void RaiseEvent(
                                        MessageType messageType,
                                        Exception error,
                                        bool cancelled,
                                        object state,
                                        int hardwareId,
                                        IMessageData messageData,
                                        ControlData controlData)
        {
            // A message type that has no case in GetHandler yields null, so its reply is dropped
            // without an error.
            var handler = this.GetHandler(messageType);

            RaiseEvent(handler, error, cancelled, state, hardwareId, messageData, controlData);
        }

        /// <summary>
        /// Raise an event with no control data
        /// </summary>
        protected void RaiseEvent(MessageType messageType, Exception error, bool cancelled, object state, int hardwareId, IMessageData messageData = null)
        {
            this.RaiseEvent(messageType, error, cancelled, state, hardwareId, messageData, null);
        }

        /// <summary>
        /// Get an event handler based on MessageType
        /// </summary>
        /// <param name="messageType">The message type</param>
        /// <returns>The event handler</returns>
        private EventHandler<CommunicationCompletedEventArgs> GetHandler(MessageType messageType)
        {
            EventHandler<CommunicationCompletedEventArgs> handler = null;

            switch (messageType)
            {
                case MessageType.AccessResponse:
                    handler = this.AccessResponseCompleted;
                    break;
                case MessageType.AccessResponse2:
                    handler = this.AccessResponse2Completed;
                    break;
                case MessageType.AccessResponseForAuthorizer:
                    handler = this.AccessResponseForAuthorizerCompleted;
                    break;
                case MessageType.AccessResponseNewFormat:
                    handler = this.AccessResponseNewFormatCompleted;
                    break;
                case MessageType.AccessResponseExtended:
                    handler = this.AccessResponseExtendedCompleted;
                    break;
                case MessageType.ActivateOrDeactivateEquipment:
                    handler = this.ActivateOrDeactivateEquipmentCompleted;
                    break;
                case MessageType.AddCredential:
                    handler = this.AddCredentialCompleted;
                    break;
                case MessageType.AddPerson:
                    handler = this.AddPersonCompleted;
                    break;
                case MessageType.RemoveAllPersons:
                    handler = this.RemoveAllPersonsCompleted;
                    break;
                case MessageType.AddListHeader:
                    handler = this.AddListHeaderCompleted;
                    break;
                case MessageType.AddSupervisor:
                    handler = this.AddSupervisorCompleted;
                    break;
                case MessageType.AllowAnAccess:
                    handler = this.AllowAnAccessCompleted;
                    break;
                case MessageType.AllowAnAccessWithAuthentication:
                    handler = this.AllowAnAccessWithAuthenticationCompleted;
                    break;
                case MessageType.BarCardEncryption:
                    handler = this.BarCardEncryptionCompleted;
                    break;
                case MessageType.ChangeEmployer:
                    handler = this.ChangeEmployerCompleted;
                    break;
                case MessageType.ClearAllProgramming:
                    handler = this.ClearAllProgrammingCompleted;
                    break;
                case MessageType.ClearCommandsProgramming:
                    handler = this.ClearCommandsProgrammingCompleted;
                    break;
                case MessageType.ClearCredentialProgramming:
                    handler = this.ClearCredentialProgrammingCompleted;
                    break;
                case MessageType.ClearFingerprintsProgramming:
                    handler = this.ClearFingerprintsProgrammingCompleted;
                    break;
                case MessageType.ClearFacesProgramming:
                    handler = this.ClearFacesProgrammingCompleted;
                    break;
                case MessageType.ClearFunctionAndSystemMessageProgramming:
                    handler = this.ClearFunctionAndSystemMessageProgrammingCompleted;
                    break;
                case MessageType.ClearFunctionsProgramming:
                    handler = this.ClearFunctionsProgrammingCompleted;
                    break;
                case MessageType.ClearSupervisorProgramming:
                    handler = this.ClearSupervisorProgrammingCompleted;
                    break;
                case MessageType.ClearSystemMessagesProgramming:
                    handler = this.ClearSystemMessagesProgrammingCompleted;
                    break;
                case MessageType.ClearUserMessagesProgramming:
                    handler = this.ClearUserMessagesProgrammingCompleted;
                    break;
                case MessageType.CollectRecord:
                    handler = this.CollectRecord;
                    break;
                case MessageType.ConfirmCollectRecord:
                    handler = this.ConfirmCollectRecordCompleted;
                    break;
                case MessageType.EndAccess:
                    handler = this.EndAccess;
                    break;
                case MessageType.EndAccessExtended:
                    handler = this.EndAccessExtended;
                    break;
                case MessageType.GetImmediateStatus:
                    handler = this.GetImmediateStatusCompleted;
                    break;
                case MessageType.InquireAccess:
                    handler = this.InquireAccess;
                    break;
                case MessageType.InquireAccessWithCodeAlphanumeric:
                    handler = this.InquireAccessWithCodeAlphanumeric;
                    break;
                case MessageType.InquireAccessForAuthorizer:
                    handler = this.InquireAccessForAuthorizer;
                    break;
                case MessageType.InquireAccessExtended:
                    handler = this.InquireAccessExtended;
                    break;
                case MessageType.InquireCommunicationStatus:
                case MessageType.CommunicationStatusResponse:
                    handler = this.InquireCommunicationStatusCompleted;
                    break;
                case MessageType.InquireExtendedStatus:
                    handler = this.InquireExtendedStatusCompleted;
                    break;
                case MessageType.InquireStatus:
                case MessageType.StatusResponse:
                    handler = this.InquireStatusCompleted;
                    break;
                case MessageType.InquireOperationStatus:
                    handler = this.InquireOperationStatusCompleted;
                    break;
                case MessageType.RemoveAllBlockedFingerprints:
                    handler = this.RemoveAllBlockedFingerprintsCompleted;
                    break;
                case MessageType.RemoveCredential:
                    handler = this.RemoveCredentialCompleted;
                    break;
                case MessageType.RemoveFingerprint:
                    handler = this.RemoveFingerprintCompleted;
                    break;
                case MessageType.RepositioningMRPRecordsPointer:
                    handler = this.RepositioningMRPRecordsPointerCompleted;
                    break;
                case MessageType.RequestFingerprint:
                    handler = this.RequestFingerprintCompleted;
                    break;
                case MessageType.RequestFingerprintNewFormat:
                    handler = this.RequestFingerprintNewFormatCompleted;
                    break;
                // The extended fingerprint list reply shares its event with the basic one, so
                // subscribers must tell the two apart from the message data.
                case MessageType.RequestListOfFingerprints:
                case MessageType.RequestListOfFingerprintsExtended:
                    handler = this.RequestListOfFingerprintsCompleted;
                    break;
                case MessageType.RequestListOfFaces:
                case MessageType.RequestListOfFacesExtended:
                    handler = this.RequestListOfFacesCompleted;
                    break;
                case MessageType.RequestListOfFingerprintsNewFormat:
                    handler = this.RequestListOfFingerprintsNewFormatCompleted;
                    break;
                case MessageType.SendFingerprint:
                    handler = this.SendFingerprintCompleted;
                    break;
                case MessageType.SendFace:
                    handler = this.SendFaceCompleted;
                    break;
                case MessageType.SendFingerprintNewFormat:
                    handler = this.SendFingerprintNewFormatCompleted;
                    break;
                case MessageType.SetBiometricsConfigInBatchMode:
                    handler = this.SetBiometricsConfigInBatchModeCompleted;
                    break;
                case MessageType.SetConfigEquipmentDate:
                    handler = this.SetConfigEquipmentDateCompleted;
                    break;
                case MessageType.SetDateTimeDST:
                    handler = this.SetDateTimeDSTCompleted;
                    break;
                case MessageType.SetGeneralConfig:
                    handler = this.SetGeneralConfigCompleted;
                    break;
                case MessageType.SetIpGatewaySubnetMask:
                    handler = this.SetIpGatewaySubnetMaskCompleted;
                    break;
                case MessageType.SetTerminalAddress:
                    handler = this.SetTerminalAddressCompleted;
                    break;
                case MessageType.AddFunction:
                    handler = this.AddFunctionCompleted;
                    break;                
                case MessageType.AddFunction2:
                    handler = this.AddFunction2Completed;
                    break;
                case MessageType.AddSystemMessage:
                    handler = this.AddSystemMessageCompleted;
                    break;
                case MessageType.AddSystemMessage2:
                    handler = this.AddSystemMessage2Completed;
                    break;
                case MessageType.SetMACAddress:
                    handler = this.SetMACAddressCompleted;
                    break;
                case MessageType.SetMapOfTerminals:
                    handler = this.SetMapOfTerminalsCompleted;
                    break;
                case MessageType.MemoryFormat:
                    handler = this.MemoryFormatCompleted;
                    break;
                case MessageType.SaveFirmwareOnTerminal:
                    handler = this.SaveFirmwareOnTerminalCompleted;
                    break;
                case MessageType.InquireFingerprint:
                    handler = this.InquireFingerprint;
                    break;
                case MessageType.InquireFingerprintDataBase:
                    handler = this.InquireFingerprintDataBase;
                    break;
                case MessageType.InquireFingerprintNewFormat:
                    handler = this.InquireFingerprintNewFormat;
                    break;
                case MessageType.InquireFingerprintDataBaseNewFormat:
                    handler = this.InquireFingerprintDataBaseNewFormat;
                    break;
                case MessageType.CleanListOfExpressionsBoolean:
                    handler = this.CleanListOfExpressionsBooleanCompleted;
                    break;
                case MessageType.SetOutputConfig:
                    handler = this.SetOutputConfigCompleted;
                    break;
                case MessageType.SetStateOutput:
                    handler = this.SetStateOutputCompleted;
                    break;
                case MessageType.SendDailySchedulesTable:
                    handler = this.SendDailySchedulesTableCompleted;
                    break;
                case MessageType.SendHolidaysTable:
                    handler = this.SendHolidaysTableCompleted;
                    break;
                case MessageType.SendActionsTable:
                    handler = this.SendActionsTableCompleted;
                    break;
                case MessageType.SendPeriodsTable:
                    handler = this.SendPeriodsTableCompleted;
                    break;
                case MessageType.SendExpressionsBooleanTable:
                    handler = this.SendExpressionsBooleanTableCompleted;
                    break;
                case MessageType.SendAllConfigurations:
                    handler = this.SendAllConfigurationsCompleted;
                    break;
                case MessageType.SendStateOutputsList:
                    handler = this.SendStateOutputsListCompleted;
                    break;
                case MessageType.SetDST:
                    handler = this.SetDSTCompleted;
                    break;
                case MessageType.SetReadingCardConfig:
                    handler = this.SetReadingCardConfigCompleted;
                    break;
                case MessageType.InquireVehicleCapture:
                    handler = this.InquireVehicleCapture;
                    break;
                case MessageType.RemovePerson:
                    handler = this.RemovePersonCompleted;
                    break;
                case MessageType.SetUserAuthorizeDoor:
                    handler = this.SetUserAuthorizeDoorCompleted;
                    break;
                case MessageType.RemoveUserAuthorizeDoor:
                    handler = this.RemoveUserAuthorizeDoorCompleted;
                    break;
                case MessageType.SetDoorConfig:
                    handler = this.SetDoorConfigCompleted;
                    break;
                case MessageType.SetInBioConfig:
                    handler = this.SetInBioConfigCompleted;
                    break;
                case MessageType.Restart:
                    handler = this.RestartCompleted;
                    break;
                case MessageType.SetTimeZone:
                    handler = this.SetTimeZoneCompleted;
                    break;
                case MessageType.RemoveTimeZone:
                    handler = this.RemoveTimeZoneCompleted;
                    break;
                case MessageType.AddCredentialExtended:
                    handler = this.AddCredentialExtendedCompleted;
                    break;
                case MessageType.GetAllPerson:
                    handler = this.GetAllPeapleCompleted;
                    break;
                case MessageType.InsertRemoveFaces:
                    handler = this.InsertRemoveFacesCompleted;
                    break;
                case MessageType.RequestFace:
                    handler = this.RequestFaceCompleted;
                    break;
                case MessageType.FaceResponse:
                    handler = this.FaceResponse;
                    break;
                case MessageType.ConfirmAnswerToTheFaceAc:
                    handler = this.ConfirmAnswerToTheFaceAcCompleted;
                    break;
                // Both the request and its response message type are routed to the same event.
                case MessageType.RequestListOfFaces2:
                case MessageType.RequestListOfFaces2Response:
                    handler = this.RequestListFacesCompleted;
                    break;
                case MessageType.RemoveAllFaces:
                    handler = this.RemoveAllFacesCompleted;
                    break;
                case MessageType.RtLog:
                    handler = this.RtLogCompleted;
                    break;
            }

            return handler;
        }

        /// <summary>
        /// Raise the connect completed event
        /// </summary>
        /// <param name="error">Exception information</param>
        /// <param name="cancelled">Indicate whether the operation was canceled</param>
        /// <param name="state">Unique task identification</param>
        protected void RaiseConnectCompleted(Exception error, bool cancelled, object state)
        {
            this.RaiseEvent(this.ConnectCompleted, error, cancelled, state, 0, null, null);
        }

        /// <summary>
        /// Raise the disconnect completed event
        /// </summary>
        /// <param name="error">Exception information</param>
        /// <param name="cancelled">Indicate whether the operation was canceled</param>
        /// <param name="state">Unique task identification</param>
        protected void RaiseDisconnectCompleted(Exception error, bool cancelled, object state)
        {
            this.RaiseEvent(this.DisconnectCompleted, error, cancelled, state, 0, null, null);
        }

        /// <summary>
        /// Get an event handler based on ListRequestType
        /// </summary>
        /// <param name="listRequestType">The list type</param>
        /// <param name="operation">True for add operation, False for remove operation</param>
        /// <returns>The event handler associated by ListRequestType</returns>
        private EventHandler<CommunicationListCompletedEventArgs> GetListCompletedHandler(ListType listRequestType, bool operation)
        {
            EventHandler<CommunicationListCompletedEventArgs> handler = null;

            switch (listRequestType)
            {
                case ListType.Credential:
                    // The operation flag chooses between add and remove only for the list types
                    // that have both events; for all other types it is ignored.
                    handler = operation ? this.AddCredentialListCompleted : this.RemoveCredentialListCompleted;
                    break;
                case ListType.Person:
                    handler = operation ? this.AddPersonListCompleted : this.RemovePersonListCompleted;
                    break;
                case ListType.RemovePersonTotal:
                    handler = this.RemovePersonListTotalCompleted;
                    break;
                case ListType.Fingerprint:
                    handler = operation ? this.AddFingerprintListCompleted : this.RemoveFingerprintListCompleted;
                    break;
                case ListType.Face:
                    handler = operation ? this.AddFaceListCompleted : this.RemoveFaceListCompleted;
                    break;
                case ListType.Supervisor:
                    handler = this.AddSupervisorListCompleted;
                    break;
                case ListType.Function:
                    handler = this.AddFunctionListCompleted;
                    break;
                case ListType.Function2:
                    handler = this.AddFunction2ListCompleted;
                    break;
                case ListType.SystemMessage:
                    handler = this.AddSystemMessageListCompleted;
                    break;
                case ListType.SystemMessage2:
                    handler = this.AddSystemMessage2ListCompleted;
                    break;
                case ListType.Firmware:
                    handler = this.SendFirmwareCompleted;
                    break;
                case ListType.Bootloader:
                    handler = this.SendBootloaderCompleted;
                    break;
                // ListType.WriteFirmware, AllConfigurations and StateOutputsList have no case
                // here, so their completion raises no list-completed event, although their
                // progress is reported.
                case ListType.TimeZONE:
                    handler = operation ? this.SetTimeZoneListCompleted : this.RemoveTimeZoneListCompleted;
                    break;
                case ListType.CredentialExtended:
                    handler = this.AddCredentialExtendedListCompleted;
                    break;
            }

            return handler;
        }

        /// <summary>
        /// Get an event handler based on ListRequestType
        /// </summary>
        /// <param name="listRequestType">The list type</param>
        /// <param name="operation">True for add operation, False for remove operation</param>
        /// <returns>The event handler associated by ListRequestType</returns>
        private EventHandler<CommunicationListProgressChangedEventArgs> GetListProgressChangedHandler(ListType listRequestType, bool operation)
        {
            EventHandler<CommunicationListProgressChangedEventArgs> handler = null;

            switch (listRequestType)
            {
                case ListType.Credential:
                    handler = operation ? this.AddCredentialListProgressChanged : this.RemoveCredentialListProgressChanged;
                    break;
                case ListType.Person:
                    handler = operation ? this.AddPersonListProgressChanged : this.RemovePersonListProgressChanged;
                    break;
                case ListType.RemovePersonTotal:
                    handler = this.RemovePersonListTotalProgressChanged;
                    break;
                case ListType.Fingerprint:
                    handler = operation ? this.AddFingerprintListProgressChanged : this.RemoveFingerprintListProgressChanged;
                    break;
                case ListType.Face:
                    handler = operation ? this.AddFaceListProgressChanged : this.RemoveFaceListProgressChanged;
                    break;
                case ListType.Supervisor:
                    handler = this.AddSupervisorListProgressChanged;
                    break;
                case ListType.Function:
                    handler = this.AddFunctionListProgressChanged;
                    break;
                case ListType.Function2:
                    handler = this.AddFunction2ListProgressChanged;
                    break;
                case ListType.SystemMessage:
                    handler = this.AddSystemMessageListProgressChanged;
                    break;
                case ListType.SystemMessage2:
                    handler = this.AddSystemMessage2ListProgressChanged;
                    break;
                case ListType.Firmware:
                    handler = this.SendFirmwareProgressChanged;
                    break;
                case ListType.WriteFirmware:
                    handler = this.WriteFirmwareProgressChanged;
                    break;
                case ListType.Bootloader:
                    handler = this.SendBootloaderProgressChanged;
                    break;
                case ListType.AllConfigurations:
                    handler = this.SendAllConfigurationsProgressChanged;
                    break;
                case ListType.StateOutputsList:
                    handler = this.SendStateOutputsListProgressChanged;
                    break;
                case ListType.TimeZONE:
                    handler = operation ? this.SetTimeZoneListProgressChanged : this.RemoveTimeZoneListProgressChanged;
                    break;
                case ListType.CredentialExtended:
                    handler = this.AddCredentialExtendedListProgressChanged;
                    break;
            }

            return handler;
        }

        #endregion Private Methods

        /// <summary>
        /// Raise an event
        /// </summary>
        /// <param name="eventArgs">Event args</param>
        protected void RaiseListProgressChanged(CommunicationListProgressChangedEventArgs eventArgs)
        {
            Util.SetCulture();
            EventHandler<CommunicationListProgressChangedEventArgs> handler = this.GetListProgressChangedHandler(eventArgs.ListRequestType, eventArgs.Operation);

            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Raise an event
        /// </summary>
        /// <param name="eventArgs">The event args</param>
        protected virtual void RaiseListCompleted(CommunicationListCompletedEventArgs eventArgs)
        {
            Util.SetCulture();
            EventHandler<CommunicationListCompletedEventArgs> handler = this.GetListCompletedHandler(eventArgs.ListRequestType, eventArgs.Operation);

            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// It will log the network trace
        /// </summary>
        protected virtual void LogNetworkTrace(string message, string sender, string host)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            // Trace messages are logged as hexadecimal so that non-printable protocol bytes remain
            // readable in the log.
            string str = Util.ConvertStringToHexa(message);

            CommunicationLogger.Log("NetworkTraceLogger", LogType.TR, str, new { Sender = sender, Host = host }, null);
        }

        #region Public Methods
        
        /// <summary>
        /// Connect operation
        /// </summary>
        public virtual void Connect()
        {
            if (this.Network != null)
            {
                this.Network.Connect();
            }
        }

        /// <summary>
        /// Disconnect operation
        /// </summary>
        public virtual void Disconnect()
        {
            if (this.Network != null)
            {
                this.Network.Disconnect();
            }
        }

        /// <summary>
        /// It sends a remove person message to the hardware.
        /// </summary>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="data">The data</param>
        public virtual void RemovePerson(int hardwareId, RemovePersonData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an access response to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// <param name="controlData">Control Data</param>
        public virtual void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an access response to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// /// <param name="controlData">Control Data</param>
        public virtual void AccessResponse2(int hardwareId, AccessResponse2Data data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an access response to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// /// <param name="controlData">Control Data</param>
        public virtual void AccessResponseExtended(int hardwareId, AccessResponseExtendedData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an access response to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// /// <param name="controlData">Control Data</param>
        public virtual void AccessResponseForAuthorizer(int hardwareId, AccessResponseForAuthorizerData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an access response to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// /// <param name="controlData">Control Data</param>
        public virtual void AccessResponseNewFormat(int hardwareId, AccessResponseNewFormatData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// it activates or deactivates the equipment operation
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an add credential message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddCredential(int hardwareId, AddCredentialData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an add credential extended message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddCredentialExtended(int hardwareId, AddCredentialExtendedData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an add supervisor message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddSupervisor(int hardwareId, AddSupervisorData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an allow an access message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AllowAnAccess(int hardwareId, AllowAnAccessData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends allow an access with authentication message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AllowAnAccessWithAuthentication(int hardwareId, AllowAnAccessWithAuthenticationData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a bar card encryption message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void BarCardEncryption(int hardwareId, BarCardEncryptionData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set reading card config message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetReadingCardConfig(int hardwareId, ReadingCardConfigData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a change employer message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ChangeEmployer(int hardwareId, ChangeEmployerData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear all programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearAllProgramming(int hardwareId, ClearAllProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear commands programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearCommandsProgramming(int hardwareId, ClearCommandsProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear credential programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear fingerprints programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear faces programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearFacesProgramming(int hardwareId, ClearFacesProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear function and system message programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearFunctionAndSystemMessageProgramming(int hardwareId, ClearFunctionAndSystemMessageProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear functions programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearFunctionsProgramming(int hardwareId, ClearFunctionsProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear supervisor programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear system messages programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearSystemMessagesProgramming(int hardwareId, ClearSystemMessagesProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a clear user messages programming message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void ClearUserMessagesProgramming(int hardwareId, ClearUserMessagesProgrammingData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a confirm an answer to the biometrics message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// <param name="controlData">Control Data</param>
        public virtual void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a confirm an answer to the faces message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>      
        public virtual void ConfirmAnswerToTheFaces(int hardwareId)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// It sends a confirm collect record message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// <param name="controlData">Control Data</param>
        public virtual void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It gets immediate status
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void GetImmediateStatus(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a inquire communication status message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void InquireCommunicationStatus(int hardwareId)
        {
            // The operation is created on the calling thread, so the completion callback is posted
            // back to that thread's synchronization context; on a thread without one, it runs on
            // the thread pool.
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(Guid.NewGuid().ToString());
            SendOrPostCallback operationCompletedCallback = delegate(object state)
            {
                CommunicationStatusResponseData data = (CommunicationStatusResponseData)state;
                this.RaiseEvent(this.InquireCommunicationStatusCompleted, null, false, null, hardwareId, data, null);
            };

            Action backgroundMethod = delegate
                {
                    CommunicationStatusResponseData responseData = new CommunicationStatusResponseData();

                    // SingleOrDefault throws if two contexts share a HardwareId; an unknown id
                    // yields null, and the response is then returned with default field values.
                    HardwareContext context = HardwareContexts.SingleOrDefault(p => p.HardwareId == hardwareId);

                    // Cached device state is reported only while heartbeats are arriving;
                    // otherwise every field is forced to its offline value, so stale state is
                    // never returned after a timeout.
                    if (this.IsConnected && this.IsCommunicating)
                    {
                        if (context != null)
                        {
                            responseData.ExistsRecord = context.ExistsRecord;
                            responseData.ExistsFingerprint = context.ExistsFingerprint;
                            responseData.ExistsFace = context.ExistsFace;
                            // OperationMode may be null on a context; this falls back to the
                            // subclass's DefaultOperationMode, which is Offline unless it is
                            // overridden.
                            responseData.OperationModeType = context.OperationMode ?? this.DefaultOperationMode;
                            responseData.InputsDigitalStatusType = context.InputsDigitalStatusType;
                            responseData.OutputsDigitalStatusType = context.OutputsDigitalStatusType;
                            responseData.FingerprintCount = context.FingerprintCount;
                            responseData.FaceCount = context.FaceCount;
                            responseData.IsActuated = context.IsActuated;
                            responseData.IntrusionDetected = context.IntrusionDetected;
                            responseData.RelayStatus = context.RelayStatus;
                            responseData.IsRIMGeneration = context.IsRIMGeneration;
                            responseData.IsAFDGeneration = context.IsAFDGeneration;
                            responseData.PowerSupplyType = context.PowerSupplyType;

                            if (context.BobbinState != null)
                            {
                                responseData.BobbinState = context.BobbinState.Value;
                            }

                            if (context.MRPState != null)
                            {
                                responseData.MRPState = context.MRPState.Value;
                            }
                        }
                    }
                    else
                    {
                        responseData.ExistsRecord = false;
                        responseData.ExistsFingerprint = false;
                        responseData.ExistsFace = false;
                        responseData.OperationModeType = this.DefaultOperationMode;
                        responseData.InputsDigitalStatusType = null;
                        responseData.OutputsDigitalStatusType = null;
                        responseData.FingerprintCount = 0;
                        responseData.FaceCount = 0;
                        responseData.IsActuated = false;
                        responseData.IntrusionDetected = false;
                        responseData.RelayStatus = false;
                        responseData.BobbinState = null;
                        responseData.MRPState = null;
                        responseData.PowerSupplyType = null;
                        responseData.IsAFDGeneration = false;
                        responseData.IsRIMGeneration = false;
                    }

                    asyncOp.PostOperationCompleted(operationCompletedCallback, responseData);
                };

            // Delegate BeginInvoke runs the body on a thread pool thread and returns immediately;
            // the result is delivered only through the InquireCommunicationStatusCompleted event.
            // BeginInvoke on delegates is supported on .NET Framework only.
            backgroundMethod.BeginInvoke(null, null);
        }

        /// <summary>
        /// It sends an inquire extended status message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void InquireExtendedStatus(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an inquire status message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void InquireStatus(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends an inquire operation status message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void InquireOperationStatus(int hardwareId)
        {
            throw new NotImplementedException();
        }
        

        /// <summary>
        /// It sends a remove all blocked fingerprints message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void RemoveAllBlockedFingerprints(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a remove credential message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RemoveCredential(int hardwareId, RemoveCredentialData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a remove fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It restart the mrp records pointer
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RepositioningMRPRecordsPointer(int hardwareId, RepositioningMRPRecordsPointerData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a request fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RequestFingerprint(int hardwareId, RequestFingerprintData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a request list of fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RequestListOfFingerprints(int hardwareId, RequestListOfFingerprintsData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a request list of faces message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RequestListOfFaces(int hardwareId, RequestListOfFaceData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a send fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendFingerprint(int hardwareId, SendFingerprintData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a send face message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendFace(int hardwareId, SendFaceData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a request fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RequestFingerprintNewFormat(int hardwareId, RequestFingerprintNewFormatData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a request list of fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RequestListOfFingerprintsNewFormat(int hardwareId, RequestListOfFingerprintsNewFormatData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a send fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendFingerprintNewFormat(int hardwareId, SendFingerprintNewFormatData data)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// It sends a set biometrics config in batch mode message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetBiometricsConfigInBatchMode(int hardwareId, SetBiometricsConfigInBatchModeData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Set configuration date equipment that is equal the server date
        /// </summary>
        public virtual void SetConfigEquipmentDate(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set the date and time automatically DST message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set the IP Gateway and Subnet mask message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetIpGatewaySubnetMask(int hardwareId, SetIpGatewaySubnetMaskData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set the general config message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set terminal address message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetTerminalAddress(int hardwareId, SetTerminalAddressData data)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// It sends a add function message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddFunction(int hardwareId, AddFunctionData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a add function message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddFunction2(int hardwareId, AddFunction2Data data)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// It sends a add system message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddSystemMessage(int hardwareId, AddSystemMessageData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a add system message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddSystemMessage2(int hardwareId, AddSystemMessage2Data data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set the MAC address message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetMACAddress(int hardwareId, SetMACAddressData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set map of terminals message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void SetMapOfTerminals(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set map of terminals message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void SetMapOfTerminals(int hardwareId, SetMapOfTerminalsData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a memory format message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void MemoryFormat(int hardwareId, MemoryFormatData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a save firmware on terminal message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void SaveFirmwareOnTerminal(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the first part of a list of general informations
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddListHeader(int hardwareId, AddListHeaderData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of credential to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="credentialList">The list of credential</param>
        public virtual void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of time zones to the hardware
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        /// <param name="timeZoneList">The list of time zones</param>
        public virtual void SetTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of time zones to the hardware for removing
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="timeZoneList">The list of time zones</param>
        public virtual void RemoveTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// It sends a person list to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id</param>
        /// <param name="data">The data</param>
        public virtual void AddPerson(int hardwareId, AddPersonData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It gets all person registered on the hardware.
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id.</param>
        /// <param name="registrationNumbers">The registration number.</param>
        public virtual void GetAllPerson(int hardwareId, List<string> registrationNumbers = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a person list to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id</param>
        /// <param name="personList">The person list</param>
        public virtual void AddPersonList(int hardwareId, List<PersonVO> personList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a person list to the hardware to remove
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id</param>
        /// <param name="personList">The person list</param>
        public virtual void RemovePersonList(int hardwareId, List<PersonVO> personList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a person list to the hardware to remove
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id</param>
        /// <param name="personList">The person list</param>
        public virtual void RemovePersonListTotal(int hardwareId, List<PersonVO> personList)
        {
            throw new NotImplementedException();   
        }

        /// <summary>
        /// It sends a list of fingerprint message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="fingerprintList">The list of fingerprint</param>
        public virtual void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of Face message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="faceList">The list of faces</param>
        public virtual void AddFaceList(int hardwareId, List<FaceVO> faceList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of fingerprint new format message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="fingerprintList">The list of fingerprint</param>
        public virtual void AddFingerprintNewFormatList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a supervisor list to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id</param>
        /// <param name="supervisorList">The supervisor list</param>
        public virtual void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of functions to the hardware
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        /// <param name="functionList">The list of functions</param>
        public virtual void AddFunctionList(int hardwareId, List<FunctionVO> functionList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of functions to the hardware
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        /// <param name="functionList">The list of functions</param>
        public virtual void AddFunction2List(int hardwareId, List<FunctionVO> functionList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of system messages to the hardware
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        /// <param name="systemMessageList">The list of system messages</param>
        public virtual void AddSystemMessageList(int hardwareId, List<SystemMessageVO> systemMessageList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of system messages to the hardware
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        /// <param name="systemMessageList">The list of system messages</param>
        public virtual void AddSystemMessage2List(int hardwareId, List<SystemMessageVO> systemMessageList)
        {
            throw new NotImplementedException();
        }     

        /// <summary>
        /// It sends a list of credential to the hardware to remove them
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="credentialList">The list of credential</param>
        public virtual void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of fingerprint message to the hardware to remove it
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="fingerprintList">The list of fingerprint</param>
        public virtual void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a list of Face message to the hardware to remove it
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="faceList">The list of faces</param>
        public virtual void RemoveFaceList(int hardwareId, List<FaceVO> faceList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It cancels a list
        /// </summary>
        /// <param name="hardwareId">The hardware id</param>
        public virtual void CancelList(int hardwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a firmware message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void SendFirmware(int hardwareId, SendFirmwareOrBootloaderData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a bootloader message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        public virtual void SendBootloader(int hardwareId, SendFirmwareOrBootloaderData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the TCP connection to the AAR.
        /// </summary>
        /// <param name="objectTCP">The object TCP.</param>
        public virtual void SetTCPConnection(object objectTCP)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the log event to the AAR.
        /// </summary>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="message">The message.</param>
        /// <param name="objectTCP">The object TCP.</param>
        public virtual void SetMessageEvent(int hardwareId, IMessageData message, object objectTCP)
        {
            throw new NotImplementedException();
        }        

        /// <summary>
        /// It sends a remove all persons message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>        
        public virtual void RemoveAllPersons(int hardwareId)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// It sends a clear the list of boolean expressions messages to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void CleanListOfExpressionsBoolean(int hardwareId, CleanListOfExpressionsBooleanData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set output configuration message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetOutputConfig(int hardwareId, SetOutputConfigData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It change state output between at rest or activate
        /// </summary>
        /// <param name="hardwareId">The destination of hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetStateOutput(int hardwareId, SetStateOutputData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends the daily schedules table to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendDailySchedulesTable(int hardwareId, SendDailySchedulesTableData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends the holidays table to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendHolidaysTable(int hardwareId, SendHolidaysTableData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends the actions table to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendActionsTable(int hardwareId, SendActionsTableData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends the Periods table to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendPeriodsTable(int hardwareId, SendPeriodsTableData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends the expressions boolean table to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendExpressionsBooleanTable(int hardwareId, SendExpressionsBooleanTableData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends all configurations to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendAllConfigurations(int hardwareId, SendAllConfigurationsData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends the actions and parameters for setting the configuration of the digital outputs of the terminal
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SendStateOutputsList(int hardwareId, SendStateOutputsListData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sets the daylight saving parameters
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetDST(int hardwareId, SetDSTData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set user authorize message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetUserAuthorize(int hardwareId, ZKAIPersonData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sets the user authorize and remove user authorize
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetUserAuthorizeDoor(int hardwareId, UserAuthorizeData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a remove user authorize to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RemoveUserAuthorizeDoor(int hardwareId, RemoveUserAuthorizeData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set door configuration message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetDoorConfig(int hardwareId, SetDoorConfigData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a set in operation configuration message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetInBioConfig(int hardwareId, SetInBioConfigData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Restarts the specified hardware.
        /// </summary>
        /// <param name="hardwareId">The hardware id.</param>
        public virtual void Restart(int hardwareId)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// It sends a set time zone in operation configuration message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void SetTimeZone(int hardwareId, TimeZoneData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a remove time zone in operation configuration message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        public virtual void RemoveTimeZone(int hardwareId, RemoveTimeZoneData data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// It sends a add credential extended list message to the hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="credentialList">The list of credential</param>
        public virtual void AddCredentialExtendedList(int hardwareId, List<CredentialVO> credentialList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// request face on hardware
        /// </summary>
        /// <param name="hardwareId">The destination hardware id</param>
        /// <param name="data">The data</param>
        /// <param name="controlData">Control Data</param>
        public virtual void RequestFace(int hardwareId, RequestFaceData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }



        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// It closes the socket if a heart beat is not received in the connection timeout interval
        /// </summary>
        /// <param name="state">Indicates whether disconnect the socket</param>
        protected virtual void ConnectionStatusTimerCallback(object state)
        {
            // The same lock guards RestartConnectionStatusChanged, so a timeout that fires while a
            // heartbeat is being recorded cannot interleave with it; whichever runs first wins and
            // the other sees the updated IsCommunicating.
            lock (this._syncStatusEvent)
            {
                // Fires only on the connected-and-communicating to silent transition, so repeated
                // timer ticks with no heartbeat raise ConnectionStatusChanged once, not on every
                // period.
                if (this.IsConnected && this.IsCommunicating)
                {
                    this.IsCommunicating = false;
                    this.ResetHardwareStatus();
                    this.RaiseEventConnectionStatusChanged();
                }
            }
        }

        /// <summary>
        /// Reset the hardware status
        /// </summary>
        protected void ResetHardwareStatus()
        {
            foreach (var hardwareContext in this.HardwareContexts)
            {
                // Clearing the state and then restoring OperationMode keeps OperationMode non-null
                // after a reset, so status queries report DefaultOperationMode rather than a stale
                // mode.
                hardwareContext.ClearState();
                hardwareContext.OperationMode = this.DefaultOperationMode;
            }
        }

        /// <summary>
        /// Raise event
        /// </summary>
        protected virtual void RaiseEventConnectionStatusChanged()
        {
            // The event's state argument carries the new IsCommunicating value, so subscribers
            // read the boolean from UserState rather than from message data.
            this.RaiseEvent(this.ConnectionStatusChanged, null, false, this.IsCommunicating, 0, null, null);
        }

        /// <summary>
        /// Connect completed event
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event args</param>
        protected virtual void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();

            // Both flags and all hardware state are reset before the error check, so a failed
            // connect attempt leaves the link reported as disconnected, with every device back in
            // the default mode.
            this.IsConnected = false;
            this.IsCommunicating = false;

            this.ResetHardwareStatus();

            if (e.Error == null)
            {
                // IsCommunicating stays false after a successful connect; it becomes true only
                // when a subclass calls RestartConnectionStatusChanged on a received heartbeat.
                this.IsConnected = true;
                // Starts the heartbeat watchdog. If no heartbeat arrives within ConnectionTimeout
                // ms, the callback marks the link as not communicating.
                this.ConnectionStatusTimer.Change(this.ConnectionTimeout, this.ConnectionTimeout);
            }

            this.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        /// <summary>
        /// Disconnect completed event
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event args</param>
        protected virtual void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            this.IsConnected = false;
            this.IsCommunicating = false;
            this.ResetHardwareStatus();
            // Stops the watchdog so a late tick after disconnect cannot raise a spurious status
            // change. The callback would also skip any action while IsConnected is false.
            this.ConnectionStatusTimer.Change(Timeout.Infinite, Timeout.Infinite);
            this.RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        /// <summary>
        /// Send data completed event
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event args</param>
        protected virtual void OnSendCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Receive data completed event
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event args</param>
        protected virtual void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();
        }

        /// <summary>
        /// It changes the status of communication in case of reconnection
        /// </summary>
        protected virtual void RestartConnectionStatusChanged()
        {
            lock (this._syncStatusEvent)
            {
                // The timer is stopped before the status check and restarted afterwards, which
                // pushes the next timeout a full ConnectionTimeout away from this heartbeat. For
                // example, with a 30000 ms timeout and heartbeats every 10000 ms, the callback
                // never fires.
                this.ConnectionStatusTimer.Change(Timeout.Infinite, Timeout.Infinite);

                // Raises ConnectionStatusChanged only when communication resumes after a timeout
                // or a fresh connect, not on every heartbeat.
                if (this.IsConnected && !this.IsCommunicating)
                {
                    this.IsCommunicating = true;
                    this.RaiseEvent(this.ConnectionStatusChanged, null, false, this.IsCommunicating, 0, null, null);
                }

                this.ConnectionStatusTimer.Change(this.ConnectionTimeout, this.ConnectionTimeout);
            }
        }

        /// <summary>
        /// Check for an empty list of messages
        /// it will raise ListCompleted event when messageCount = 0
        /// </summary>
        /// <param name="messagesCount">Indicates the messages list count</param>
        /// <param name="hardwareId">The destination hardware</param>
        /// <returns>False if there is not messages</returns>
        public virtual bool ValidateEmptyList(int messagesCount, int hardwareId, ListType listRequestType, bool isAddOperation = false)
        {
            // An empty list still produces a completed event, so callers waiting for completion
            // are not left hanging; the false return tells the subclass to send nothing.
            if (messagesCount == 0)
            {
                CommunicationListCompletedEventArgs eventArgs =
                    new CommunicationListCompletedEventArgs(null, false, null, this.CommunicationId, hardwareId, listRequestType, isAddOperation);
                this.RaiseListCompleted(eventArgs);

                return false;
            }

            return true;
        }

        public virtual void RequestFace(int hardwareId, RequestFaceData data)
        {
            throw new NotImplementedException();
        }

        public virtual void RequestListFaces(int hardwareId, RequestListFacesData data)
        {
            throw new NotImplementedException();
        }

        public virtual void ConfirmAnswerToTheFaceAc(int hardwareId, ConfirmAnswerToTheFaceData data, ControlData controlData)
        {
            throw new NotImplementedException();
        }

        public virtual void InsertRemoveFace(int hardwareId, InsertRemoveFaceData data)
        {
            throw new NotImplementedException();
        }

        public virtual void RemoveAllFaces(int hardwareId, RemoveAllFacesData data)
        {
            throw new NotImplementedException();
        }

        #endregion Protected Methods

        #endregion Methods
    }
}
