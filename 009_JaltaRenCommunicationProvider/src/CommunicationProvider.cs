using System;
using System.Collections.Generic;
using System.Linq;
using JaltaRen.Communication.Messages;
using MessageData = JaltaRen.Communication.Messages.MessageData;
using ValueObject = JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.Communication.Provider.ZKAIPush;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// A single instance holds both the channel registry and all the public events. Because
    /// RaiseEvent passes the provider itself as sender, subscribers tell channels and devices apart
    /// only through the event arguments, for example the CommunicationId and HardwareId fields that
    /// the Mb360 handlers below read from CommunicationCompletedEventArgs.
    /// </summary>
    public class CommunicationProvider
    {
        #region Singleton

        /// <summary>
        /// Lock object used only by the Instance getter while the single instance is being created.
        /// Nothing else in this class locks on it, so it does not guard _communications or the
        /// events.
        /// </summary>
        private static object _syncRoot = new Object();
        /// <summary>
        /// Marked volatile so that a thread reading a non-null value outside the lock in Instance
        /// sees a fully constructed provider, not a reference published before the constructor and
        /// field initializers finished.
        /// </summary>
        private static volatile CommunicationProvider _instance;

        /// <summary>
        /// Creates the provider lazily with double-checked locking. The outer check skips the lock
        /// once the instance exists. The lock serialises the first callers, and the inner check
        /// stops two threads that both saw null from each building a provider.
        /// </summary>
        public static CommunicationProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        // Re-checked under the lock. A thread that waited here while another
                        // created the instance finds it set and returns the existing object
                        // instead of replacing it, which would drop every subscription made on the
                        // first one.
                        if (_instance == null)
                            _instance = new CommunicationProvider();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Lets callers test a channel id before using the forwarding methods. Those methods index
        /// _communications directly and throw KeyNotFoundException for an id that AddCommunication
        /// never registered or that RemoveCommunication or Clear has already dropped.
        /// </summary>
        public Boolean ContainsKey(Int32 communicationId)
        {
            return _communications.ContainsKey(communicationId);
        }

        #endregion

        #region Property

        /// <summary>
        /// Registry of live channels keyed by CommunicationConfig.Id. Only AddCommunication fills
        /// it, and only RemoveCommunication and Clear empty it. This class takes no lock around it,
        /// and Dictionary supports concurrent readers only while no thread writes. So adding or
        /// removing channels while commands or shared-server events look up entries needs
        /// coordination by the caller.
        /// </summary>
        private Dictionary<Int32, ICommunication> _communications = new Dictionary<int, ICommunication>();

        #endregion

        #region Constructor
        /// <summary>
        /// Private, so the only instance is the one built by Instance. The _communications
        /// initializer runs before this empty body, so the registry exists from the moment Instance
        /// returns.
        /// </summary>
        private CommunicationProvider()
        { }

        #endregion

        #region Eventos

        /// <summary>
        /// These are the events applications subscribe to. An event wired in AddCommunication
        /// reaches its subscribers from every channel registered there, always with the provider as
        /// sender. Subscribing once on Instance therefore covers channels added later too.
        /// </summary>
        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AccessResponse2Completed;
        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseExtendedCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseForAuthorizerCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AccessResponseNewFormatCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ActivateOrDeactivateEquipmentCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddCredentialCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddPersonCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddListHeaderCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddSupervisorCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AllowAnAccessCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AllowAnAccessWithAuthenticationCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> GetAllPesonCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> BarCardEncryptionCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ChangeEmployerCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearAllProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearCommandsProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearCredentialProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearFingerprintsProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearFacesProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearFunctionAndSystemMessageProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearFunctionsProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearSupervisorProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearSystemMessagesProgrammingCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ClearUserMessagesProgrammingCompleted;
        /// <summary>
        /// CollectRecord, EndAccess, EndAccessExtended, the Inquire* events without a Completed
        /// suffix, FaceResponse and the connection-status events have no matching request method in
        /// this class. They are only relayed from channel or server events; CollectRecord also
        /// comes from Mb360Server.
        /// </summary>
        public event EventHandler<CommunicationCompletedEventArgs> CollectRecord;
        public event EventHandler<CommunicationCompletedEventArgs> ConfirmCollectRecordCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ConfirmEndAccessCompleted;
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
        public event EventHandler<CommunicationCompletedEventArgs> RemoveFaceCompleted;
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
        public event EventHandler<CommunicationCompletedEventArgs> SetIpGatewaySubnetMaskCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetGeneralConfigCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetMapOfTerminalsCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetTerminalAddressCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddFunctionCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddFunction2Completed;
        public event EventHandler<CommunicationCompletedEventArgs> AddSystemMessageCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddSystemMessage2Completed;
        public event EventHandler<CommunicationCompletedEventArgs> MemoryFormatCompleted;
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
        /// <summary>
        /// InquireVehicleCapture is fed by two sources: CameraLPRServer, hooked in AddCommunication
        /// for camera channels, and each registered channel's own InquireVehicleCapture event.
        /// CameraLPRServerConnectionStatus comes only from CameraLPRServer.
        /// </summary>
        public event EventHandler<CommunicationCompletedEventArgs> InquireVehicleCapture;
        public event EventHandler<CommunicationCompletedEventArgs> CameraLPRServerConnectionStatus;
        public event EventHandler<CommunicationCompletedEventArgs> RemovePersonCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetUserAuthorizeDoorCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> RemoveUserAuthorizeDoorCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetDoorConfigCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetInBioConfigCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> RestartCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> SetTimeZoneCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> RemoveTimeZoneCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> AddCredentialExtendedCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> RequestFaceCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> FaceResponse;
        public event EventHandler<CommunicationCompletedEventArgs> RequestListFacesCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> InsertRemoveFacesCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> RemoveAllFacesCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> ConfirmAnswerToTheFaceAcCompleted;
        public event EventHandler<CommunicationCompletedEventArgs> RtLogCompleted;
        /// <summary>
        /// List operations report completion with CommunicationListCompletedEventArgs, and the
        /// ProgressChanged events further down report progress with
        /// CommunicationListProgressChangedEventArgs. Both kinds are relayed per channel in the
        /// same way as the single-item events.
        /// </summary>
        public event EventHandler<CommunicationListCompletedEventArgs> AddCredentialListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddPersonListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddFingerprintListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddFaceListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddSupervisorListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddFunctionListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddFunction2ListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddSystemMessageListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddSystemMessage2ListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> RemoveCredentialListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> RemovePersonListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> RemovePersonListTotalCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> RemoveFingerprintListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> RemoveFaceListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> SetTimeZoneListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> RemoveTimeZoneListCompleted;
        public event EventHandler<CommunicationListCompletedEventArgs> AddCredentialExtendedListCompleted;
        /// <summary>
        /// Progress events parallel the list completion events above, with one per list operation.
        /// For each list operation the relay pairs are wired together in AddCommunication.
        /// </summary>
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddCredentialListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddPersonListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFingerprintListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFaceListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddSupervisorListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFunctionListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddFunction2ListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddSystemMessageListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddSystemMessage2ListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveCredentialListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> RemovePersonListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> RemovePersonListTotalProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveFingerprintListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveFaceListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> RemoveTimeZoneListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> SetTimeZoneListProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> AddCredentialExtendedListProgressChanged;
        /// <summary>
        /// Firmware and bootloader transfers also use the list argument types.
        /// SendFirmwareCompleted and SendBootloaderCompleted carry
        /// CommunicationListCompletedEventArgs, and WriteFirmwareProgressChanged is a separate
        /// progress event from SendFirmwareProgressChanged.
        /// </summary>
        public event EventHandler<CommunicationListCompletedEventArgs> SendFirmwareCompleted;
        public event EventHandler<CommunicationListProgressChangedEventArgs> WriteFirmwareProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> SendFirmwareProgressChanged;
        public event EventHandler<CommunicationListCompletedEventArgs> SendBootloaderCompleted;
        public event EventHandler<CommunicationListProgressChangedEventArgs> SendBootloaderProgressChanged;
        /// <summary>
        /// SendAllConfigurations and SendStateOutputsList report progress with list arguments, but
        /// they finish through the single-item SendAllConfigurationsCompleted and
        /// SendStateOutputsListCompleted events declared above.
        /// </summary>
        public event EventHandler<CommunicationListProgressChangedEventArgs> SendAllConfigurationsProgressChanged;
        public event EventHandler<CommunicationListProgressChangedEventArgs> SendStateOutputsListProgressChanged;

        #endregion

        #region Métodos privados

        /// <summary>
        /// Every relay from here to OnRTLogCompleted ignores the incoming sender and hands only the
        /// arguments to RaiseEvent, so the provider replaces the channel as sender. The arguments
        /// object is passed on as the same reference, so public subscribers see exactly what the
        /// channel or server put into it.
        /// </summary>
        private void OnAccessResponseCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AccessResponseCompleted, e);
        }

        private void OnAccessResponse2Completed(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AccessResponse2Completed, e);
        }

        private void OnAccessResponseExtendedCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AccessResponseExtendedCompleted, e);
        }

        private void OnAccessResponseForAuthorizerCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AccessResponseForAuthorizerCompleted, e);
        }

        private void OnAccessResponseNewFormatCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AccessResponseNewFormatCompleted, e);
        }

        private void OnActivateOrDeactivateEquipmentCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ActivateOrDeactivateEquipmentCompleted, e);
        }

        private void OnAddCredentialCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddCredentialCompleted, e);
        }

        private void OnAddCredentialExtendedCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddCredentialExtendedCompleted, e);
        }

        /// <summary>
        /// AddPersonCompleted reaches this relay directly from channels and, for authorised persons
        /// only, through OnMb360Server_AddPersonCompleted from Mb360Server.
        /// </summary>
        private void OnAddPersonCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddPersonCompleted, e);
        }

        private void OnAddListHeaderCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddListHeaderCompleted, e);
        }

        private void OnAddSupervisorCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddSupervisorCompleted, e);
        }

        private void OnAllowAnAccessCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AllowAnAccessCompleted, e);
        }

        private void OnAllowAnAccessWithAuthenticationCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AllowAnAccessWithAuthenticationCompleted, e);
        }

        /// <summary>
        /// Names do not line up one to one here: the channel event GetAllPeapleCompleted is hooked
        /// to this method, which raises the public GetAllPesonCompleted. These three spellings must
        /// be kept together when any of them is renamed, or the wiring in AddCommunication and
        /// RemoveCommunication stops compiling.
        /// </summary>
        private void OnGetAllPeapleCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(GetAllPesonCompleted, e);
        }

        private void OnBarCardEncryptionCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(BarCardEncryptionCompleted, e);
        }

        private void OnChangeEmployerCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ChangeEmployerCompleted, e);
        }

        private void OnClearAllProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearAllProgrammingCompleted, e);
        }

        private void OnClearCommandsProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearCommandsProgrammingCompleted, e);
        }

        private void OnClearCredentialProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearCredentialProgrammingCompleted, e);
        }

        private void OnClearFingerprintsProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearFingerprintsProgrammingCompleted, e);
        }

        private void OnClearFacesProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearFacesProgrammingCompleted, e);
        }

        private void OnClearFunctionAndSystemMessageProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearFunctionAndSystemMessageProgrammingCompleted, e);
        }

        private void OnClearFunctionsProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearFunctionsProgrammingCompleted, e);
        }

        private void OnClearSupervisorProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearSupervisorProgrammingCompleted, e);
        }

        private void OnClearSystemMessagesProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearSystemMessagesProgrammingCompleted, e);
        }

        private void OnClearUserMessagesProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ClearUserMessagesProgrammingCompleted, e);
        }

        /// <summary>
        /// Relay for a record reported by the device. OnMb360Server_CollectRecord also calls it, so
        /// records from Mb360Server and from channels arrive on the same public CollectRecord event
        /// and look alike apart from their arguments.
        /// </summary>
        private void OnCollectRecord(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(CollectRecord, e);
        }

        private void OnConfirmCollectRecordCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ConfirmCollectRecordCompleted, e);
        }

        private void OnConnectCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ConnectCompleted, e);
        }

        private void OnConnectionStatusChanged(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(ConnectionStatusChanged, e);
        }

        private void OnDisconnectCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(DisconnectCompleted, e);
        }

        /// <summary>
        /// RemovePersonCompleted has two sources: each channel's event and Mb360Server's
        /// RemovePersonCompleted, which comes in through OnMb360Server_RemovePersonCompleted.
        /// </summary>
        private void OnRemovePersonCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemovePersonCompleted, e);
        }

        private void OnEndAccess(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(EndAccess, e);
        }

        private void OnEndAccessExtended(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(EndAccessExtended, e);
        }

        private void OnGetImmediateStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(GetImmediateStatusCompleted, e);
        }

        private void OnInquireAccess(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireAccess, e);
        }

        private void OnInquireAccessExtended(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireAccessExtended, e);
        }

        private void OnInquireAccessWithCodeAlphanumeric(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireAccessWithCodeAlphanumeric, e);
        }

        private void OnInquireAccessForAuthorizer(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireAccessForAuthorizer, e);
        }

        private void OnInquireCommunicationStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireCommunicationStatusCompleted, e);
        }

        private void OnInquireExtendedStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireExtendedStatusCompleted, e);
        }

        /// <summary>
        /// InquireStatusCompleted also has two sources. Besides each channel's event,
        /// AddCommunication hooks Mb360Server.InquireStatusCompleted to this relay directly,
        /// without a wrapper method.
        /// </summary>
        private void OnInquireStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireStatusCompleted, e);
        }

        private void OnInquireOperationStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireOperationStatusCompleted, e);
        }

        private void OnRemoveAllBlockedFingerprintsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveAllBlockedFingerprintsCompleted, e);
        }

        private void OnRemoveCredentialCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveCredentialCompleted, e);
        }

        private void OnRemoveFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveFingerprintCompleted, e);
        }

        private void OnRepositioningMRPRecordsPointerCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RepositioningMRPRecordsPointerCompleted, e);
        }

        /// <summary>
        /// RequestFingerprintCompleted is reached from channels and, through
        /// OnMb360Server_RequestFingerprintCompleted, from Mb360Server.
        /// </summary>
        private void OnRequestFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestFingerprintCompleted, e);
        }

        private void OnRequestListOfFingerprintsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestListOfFingerprintsCompleted, e);
        }

        private void OnRequestListOfFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestListOfFacesCompleted, e);
        }

        /// <summary>
        /// SendFingerprintCompleted likewise merges channel events with Mb360Server's, which arrive
        /// through OnMb360Server_SendFingerprintCompleted.
        /// </summary>
        private void OnSendFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendFingerprintCompleted, e);
        }

        private void OnSendFaceCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendFaceCompleted, e);
        }

        private void OnRequestFingerprintNewFormatCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestFingerprintNewFormatCompleted, e);
        }

        private void OnRequestListOfFingerprintsNewFormatCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestListOfFingerprintsNewFormatCompleted, e);
        }

        private void OnSendFingerprintNewFormatCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendFingerprintNewFormatCompleted, e);
        }

        private void OnSetBiometricsConfigInBatchModeCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetBiometricsConfigInBatchModeCompleted, e);
        }

        private void OnSetConfigEquipmentDateCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetConfigEquipmentDateCompleted, e);
        }

        /// <summary>
        /// SetDateTimeDSTCompleted merges channel events with Mb360Server's
        /// SetDateTimeDSTCompleted, which arrives through OnMb360Server_SetDateTimeDSTCompleted.
        /// </summary>
        private void OnSetDateTimeDSTCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetDateTimeDSTCompleted, e);
        }

        private void OnSetIpGatewaySubnetMaskCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetIpGatewaySubnetMaskCompleted, e);
        }

        private void OnSetGeneralConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetGeneralConfigCompleted, e);
        }

        private void OnSetMapOfTerminalsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetMapOfTerminalsCompleted, e);
        }

        private void OnAddFunctionCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddFunctionCompleted, e);
        }

        private void OnAddFunction2Completed(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddFunction2Completed, e);
        }

        private void OnAddSystemMessageCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddSystemMessageCompleted, e);
        }

        private void OnAddSystemMessage2Completed(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(AddSystemMessage2Completed, e);
        }

        private void OnSetTerminalAddressCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetTerminalAddressCompleted, e);
        }

        private void OnMemoryFormatCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(MemoryFormatCompleted, e);
        }

        /// <summary>
        /// RemoveAllPersonsCompleted is fed both by channels and by Mb360Server through
        /// OnMb360Server_RemoveAllPersonsCompleted.
        /// </summary>
        private void OnRemoveAllPersonsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveAllPersonsCompleted, e);
        }

        private void OnRequestFaceCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestFaceCompleted, e);
        }

        private void OnFaceResponse(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(FaceResponse, e);
        }

        private void OnRequestListFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RequestListFacesCompleted, e);
        }

        private void OnInsertRemoveFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InsertRemoveFacesCompleted, e);
        }

        private void OnRemoveAllFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveAllFacesCompleted, e);
        }

        /// <summary>
        /// List relays forward CommunicationListCompletedEventArgs unchanged. They are generic
        /// RaiseEvent calls like the single-item relays, with T inferred as the list argument type.
        /// </summary>
        private void OnAddCredentialListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddCredentialListCompleted, e);
        }

        private void OnAddCredentialExtendedListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddCredentialExtendedListCompleted, e);
        }

        /// <summary>
        /// SetTimeZoneListCompleted receives both each channel's event and Mb360Server's
        /// SetTimeZoneListCompleted, which AddCommunication hooks straight to this method.
        /// </summary>
        private void OnSetTimeZoneListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(SetTimeZoneListCompleted, e);
        }

        private void OnRemoveTimeZoneListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(RemoveTimeZoneListCompleted, e);
        }

        private void OnAddPersonListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddPersonListCompleted, e);
        }

        private void OnAddFingerprintListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddFingerprintListCompleted, e);
        }

        private void OnAddFaceListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddFaceListCompleted, e);
        }

        private void OnAddSupervisorListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddSupervisorListCompleted, e);
        }

        private void OnAddFunctionListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddFunctionListCompleted, e);
        }

        private void OnAddFunction2ListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddFunction2ListCompleted, e);
        }

        private void OnAddSystemMessageListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddSystemMessageListCompleted, e);
        }

        private void OnAddSystemMessage2ListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(AddSystemMessage2ListCompleted, e);
        }

        private void OnRemoveCredentialListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(RemoveCredentialListCompleted, e);
        }

        private void OnRemovePersonListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(RemovePersonListCompleted, e);
        }

        private void OnRemovePersonListTotalCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(RemovePersonListTotalCompleted, e);
        }

        private void OnRemoveFingerprintListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(RemoveFingerprintListCompleted, e);
        }

        private void OnRemoveFaceListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(RemoveFaceListCompleted, e);
        }

        /// <summary>
        /// Progress relays follow the same pattern with CommunicationListProgressChangedEventArgs.
        /// Progress and completion for the same list travel as separate events, so a subscriber
        /// that tracks a transfer must listen to both.
        /// </summary>
        private void OnAddCredentialListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddCredentialListProgressChanged, e);
        }

        private void OnAddCredentialExtendedListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddCredentialExtendedListProgressChanged, e);
        }

        private void OnSetTimeZoneListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(SetTimeZoneListProgressChanged, e);
        }

        private void OnRemoveTimeZoneListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(RemoveTimeZoneListProgressChanged, e);
        }

        private void OnAddPersonListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddPersonListProgressChanged, e);
        }

        private void OnAddFingerprintListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddFingerprintListProgressChanged, e);
        }

        private void OnAddFaceListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddFaceListProgressChanged, e);
        }

        private void OnAddSupervisorListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddSupervisorListProgressChanged, e);
        }

        private void OnAddFunctionListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddFunctionListProgressChanged, e);
        }

        private void OnAddFunction2ListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddFunction2ListProgressChanged, e);
        }

        private void OnAddSystemMessageListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddSystemMessageListProgressChanged, e);
        }

        private void OnAddSystemMessage2ListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(AddSystemMessage2ListProgressChanged, e);
        }

        private void OnRemoveCredentialListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(RemoveCredentialListProgressChanged, e);
        }

        private void OnRemovePersonListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(RemovePersonListProgressChanged, e);
        }

        private void OnRemovePersonListTotalProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(RemovePersonListTotalProgressChanged, e);
        }

        private void OnRemoveFingerprintListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(RemoveFingerprintListProgressChanged, e);
        }

        private void OnRemoveFaceListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(RemoveFaceListProgressChanged, e);
        }

        /// <summary>
        /// Firmware and bootloader relays use the list argument types, matching the event
        /// declarations. The relays do not tie a progress event to its completion event, so
        /// subscribers pair them through the arguments.
        /// </summary>
        private void OnSendFirmwareCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(SendFirmwareCompleted, e);
        }

        private void OnSendFirmwareProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(SendFirmwareProgressChanged, e);
        }

        private void OnWriteFirmwareProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(WriteFirmwareProgressChanged, e);
        }

        private void OnSendBootloaderCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            RaiseEvent(SendBootloaderCompleted, e);
        }

        private void OnSendBootloaderProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(SendBootloaderProgressChanged, e);
        }

        private void OnSendAllConfigurationsProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(SendAllConfigurationsProgressChanged, e);
        }

        private void OnSendStateOutputsListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            RaiseEvent(SendStateOutputsListProgressChanged, e);
        }

        private void OnInquireFingerprint(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireFingerprint, e);
        }

        private void OnInquireFingerprintDataBase(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireFingerprintDataBase, e);
        }

        private void OnInquireFingerprintNewFormat(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireFingerprintNewFormat, e);
        }

        private void OnInquireFingerprintDataBaseNewFormat(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireFingerprintDataBaseNewFormat, e);
        }

        private void OnCleanListOfExpressionsBooleanCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(CleanListOfExpressionsBooleanCompleted, e);
        }

        private void OnSetOutputConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetOutputConfigCompleted, e);
        }

        private void OnSetStateOutputCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetStateOutputCompleted, e);
        }

        private void OnSendDailySchedulesTableCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendDailySchedulesTableCompleted, e);
        }

        private void OnSendHolidaysTableCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendHolidaysTableCompleted, e);
        }

        private void OnSendActionsTableCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendActionsTableCompleted, e);
        }

        private void OnSendPeriodsTableCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendPeriodsTableCompleted, e);
        }

        private void OnSendExpressionsBooleanTableCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendExpressionsBooleanTableCompleted, e);
        }

        /// <summary>
        /// SendAllConfigurationsCompleted is subscribed both on each channel and on Mb360Server, so
        /// completions from either source come out as one public event with the provider as sender.
        /// </summary>
        private void OnSendAllConfigurationsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendAllConfigurationsCompleted, e);
        }

        private void OnSendStateOutputsListCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SendStateOutputsListCompleted, e);
        }

        private void OnSetDSTCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetDSTCompleted, e);
        }

        private void OnSetReadingCardConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetReadingCardConfigCompleted, e);
        }

        /// <summary>
        /// Shared by CameraLPRServer and by every registered channel. The sender is replaced by the
        /// provider, so only the arguments show which device the capture belongs to.
        /// </summary>
        private void OnInquireVehicleCapture(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(InquireVehicleCapture, e);
        }

        private void OnCameraLPRServerConnectionStatus(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(CameraLPRServerConnectionStatus, e);
        }

        private void OnSetUserAuthorizeDoorCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetUserAuthorizeDoorCompleted, e);
        }

        private void OnRemoveUserAuthorizeDoorCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveUserAuthorizeDoorCompleted, e);
        }

        private void OnSetDoorConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetDoorConfigCompleted, e);
        }

        private void OnSetInBioConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetInBioConfigCompleted, e);
        }

        private void OnRestartCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RestartCompleted, e);
        }

        /// <summary>
        /// Mb360Server's SendTimeZoneDataCompleted is also routed here, so SetTimeZoneCompleted
        /// covers time-zone data sent through that server as well as channel replies.
        /// </summary>
        private void OnSetTimeZoneCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(SetTimeZoneCompleted, e);
        }

        /// <summary>
        /// Mb360Server's RemoveTimeZoneDataCompleted is routed here too, beside each channel's
        /// RemoveTimeZoneCompleted.
        /// </summary>
        private void OnRemoveTimeZoneCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RemoveTimeZoneCompleted, e);
        }

        /// <summary>
        /// Hooked to the channel event RtLogCompleted and raises the public RtLogCompleted. Only
        /// the casing of this method's name differs from the event names.
        /// </summary>
        private void OnRTLogCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            RaiseEvent(RtLogCompleted, e);
        }

        /// <summary>
        /// Shared raising helper. The handler parameter holds the event's delegate value as read
        /// when the relay called in, so a subscriber detaching between the null check and the call
        /// cannot turn it null. With no subscribers nothing happens. With several, they run in
        /// order on the calling thread. An exception in one stops the rest and propagates back into
        /// the channel or server code that raised the original event.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T eventArgs) where T : EventArgs
        {
            if (handler != null)
                handler(this, eventArgs);
        }

        #endregion

        #region Métodos Públicos

        #region Comunication

        /// <summary>
        /// Creates and registers a channel for config.Id and returns true. It returns false without
        /// changing anything when the id is already registered or CommunicationFactory.Create
        /// returns null. A null config throws at config.Id. Example: calling twice with Id 5
        /// returns true and then false, and the second call builds no channel, starts no listener
        /// and attaches no handlers.
        /// </summary>
        public Boolean AddCommunication(CommunicationConfig config)
        {
            var Ok = false;
            // The duplicate check comes first, so a repeated id neither builds another channel nor
            // starts another listener. Without it, Dictionary.Add below would throw
            // ArgumentException for the existing key after the listener had already been started.
            if (!_communications.ContainsKey(config.Id))
            {
                var com = CommunicationFactory.Create(config);

                // A null channel means the factory produced nothing for this config. The method
                // then skips listener start and registration entirely and returns false.
                if (com != null)
                {
                    // Only TCP configurations start a shared listener. Any other network type goes
                    // straight to registration, as do TCP channels whose type matches none of the
                    // checks below.
                    if (config.NetworkType == CommunicationTypeEnum.Tcp)
                    {
                        // These three channel types share WatchCommServer. Its connected event is
                        // routed to OnWatchCommServerConnected, which passes the accepted
                        // connection to the channel named by the event's CommunicationId.
                        if (com is FaceAccessCommunication || com is PrintPointCommunication || com is MiniPrintCommunication)
                        {
                            // Detaching and then reattaching on a shared singleton keeps exactly
                            // one subscription from this provider however many channels register,
                            // because removing a handler that is not attached does nothing.
                            // Without the removal, three registered channels of these types would
                            // run OnWatchCommServerConnected three times per connection.
                            WatchCommServer.Instance.WatchCommServerConnected -= OnWatchCommServerConnected;
                            WatchCommServer.Instance.WatchCommServerConnected += OnWatchCommServerConnected;

                            // The listener receives the hardware type, server address, key, port,
                            // equipment list, this channel's Id and the Id of the first entry in
                            // HardwareConfigs. The config therefore needs at least one hardware
                            // entry; indexing an empty list or array throws before the channel is
                            // added, and the method does not return false in that case.
                            WatchCommServer.Instance.WatchCommServerListenerStart(config.HardwareType, config.IpAddressByServer, config.keyCommunication, config.PortListenerByServer, config.ListEquipamentsByServer, config.Id, config.HardwareConfigs[0].Id);
                        }
                        else if (com is SmartFaceCommunication || com is ZKAIPushCommunication)
                        {
                            // SmartFace and ZKAIPush channels share Mb360Server. All fourteen
                            // handlers are removed first and then added again, so each handler
                            // keeps a single subscription even though every such channel passes
                            // through here.
                            Mb360Server.Instance.Mb360ServerConnected -= OnMb360ServerConnected;
                            Mb360Server.Instance.Mb360ServerMessageEvent -= OnMb360ServerMessageEvent;
                            Mb360Server.Instance.CollectRecord -= OnMb360Server_CollectRecord;
                            Mb360Server.Instance.RequestFingerprintCompleted -= OnMb360Server_RequestFingerprintCompleted;
                            Mb360Server.Instance.AddPersonCompleted -= OnMb360Server_AddPersonCompleted;
                            Mb360Server.Instance.SetDateTimeDSTCompleted -= OnMb360Server_SetDateTimeDSTCompleted;
                            Mb360Server.Instance.RemovePersonCompleted -= OnMb360Server_RemovePersonCompleted;
                            Mb360Server.Instance.SendFingerprintCompleted -= OnMb360Server_SendFingerprintCompleted;
                            Mb360Server.Instance.RemoveAllPersonsCompleted -= OnMb360Server_RemoveAllPersonsCompleted;
                            // Some server events go through OnMb360Server_* wrappers and others go
                            // straight to the public relays. Either way they end up on the same
                            // public events that the channels feed.
                            Mb360Server.Instance.InquireStatusCompleted -= OnInquireStatusCompleted;
                            // Server event names differ from the public ones here:
                            // SendTimeZoneDataCompleted feeds SetTimeZoneCompleted and
                            // RemoveTimeZoneDataCompleted feeds RemoveTimeZoneCompleted.
                            Mb360Server.Instance.SendTimeZoneDataCompleted -= OnSetTimeZoneCompleted;
                            Mb360Server.Instance.SetTimeZoneListCompleted -= OnSetTimeZoneListCompleted;
                            Mb360Server.Instance.RemoveTimeZoneDataCompleted -= OnRemoveTimeZoneCompleted;
                            Mb360Server.Instance.SendAllConfigurationsCompleted -= OnSendAllConfigurationsCompleted;


                            // Reattached in the same order. A handler added to this list must also
                            // be added to the removal list above, or each later SmartFace or
                            // ZKAIPush registration would stack another copy and raise the public
                            // event once more per copy.
                            Mb360Server.Instance.Mb360ServerConnected += OnMb360ServerConnected;
                            Mb360Server.Instance.Mb360ServerMessageEvent += OnMb360ServerMessageEvent;
                            Mb360Server.Instance.CollectRecord += OnMb360Server_CollectRecord;
                            Mb360Server.Instance.RequestFingerprintCompleted += OnMb360Server_RequestFingerprintCompleted;
                            Mb360Server.Instance.AddPersonCompleted += OnMb360Server_AddPersonCompleted;
                            Mb360Server.Instance.SetDateTimeDSTCompleted += OnMb360Server_SetDateTimeDSTCompleted;
                            Mb360Server.Instance.RemovePersonCompleted += OnMb360Server_RemovePersonCompleted;
                            Mb360Server.Instance.SendFingerprintCompleted += OnMb360Server_SendFingerprintCompleted;
                            Mb360Server.Instance.RemoveAllPersonsCompleted += OnMb360Server_RemoveAllPersonsCompleted;
                            Mb360Server.Instance.InquireStatusCompleted += OnInquireStatusCompleted;
                            Mb360Server.Instance.SendTimeZoneDataCompleted += OnSetTimeZoneCompleted;
                            Mb360Server.Instance.SetTimeZoneListCompleted += OnSetTimeZoneListCompleted;
                            Mb360Server.Instance.RemoveTimeZoneDataCompleted += OnRemoveTimeZoneCompleted;
                            Mb360Server.Instance.SendAllConfigurationsCompleted += OnSendAllConfigurationsCompleted;

                            // Starts the Mb360 listener with this config's hardware type, server
                            // address, key, port and SerialNumberAndMb360Object. At this point the
                            // channel is not yet in _communications; it is added a few lines
                            // below, and only then can handlers keyed on e.CommunicationId find
                            // it.
                            Mb360Server.Instance.Mb360ServerListenerStart(config.HardwareType, config.IpAddressByServer, config.keyCommunication, config.PortListenerByServer, config.SerialNumberAndMb360Object);
                        }
                        else if (com is CameraLPRCommunication)
                        {
                            // This subscribes the OnInquireVehicleCapture relay method, so handlers
                            // the application attaches later are also called from this server.
                            CameraLPRServer.Instance.InquireVehicleCapture -= OnInquireVehicleCapture;
                            CameraLPRServer.Instance.InquireVehicleCapture += OnInquireVehicleCapture;

                            // Connection-status changes from the camera server go to their own
                            // public event and are not handed to any channel.
                            CameraLPRServer.Instance.CameraLPRServerConnectionStatus -= OnCameraLPRServerConnectionStatus;
                            CameraLPRServer.Instance.CameraLPRServerConnectionStatus += OnCameraLPRServerConnectionStatus;



                            // The camera listener gets the hardware type, address, port, camera
                            // credentials and CamNamesAndEquipNumbersDic from the config. Unlike
                            // the other two servers, no CameraLPRServer connection or message is
                            // passed into a channel here.
                            CameraLPRServer.Instance.CameraLPRListenerStart(config.HardwareType, config.IpAddressByServer, config.PortListenerByServer,
                                                                            config.CameraLprUser, config.CameraLprPassword, config.CamNamesAndEquipNumbersDic);
                        }
                    }

                    // Registration happens after any listener start and before the handlers are
                    // attached. From here on, forwarding methods and shared-server handlers can
                    // find the channel by config.Id.
                    _communications.Add(config.Id, com);

                    #region Attaching events

                    // Each channel event below is wired to the relay of the same meaning. The
                    // indexer returns the same object as com on every line. A new event added to
                    // ICommunication reaches subscribers only if it is attached here, and to be
                    // released on removal it must also be detached in RemoveCommunication with the
                    // same method.
                    _communications[config.Id].AccessResponseCompleted += OnAccessResponseCompleted;
                    _communications[config.Id].AccessResponse2Completed += OnAccessResponse2Completed;
                    _communications[config.Id].AccessResponseExtendedCompleted += OnAccessResponseExtendedCompleted;
                    _communications[config.Id].AccessResponseForAuthorizerCompleted += OnAccessResponseForAuthorizerCompleted;
                    _communications[config.Id].AccessResponseNewFormatCompleted += OnAccessResponseNewFormatCompleted;
                    _communications[config.Id].ActivateOrDeactivateEquipmentCompleted += OnActivateOrDeactivateEquipmentCompleted;
                    _communications[config.Id].AddCredentialCompleted += OnAddCredentialCompleted;
                    _communications[config.Id].AddPersonCompleted += OnAddPersonCompleted;
                    _communications[config.Id].RemovePersonCompleted += OnRemovePersonCompleted;
                    _communications[config.Id].AddListHeaderCompleted += OnAddListHeaderCompleted;
                    _communications[config.Id].AddSupervisorCompleted += OnAddSupervisorCompleted;
                    _communications[config.Id].AllowAnAccessCompleted += OnAllowAnAccessCompleted;
                    _communications[config.Id].AllowAnAccessWithAuthenticationCompleted += OnAllowAnAccessWithAuthenticationCompleted;
                    _communications[config.Id].GetAllPeapleCompleted += OnGetAllPeapleCompleted;
                    _communications[config.Id].BarCardEncryptionCompleted += OnBarCardEncryptionCompleted;
                    _communications[config.Id].ChangeEmployerCompleted += OnChangeEmployerCompleted;
                    _communications[config.Id].ClearAllProgrammingCompleted += OnClearAllProgrammingCompleted;
                    _communications[config.Id].ClearCommandsProgrammingCompleted += OnClearCommandsProgrammingCompleted;
                    _communications[config.Id].ClearCredentialProgrammingCompleted += OnClearCredentialProgrammingCompleted;
                    _communications[config.Id].ClearFingerprintsProgrammingCompleted += OnClearFingerprintsProgrammingCompleted;
                    _communications[config.Id].ClearFacesProgrammingCompleted += OnClearFacesProgrammingCompleted;
                    _communications[config.Id].ClearFunctionAndSystemMessageProgrammingCompleted += OnClearFunctionAndSystemMessageProgrammingCompleted;
                    _communications[config.Id].ClearFunctionsProgrammingCompleted += OnClearFunctionsProgrammingCompleted;
                    _communications[config.Id].ClearSupervisorProgrammingCompleted += OnClearSupervisorProgrammingCompleted;
                    _communications[config.Id].ClearSystemMessagesProgrammingCompleted += OnClearSystemMessagesProgrammingCompleted;
                    _communications[config.Id].ClearUserMessagesProgrammingCompleted += OnClearUserMessagesProgrammingCompleted;
                    // Each channel's CollectRecord joins the relay that Mb360Server already feeds
                    // through OnMb360Server_CollectRecord.
                    _communications[config.Id].CollectRecord += OnCollectRecord;
                    _communications[config.Id].ConfirmCollectRecordCompleted += OnConfirmCollectRecordCompleted;
                    _communications[config.Id].ConnectCompleted += OnConnectCompleted;
                    _communications[config.Id].ConnectionStatusChanged += OnConnectionStatusChanged;
                    _communications[config.Id].DisconnectCompleted += OnDisconnectCompleted;
                    _communications[config.Id].EndAccess += OnEndAccess;
                    _communications[config.Id].EndAccessExtended += OnEndAccessExtended;
                    _communications[config.Id].GetImmediateStatusCompleted += OnGetImmediateStatusCompleted;
                    _communications[config.Id].InquireAccess += OnInquireAccess;
                    _communications[config.Id].InquireAccessExtended += OnInquireAccessExtended;
                    _communications[config.Id].InquireAccessForAuthorizer += OnInquireAccessForAuthorizer;
                    _communications[config.Id].InquireAccessWithCodeAlphanumeric += OnInquireAccessWithCodeAlphanumeric;
                    _communications[config.Id].InquireCommunicationStatusCompleted += OnInquireCommunicationStatusCompleted;
                    _communications[config.Id].InquireExtendedStatusCompleted += OnInquireExtendedStatusCompleted;
                    _communications[config.Id].InquireStatusCompleted += OnInquireStatusCompleted;
                    _communications[config.Id].InquireOperationStatusCompleted += OnInquireOperationStatusCompleted;
                    _communications[config.Id].RemoveAllBlockedFingerprintsCompleted += OnRemoveAllBlockedFingerprintsCompleted;
                    _communications[config.Id].RemoveCredentialCompleted += OnRemoveCredentialCompleted;
                    _communications[config.Id].RemoveFingerprintCompleted += OnRemoveFingerprintCompleted;
                    _communications[config.Id].RepositioningMRPRecordsPointerCompleted += OnRepositioningMRPRecordsPointerCompleted;
                    _communications[config.Id].RequestFingerprintCompleted += OnRequestFingerprintCompleted;
                    _communications[config.Id].RequestListOfFingerprintsCompleted += OnRequestListOfFingerprintsCompleted;
                    _communications[config.Id].RequestListOfFacesCompleted += OnRequestListOfFacesCompleted;
                    _communications[config.Id].SendFingerprintCompleted += OnSendFingerprintCompleted;
                    _communications[config.Id].SendFaceCompleted += OnSendFaceCompleted;
                    _communications[config.Id].RequestFingerprintNewFormatCompleted += OnRequestFingerprintNewFormatCompleted;
                    _communications[config.Id].RequestListOfFingerprintsNewFormatCompleted += OnRequestListOfFingerprintsNewFormatCompleted;
                    _communications[config.Id].SendFingerprintNewFormatCompleted += OnSendFingerprintNewFormatCompleted;
                    _communications[config.Id].SetBiometricsConfigInBatchModeCompleted += OnSetBiometricsConfigInBatchModeCompleted;
                    _communications[config.Id].SetConfigEquipmentDateCompleted += OnSetConfigEquipmentDateCompleted;
                    _communications[config.Id].SetDateTimeDSTCompleted += OnSetDateTimeDSTCompleted;
                    _communications[config.Id].SetGeneralConfigCompleted += OnSetGeneralConfigCompleted;
                    _communications[config.Id].SetIpGatewaySubnetMaskCompleted += OnSetIpGatewaySubnetMaskCompleted;
                    _communications[config.Id].SetMapOfTerminalsCompleted += OnSetMapOfTerminalsCompleted;
                    _communications[config.Id].SetTerminalAddressCompleted += OnSetTerminalAddressCompleted;
                    _communications[config.Id].AddFunctionCompleted += OnAddFunctionCompleted;
                    _communications[config.Id].AddFunction2Completed += OnAddFunction2Completed;
                    _communications[config.Id].AddSystemMessageCompleted += OnAddSystemMessageCompleted;
                    _communications[config.Id].AddSystemMessage2Completed += OnAddSystemMessage2Completed;
                    _communications[config.Id].MemoryFormatCompleted += OnMemoryFormatCompleted;
                    _communications[config.Id].InquireFingerprint += OnInquireFingerprint;
                    _communications[config.Id].InquireFingerprintNewFormat += OnInquireFingerprintNewFormat;
                    _communications[config.Id].RemoveAllPersonsCompleted += OnRemoveAllPersonsCompleted;
                    _communications[config.Id].InquireFingerprintDataBase += OnInquireFingerprintDataBase;
                    _communications[config.Id].InquireFingerprintDataBaseNewFormat += OnInquireFingerprintDataBaseNewFormat;
                    _communications[config.Id].CleanListOfExpressionsBooleanCompleted += OnCleanListOfExpressionsBooleanCompleted;
                    _communications[config.Id].SetOutputConfigCompleted += OnSetOutputConfigCompleted;
                    _communications[config.Id].SetStateOutputCompleted += OnSetStateOutputCompleted;
                    _communications[config.Id].SendDailySchedulesTableCompleted += OnSendDailySchedulesTableCompleted;
                    _communications[config.Id].SendHolidaysTableCompleted += OnSendHolidaysTableCompleted;
                    _communications[config.Id].SendActionsTableCompleted += OnSendActionsTableCompleted;
                    _communications[config.Id].SendPeriodsTableCompleted += OnSendPeriodsTableCompleted;
                    _communications[config.Id].SendExpressionsBooleanTableCompleted += OnSendExpressionsBooleanTableCompleted;
                    _communications[config.Id].SendAllConfigurationsCompleted += OnSendAllConfigurationsCompleted;
                    _communications[config.Id].SetDSTCompleted += OnSetDSTCompleted;
                    _communications[config.Id].SendStateOutputsListCompleted += OnSendStateOutputsListCompleted;
                    _communications[config.Id].SetReadingCardConfigCompleted += OnSetReadingCardConfigCompleted;
                    // Each channel's InquireVehicleCapture joins the relay that CameraLPRServer
                    // feeds, so the public event has both kinds of source.
                    _communications[config.Id].InquireVehicleCapture += OnInquireVehicleCapture;
                    _communications[config.Id].SetUserAuthorizeDoorCompleted += OnSetUserAuthorizeDoorCompleted;
                    _communications[config.Id].RemoveUserAuthorizeDoorCompleted += OnRemoveUserAuthorizeDoorCompleted;
                    _communications[config.Id].SetDoorConfigCompleted += OnSetDoorConfigCompleted;
                    _communications[config.Id].SetInBioConfigCompleted += OnSetInBioConfigCompleted;
                    _communications[config.Id].RestartCompleted += OnRestartCompleted;
                    _communications[config.Id].SetTimeZoneCompleted += OnSetTimeZoneCompleted;
                    _communications[config.Id].RemoveTimeZoneCompleted += OnRemoveTimeZoneCompleted;
                    _communications[config.Id].AddCredentialExtendedCompleted += OnAddCredentialExtendedCompleted;
                    _communications[config.Id].RequestFaceCompleted += OnRequestFaceCompleted;
                    _communications[config.Id].FaceResponse += OnFaceResponse;
                    _communications[config.Id].RequestListFacesCompleted += OnRequestListFacesCompleted;
                    _communications[config.Id].InsertRemoveFacesCompleted += OnInsertRemoveFacesCompleted;
                    _communications[config.Id].RemoveAllFacesCompleted += OnRemoveAllFacesCompleted;
                    _communications[config.Id].RtLogCompleted += OnRTLogCompleted;
                    // List completion events carry CommunicationListCompletedEventArgs and go to
                    // the list relays. The progress events that follow carry
                    // CommunicationListProgressChangedEventArgs.
                    _communications[config.Id].AddCredentialListCompleted += OnAddCredentialListCompleted;
                    _communications[config.Id].AddPersonListCompleted += OnAddPersonListCompleted;
                    _communications[config.Id].AddFingerprintListCompleted += OnAddFingerprintListCompleted;
                    _communications[config.Id].AddFaceListCompleted += OnAddFaceListCompleted;
                    _communications[config.Id].AddSupervisorListCompleted += OnAddSupervisorListCompleted;
                    _communications[config.Id].AddFunctionListCompleted += OnAddFunctionListCompleted;
                    _communications[config.Id].AddFunction2ListCompleted += OnAddFunction2ListCompleted;
                    _communications[config.Id].AddSystemMessageListCompleted += OnAddSystemMessageListCompleted;
                    _communications[config.Id].AddSystemMessage2ListCompleted += OnAddSystemMessage2ListCompleted;
                    _communications[config.Id].RemoveCredentialListCompleted += OnRemoveCredentialListCompleted;
                    _communications[config.Id].RemovePersonListCompleted += OnRemovePersonListCompleted;
                    _communications[config.Id].RemovePersonListTotalCompleted += OnRemovePersonListTotalCompleted;
                    _communications[config.Id].RemoveFingerprintListCompleted += OnRemoveFingerprintListCompleted;
                    _communications[config.Id].RemoveFaceListCompleted += OnRemoveFaceListCompleted;
                    _communications[config.Id].SetTimeZoneListCompleted += OnSetTimeZoneListCompleted;
                    _communications[config.Id].RemoveTimeZoneListCompleted += OnRemoveTimeZoneListCompleted;
                    _communications[config.Id].AddCredentialExtendedListCompleted += OnAddCredentialExtendedListCompleted;
                    _communications[config.Id].AddCredentialListProgressChanged += OnAddCredentialListProgressChanged;
                    _communications[config.Id].AddPersonListProgressChanged += OnAddPersonListProgressChanged;
                    _communications[config.Id].AddFingerprintListProgressChanged += OnAddFingerprintListProgressChanged;
                    _communications[config.Id].AddFaceListProgressChanged += OnAddFaceListProgressChanged;
                    _communications[config.Id].AddSupervisorListProgressChanged += OnAddSupervisorListProgressChanged;
                    _communications[config.Id].AddFunctionListProgressChanged += OnAddFunctionListProgressChanged;
                    _communications[config.Id].AddFunction2ListProgressChanged += OnAddFunction2ListProgressChanged;
                    _communications[config.Id].AddSystemMessageListProgressChanged += OnAddSystemMessageListProgressChanged;
                    _communications[config.Id].AddSystemMessage2ListProgressChanged += OnAddSystemMessage2ListProgressChanged;
                    _communications[config.Id].RemoveCredentialListProgressChanged += OnRemoveCredentialListProgressChanged;
                    _communications[config.Id].RemovePersonListProgressChanged += OnRemovePersonListProgressChanged;
                    _communications[config.Id].RemovePersonListTotalProgressChanged += OnRemovePersonListTotalProgressChanged;
                    _communications[config.Id].RemoveFingerprintListProgressChanged += OnRemoveFingerprintListProgressChanged;
                    _communications[config.Id].RemoveFaceListProgressChanged += OnRemoveFaceListProgressChanged;
                    _communications[config.Id].SetTimeZoneListProgressChanged += OnSetTimeZoneListProgressChanged;
                    _communications[config.Id].RemoveTimeZoneListProgressChanged += OnRemoveTimeZoneListProgressChanged;
                    _communications[config.Id].AddCredentialExtendedListProgressChanged += OnAddCredentialExtendedListProgressChanged;
                    // Firmware and bootloader transfer events, together with the two configuration
                    // progress events after them, are wired per channel like the list events.
                    _communications[config.Id].SendFirmwareCompleted += OnSendFirmwareCompleted;
                    _communications[config.Id].SendFirmwareProgressChanged += OnSendFirmwareProgressChanged;
                    _communications[config.Id].WriteFirmwareProgressChanged += OnWriteFirmwareProgressChanged;
                    _communications[config.Id].SendBootloaderCompleted += OnSendBootloaderCompleted;
                    _communications[config.Id].SendBootloaderProgressChanged += OnSendBootloaderProgressChanged;
                    _communications[config.Id].SendAllConfigurationsProgressChanged += OnSendAllConfigurationsProgressChanged;
                    _communications[config.Id].SendStateOutputsListProgressChanged += OnSendStateOutputsListProgressChanged;


                    #endregion

                    // True is set only after the channel is in the dictionary and its handlers are
                    // attached. An exception from the factory, a listener start or a handler
                    // attachment propagates out of the method instead of producing false.
                    Ok = true;
                }
            }

            return Ok;
        }

        /// <summary>
        /// The OnMb360Server_* methods adapt Mb360Server's events to the existing relays. All
        /// except the add-person one only forward, so the public event looks the same whichever
        /// source raised it.
        /// </summary>
        private void OnMb360Server_RemoveAllPersonsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            OnRemoveAllPersonsCompleted(sender, e);
        }

        private void OnMb360Server_SendFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            OnSendFingerprintCompleted(sender, e);
        }

        private void OnMb360Server_RemovePersonCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            OnRemovePersonCompleted(sender, e);
        }

        private void OnMb360Server_SetDateTimeDSTCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            OnSetDateTimeDSTCompleted(sender, e);
        }

        /// <summary>
        /// Chooses between authorising and reporting. A ZKAIPersonData whose IsAutorized is false
        /// makes the channel named by e.CommunicationId call SetUserAuthorize for e.HardwareId, and
        /// AddPersonCompleted is not raised for that event. An authorised person raises it.
        /// Arguments whose UserState is null or of any other type are dropped without raising
        /// anything.
        /// </summary>
        private void OnMb360Server_AddPersonCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.UserState is ZKAIPersonData)
            {
                ZKAIPersonData mb360Person = (ZKAIPersonData)e.UserState;

                // The channel is found with the dictionary indexer, so an event whose
                // CommunicationId is not registered throws KeyNotFoundException back into
                // Mb360Server.
                if (!mb360Person.IsAutorized)
                    _communications[e.CommunicationId].SetUserAuthorize(e.HardwareId, mb360Person);
                else
                    OnAddPersonCompleted(sender, e);
            }
        }

        private void OnMb360Server_RequestFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            OnRequestFingerprintCompleted(sender, e);
        }

        private void OnMb360Server_CollectRecord(object sender, CommunicationCompletedEventArgs e)
        {
            OnCollectRecord(sender, e);
        }

        /// <summary>
        /// Passes the accepted TCP connection object, carried in e.UserState, to the channel
        /// registered under e.CommunicationId. The id must already be in _communications, or the
        /// indexer throws into WatchCommServer.
        /// </summary>
        private void OnWatchCommServerConnected(object sender, CommunicationCompletedEventArgs e)
        {
            _communications[e.CommunicationId].SetTCPConnection(e.UserState);
        }

        /// <summary>
        /// Same hand-over for Mb360Server connections. ListenerStop later resets it by passing null
        /// to SetTCPConnection.
        /// </summary>
        private void OnMb360ServerConnected(object sender, CommunicationCompletedEventArgs e)
        {
            _communications[e.CommunicationId].SetTCPConnection(e.UserState);
        }
        /// <summary>
        /// Routes a message received by the shared Mb360Server to the channel for
        /// e.CommunicationId, with the device's HardwareId, the MessageData and UserState. This
        /// lets one server feed several registered channels.
        /// </summary>
        private void OnMb360ServerMessageEvent(object sender, CommunicationCompletedEventArgs e)
        {
            _communications[e.CommunicationId].SetMessageEvent(e.HardwareId, e.MessageData,e.UserState);
        }



        /// <summary>
        /// Unregisters a channel by detaching the relay handlers listed below and removing the
        /// entry; an unknown id is ignored. It does not disconnect the channel, stop a listener, or
        /// detach the handlers hooked on WatchCommServer, Mb360Server or CameraLPRServer.
        /// </summary>
        public void RemoveCommunication(Int32 communicationId)
        {
            if (_communications.ContainsKey(communicationId))
            {

                #region Desattaching events

                // Each -= names the same method as the += in AddCommunication. Delegates compare
                // by target and method, so this removes that subscription even though a new
                // delegate object is created here.
                _communications[communicationId].AccessResponseCompleted -= OnAccessResponseCompleted;
                _communications[communicationId].AccessResponse2Completed -= OnAccessResponse2Completed;
                _communications[communicationId].AccessResponseForAuthorizerCompleted -= OnAccessResponseForAuthorizerCompleted;
                _communications[communicationId].AccessResponseNewFormatCompleted -= OnAccessResponseNewFormatCompleted;
                _communications[communicationId].ActivateOrDeactivateEquipmentCompleted -= OnActivateOrDeactivateEquipmentCompleted;
                _communications[communicationId].AddCredentialCompleted -= OnAddCredentialCompleted;
                _communications[communicationId].AddListHeaderCompleted -= OnAddListHeaderCompleted;
                _communications[communicationId].AddSupervisorCompleted -= OnAddSupervisorCompleted;
                _communications[communicationId].AddPersonCompleted -= OnAddPersonCompleted;
                _communications[communicationId].AllowAnAccessCompleted -= OnAllowAnAccessCompleted;
                _communications[communicationId].AllowAnAccessWithAuthenticationCompleted -= OnAllowAnAccessWithAuthenticationCompleted;
                _communications[communicationId].GetAllPeapleCompleted -= OnGetAllPeapleCompleted;
                _communications[communicationId].BarCardEncryptionCompleted -= OnBarCardEncryptionCompleted;
                _communications[communicationId].ChangeEmployerCompleted -= OnChangeEmployerCompleted;
                _communications[communicationId].ClearAllProgrammingCompleted -= OnClearAllProgrammingCompleted;
                _communications[communicationId].ClearCommandsProgrammingCompleted -= OnClearCommandsProgrammingCompleted;
                _communications[communicationId].ClearCredentialProgrammingCompleted -= OnClearCredentialProgrammingCompleted;
                _communications[communicationId].ClearFingerprintsProgrammingCompleted -= OnClearFingerprintsProgrammingCompleted;
                _communications[communicationId].ClearFacesProgrammingCompleted -= OnClearFacesProgrammingCompleted;
                _communications[communicationId].ClearFunctionAndSystemMessageProgrammingCompleted -= OnClearFunctionAndSystemMessageProgrammingCompleted;
                _communications[communicationId].ClearFunctionsProgrammingCompleted -= OnClearFunctionsProgrammingCompleted;
                _communications[communicationId].ClearSupervisorProgrammingCompleted -= OnClearSupervisorProgrammingCompleted;
                _communications[communicationId].ClearSystemMessagesProgrammingCompleted -= OnClearSystemMessagesProgrammingCompleted;
                _communications[communicationId].ClearUserMessagesProgrammingCompleted -= OnClearUserMessagesProgrammingCompleted;
                _communications[communicationId].CollectRecord -= OnCollectRecord;
                _communications[communicationId].ConfirmCollectRecordCompleted -= OnConfirmCollectRecordCompleted;
                _communications[communicationId].ConnectCompleted -= OnConnectCompleted;
                _communications[communicationId].ConnectionStatusChanged -= OnConnectionStatusChanged;
                _communications[communicationId].DisconnectCompleted -= OnDisconnectCompleted;
                _communications[communicationId].EndAccess -= OnEndAccess;
                _communications[communicationId].GetImmediateStatusCompleted -= OnGetImmediateStatusCompleted;
                _communications[communicationId].InquireAccess -= OnInquireAccess;
                _communications[communicationId].InquireAccessForAuthorizer -= OnInquireAccessForAuthorizer;
                _communications[communicationId].InquireAccessWithCodeAlphanumeric -= OnInquireAccessWithCodeAlphanumeric;
                _communications[communicationId].InquireCommunicationStatusCompleted -= OnInquireCommunicationStatusCompleted;
                _communications[communicationId].InquireStatusCompleted -= OnInquireStatusCompleted;
                _communications[communicationId].InquireExtendedStatusCompleted -= OnInquireExtendedStatusCompleted;
                _communications[communicationId].InquireOperationStatusCompleted -= OnInquireOperationStatusCompleted;
                _communications[communicationId].RemoveAllBlockedFingerprintsCompleted -= OnRemoveAllBlockedFingerprintsCompleted;
                _communications[communicationId].RemoveCredentialCompleted -= OnRemoveCredentialCompleted;
                _communications[communicationId].RemoveFingerprintCompleted -= OnRemoveFingerprintCompleted;
                _communications[communicationId].RepositioningMRPRecordsPointerCompleted -= OnRepositioningMRPRecordsPointerCompleted;
                _communications[communicationId].RequestFingerprintCompleted -= OnRequestFingerprintCompleted;
                _communications[communicationId].RequestListOfFingerprintsCompleted -= OnRequestListOfFingerprintsCompleted;
                _communications[communicationId].RequestListOfFacesCompleted -= OnRequestListOfFacesCompleted;
                _communications[communicationId].SendFingerprintCompleted -= OnSendFingerprintCompleted;
                _communications[communicationId].SendFaceCompleted -= OnSendFaceCompleted;
                _communications[communicationId].RequestFingerprintNewFormatCompleted -= OnRequestFingerprintNewFormatCompleted;
                _communications[communicationId].RequestListOfFingerprintsNewFormatCompleted -= OnRequestListOfFingerprintsNewFormatCompleted;
                _communications[communicationId].SendFingerprintNewFormatCompleted -= OnSendFingerprintNewFormatCompleted;
                _communications[communicationId].SetBiometricsConfigInBatchModeCompleted -= OnSetBiometricsConfigInBatchModeCompleted;
                _communications[communicationId].SetConfigEquipmentDateCompleted -= OnSetConfigEquipmentDateCompleted;
                _communications[communicationId].SetDateTimeDSTCompleted -= OnSetDateTimeDSTCompleted;
                _communications[communicationId].SetGeneralConfigCompleted -= OnSetGeneralConfigCompleted;
                _communications[communicationId].SetIpGatewaySubnetMaskCompleted -= OnSetIpGatewaySubnetMaskCompleted;
                _communications[communicationId].SetMapOfTerminalsCompleted -= OnSetMapOfTerminalsCompleted;
                _communications[communicationId].SetTerminalAddressCompleted -= OnSetTerminalAddressCompleted;
                _communications[communicationId].AddFunctionCompleted -= OnAddFunctionCompleted;
                _communications[communicationId].AddFunction2Completed -= OnAddFunction2Completed;
                _communications[communicationId].AddSystemMessageCompleted -= OnAddSystemMessageCompleted;
                _communications[communicationId].AddSystemMessage2Completed -= OnAddSystemMessage2Completed;
                _communications[communicationId].MemoryFormatCompleted -= OnMemoryFormatCompleted;
                _communications[communicationId].InquireFingerprint -= OnInquireFingerprint;
                _communications[communicationId].InquireFingerprintNewFormat -= OnInquireFingerprintNewFormat;
                _communications[communicationId].RemoveAllPersonsCompleted -= OnRemoveAllPersonsCompleted;
                _communications[communicationId].InquireFingerprintDataBase -= OnInquireFingerprintDataBase;
                _communications[communicationId].InquireFingerprintDataBaseNewFormat -= OnInquireFingerprintDataBaseNewFormat;
                _communications[communicationId].CleanListOfExpressionsBooleanCompleted -= OnCleanListOfExpressionsBooleanCompleted;
                _communications[communicationId].SetOutputConfigCompleted -= OnSetOutputConfigCompleted;
                _communications[communicationId].SetStateOutputCompleted -= OnSetStateOutputCompleted;
                _communications[communicationId].SendDailySchedulesTableCompleted -= OnSendDailySchedulesTableCompleted;
                _communications[communicationId].SendHolidaysTableCompleted -= OnSendHolidaysTableCompleted;
                _communications[communicationId].SendActionsTableCompleted -= OnSendActionsTableCompleted;
                _communications[communicationId].SendPeriodsTableCompleted -= OnSendPeriodsTableCompleted;
                _communications[communicationId].SendExpressionsBooleanTableCompleted -= OnSendExpressionsBooleanTableCompleted;
                _communications[communicationId].SendAllConfigurationsCompleted -= OnSendAllConfigurationsCompleted;
                _communications[communicationId].SetDSTCompleted -= OnSetDSTCompleted;
                _communications[communicationId].SendStateOutputsListCompleted -= OnSendStateOutputsListCompleted;
                _communications[communicationId].SetUserAuthorizeDoorCompleted -= OnSetUserAuthorizeDoorCompleted;
                _communications[communicationId].RemoveUserAuthorizeDoorCompleted -= OnRemoveUserAuthorizeDoorCompleted;
                _communications[communicationId].SetDoorConfigCompleted -= OnSetDoorConfigCompleted;
                _communications[communicationId].SetInBioConfigCompleted -= OnSetInBioConfigCompleted;
                _communications[communicationId].RestartCompleted -= OnRestartCompleted;
                _communications[communicationId].SetTimeZoneCompleted -= OnSetTimeZoneCompleted;
                _communications[communicationId].RemoveTimeZoneCompleted -= OnRemoveTimeZoneCompleted;
                _communications[communicationId].AddCredentialExtendedCompleted -= OnAddCredentialExtendedCompleted;
                _communications[communicationId].RequestFaceCompleted -= OnRequestFaceCompleted;
                _communications[communicationId].FaceResponse -= OnFaceResponse;
                _communications[communicationId].AddCredentialListCompleted -= OnAddCredentialListCompleted;
                _communications[communicationId].AddPersonListCompleted -= OnAddPersonListCompleted;
                _communications[communicationId].AddFingerprintListCompleted -= OnAddFingerprintListCompleted;
                _communications[communicationId].AddFaceListCompleted -= OnAddFaceListCompleted;
                _communications[communicationId].AddSupervisorListCompleted -= OnAddSupervisorListCompleted;
                _communications[communicationId].AddFunctionListCompleted -= OnAddFunctionListCompleted;
                _communications[communicationId].AddFunction2ListCompleted -= OnAddFunction2ListCompleted;
                _communications[communicationId].AddSystemMessageListCompleted -= OnAddSystemMessageListCompleted;
                _communications[communicationId].AddSystemMessage2ListCompleted -= OnAddSystemMessage2ListCompleted;
                _communications[communicationId].RemovePersonListCompleted -= OnRemovePersonListCompleted;
                _communications[communicationId].RemovePersonListTotalCompleted -= OnRemovePersonListTotalCompleted;
                _communications[communicationId].SetTimeZoneListCompleted -= OnSetTimeZoneListCompleted;
                _communications[communicationId].RemoveTimeZoneListCompleted -= OnRemoveTimeZoneListCompleted;
                _communications[communicationId].AddCredentialExtendedListCompleted -= OnAddCredentialExtendedListCompleted;
                _communications[communicationId].RequestListFacesCompleted -= OnRequestListFacesCompleted;
                _communications[communicationId].InsertRemoveFacesCompleted -= OnInsertRemoveFacesCompleted;
                _communications[communicationId].RemoveAllFacesCompleted -= OnRemoveAllFacesCompleted;
                _communications[communicationId].AddCredentialListProgressChanged -= OnAddCredentialListProgressChanged;
                _communications[communicationId].AddPersonListProgressChanged -= OnAddPersonListProgressChanged;
                _communications[communicationId].AddFingerprintListProgressChanged -= OnAddFingerprintListProgressChanged;
                _communications[communicationId].AddFaceListProgressChanged -= OnAddFaceListProgressChanged;
                _communications[communicationId].AddSupervisorListProgressChanged -= OnAddSupervisorListProgressChanged;
                _communications[communicationId].AddFunctionListProgressChanged -= OnAddFunctionListProgressChanged;
                _communications[communicationId].AddFunction2ListProgressChanged -= OnAddFunction2ListProgressChanged;
                _communications[communicationId].AddSystemMessageListProgressChanged -= OnAddSystemMessageListProgressChanged;
                _communications[communicationId].AddSystemMessage2ListProgressChanged -= OnAddSystemMessage2ListProgressChanged;
                _communications[communicationId].RemovePersonListProgressChanged -= OnRemovePersonListProgressChanged;
                _communications[communicationId].RemovePersonListTotalProgressChanged -= OnRemovePersonListTotalProgressChanged;
                _communications[communicationId].SetTimeZoneListProgressChanged -= OnSetTimeZoneListProgressChanged;
                _communications[communicationId].RemoveTimeZoneListProgressChanged -= OnRemoveTimeZoneListProgressChanged;
                _communications[communicationId].AddCredentialExtendedListProgressChanged -= OnAddCredentialExtendedListProgressChanged;
                _communications[communicationId].SendFirmwareCompleted -= OnSendFirmwareCompleted;
                _communications[communicationId].SendFirmwareProgressChanged -= OnSendFirmwareProgressChanged;
                _communications[communicationId].WriteFirmwareProgressChanged -= OnWriteFirmwareProgressChanged;
                _communications[communicationId].SendBootloaderCompleted -= OnSendBootloaderCompleted;
                _communications[communicationId].SendBootloaderProgressChanged -= OnSendBootloaderProgressChanged;
                _communications[communicationId].SendAllConfigurationsProgressChanged -= OnSendAllConfigurationsProgressChanged;
                _communications[communicationId].SendStateOutputsListProgressChanged -= OnSendStateOutputsListProgressChanged;

                #endregion

                // The entry is removed last, so the indexer stays valid for every detach above.
                _communications.Remove(communicationId);
            }
        }

        /// <summary>
        /// Unregisters all channels through RemoveCommunication, with the same limits as that
        /// method: no disconnect and no listener stop.
        /// </summary>
        public void Clear()
        {
            if (_communications.Count > 0)
            {
                // The keys are copied with ToList because RemoveCommunication removes entries, and
                // changing a Dictionary while enumerating its live Keys collection throws
                // InvalidOperationException.
                foreach (var i in _communications.Keys.ToList())
                {
                    RemoveCommunication(i);
                }
            }
        }

        /// <summary>
        /// The forwarding methods from here on look up the channel with the indexer and call it
        /// directly, adding no checks of their own. Results, if any, come back through the public
        /// events relayed above, not as return values.
        /// </summary>
        public void Connect(Int32 communicationId)
        {
            _communications[communicationId].Connect();
        }

        /// <summary>
        /// Like Connect, it throws KeyNotFoundException for an unregistered id. It leaves the
        /// channel registered and its handlers attached, so a later Connect can reuse it.
        /// </summary>
        public virtual void Disconnect(Int32 communicationId)
        {
            _communications[communicationId].Disconnect();
        }

        /// <summary>
        /// Stops the shared listener that AddCommunication started for this channel's type, using
        /// the config's server address and port. The channel stays registered and its handlers stay
        /// attached. An id that is not in the dictionary does nothing.
        /// </summary>
        public void ListenerStop(CommunicationConfig config)
        {
            if (_communications.ContainsKey(config.Id))
            {
                var com = _communications[config.Id];

                if (com != null)
                {
                    // These type checks mirror those in AddCommunication but leave out the TCP
                    // network-type test, so they run for any registered channel of these types.
                    if (com is FaceAccessCommunication || com is PrintPointCommunication || com is MiniPrintCommunication)
                    {
                        WatchCommServer.Instance.WatchCommServerListenerStop(config.IpAddressByServer, config.PortListenerByServer);
                        // After the listener stops, the channel's connection is set to null, so it
                        // no longer holds the TCP connection passed in earlier by
                        // OnWatchCommServerConnected.
                        _communications[config.Id].SetTCPConnection(null);
                    }
                    else if (com is SmartFaceCommunication || com is ZKAIPushCommunication)
                    {
                        // Same order for Mb360Server: stop the listener first, then clear the
                        // connection that OnMb360ServerConnected set.
                        Mb360Server.Instance.Mb360ServerListenerStop(config.IpAddressByServer, config.PortListenerByServer);
                        _communications[config.Id].SetTCPConnection(null);
                    }
                    else if (com is CameraLPRCommunication)
                    {
                        // Camera channels never received a connection through SetTCPConnection in
                        // this class, so only the listener is stopped.
                        CameraLPRServer.Instance.CameraLPRListenerStop(config.IpAddressByServer, config.PortListenerByServer);
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The access-response variants take ControlData alongside the payload, and both go to the
        /// channel unchanged together with hardwareId.
        /// </summary>
        public void AccessResponse(Int32 communicationId, Int32 hardwareId, AccessResponseData data, ControlData controlData)
        {
            _communications[communicationId].AccessResponse(hardwareId, data, controlData);
        }

        public void AccessResponse2(Int32 communicationId, Int32 hardwareId, AccessResponse2Data data, ControlData controlData)
        {
            _communications[communicationId].AccessResponse2(hardwareId, data, controlData);
        }

        public void AccessResponseExtended(Int32 communicationId, Int32 hardwareId, AccessResponseExtendedData data, ControlData controlData)
        {
            _communications[communicationId].AccessResponseExtended(hardwareId, data, controlData);
        }

        public void AccessResponseForAuthorizer(Int32 communicationId, Int32 hardwareId, AccessResponseForAuthorizerData data, ControlData controlData)
        {
            _communications[communicationId].AccessResponseForAuthorizer(hardwareId, data, controlData);
        }

        public void AccessResponseNewFormat(Int32 communicationId, Int32 hardwareId, AccessResponseNewFormatData data, ControlData controlData)
        {
            _communications[communicationId].AccessResponseNewFormat(hardwareId, data, controlData);
        }

        public void ActivateOrDeactivateEquipment(Int32 communicationId, Int32 hardwareId, ActivateOrDeactivateEquipmentData data)
        {
            _communications[communicationId].ActivateOrDeactivateEquipment(hardwareId, data);
        }

        public void AddCredential(Int32 communicationId, Int32 hardwareId, AddCredentialData data)
        {
            _communications[communicationId].AddCredential(hardwareId, data);
        }

        /// <summary>
        /// AddPersonCompleted for this call can also arrive from Mb360Server through
        /// OnMb360Server_AddPersonCompleted. On that path an unauthorised person is sent to
        /// SetUserAuthorize instead of being reported.
        /// </summary>
        public void AddPerson(Int32 communicationId, Int32 hardwareId, AddPersonData data)
        {
            _communications[communicationId].AddPerson(hardwareId, data);
        }

        public void AddSupervisor(Int32 communicationId, Int32 hardwareId, AddSupervisorData data)
        {
            _communications[communicationId].AddSupervisor(hardwareId, data);
        }

        public void AllowAnAccess(Int32 communicationId, Int32 hardwareId, AllowAnAccessData data)
        {
            _communications[communicationId].AllowAnAccess(hardwareId, data);
        }

        public void AllowAnAccessWithAuthentication(Int32 communicationId, Int32 hardwareId, AllowAnAccessWithAuthenticationData data)
        {
            _communications[communicationId].AllowAnAccessWithAuthentication(hardwareId, data);
        }

        public void BarCardEncryption(Int32 communicationId, Int32 hardwareId, BarCardEncryptionData data)
        {
            _communications[communicationId].BarCardEncryption(hardwareId, data);
        }

        public void SetReadingCardConfig(Int32 communicationId, int hardwareId, ReadingCardConfigData data)
        {
            _communications[communicationId].SetReadingCardConfig(hardwareId, data);
        }

        public void ChangeEmployer(Int32 communicationId, Int32 hardwareId, ChangeEmployerData data)
        {
            _communications[communicationId].ChangeEmployer(hardwareId, data);
        }

        public void ClearAllProgramming(Int32 communicationId, Int32 hardwareId, ClearAllProgrammingData data)
        {
            _communications[communicationId].ClearAllProgramming(hardwareId, data);
        }

        public void ClearCommandsProgramming(Int32 communicationId, Int32 hardwareId, ClearCommandsProgrammingData data)
        {
            _communications[communicationId].ClearCommandsProgramming(hardwareId, data);
        }

        public void ClearCredentialProgramming(Int32 communicationId, Int32 hardwareId, ClearCredentialProgrammingData data)
        {
            _communications[communicationId].ClearCredentialProgramming(hardwareId, data);
        }

        public void ClearFingerprintsProgramming(Int32 communicationId, Int32 hardwareId, ClearFingerprintsProgrammingData data)
        {
            _communications[communicationId].ClearFingerprintsProgramming(hardwareId, data);
        }

        /// <summary>
        /// The parameter type is qualified through the MessageData alias at the top, so it resolves
        /// to the type under JaltaRen.Communication.Messages.MessageData rather than to any other
        /// type of the same name.
        /// </summary>
        public void ClearFacesProgramming(Int32 communicationId, Int32 hardwareId, MessageData.ClearFacesProgrammingData data)
        {
            _communications[communicationId].ClearFacesProgramming(hardwareId, data);
        }

        public void ClearFunctionAndSystemMessageProgramming(Int32 communicationId, Int32 hardwareId, ClearFunctionAndSystemMessageProgrammingData data)
        {
            _communications[communicationId].ClearFunctionAndSystemMessageProgramming(hardwareId, data);
        }

        public void ClearFunctionsProgramming(Int32 communicationId, Int32 hardwareId, ClearFunctionsProgrammingData data)
        {
            _communications[communicationId].ClearFunctionsProgramming(hardwareId, data);
        }

        public void ClearSupervisorProgramming(Int32 communicationId, Int32 hardwareId, ClearSupervisorProgrammingData data)
        {
            _communications[communicationId].ClearSupervisorProgramming(hardwareId, data);
        }

        public void ClearSystemMessagesProgramming(Int32 communicationId, Int32 hardwareId, ClearSystemMessagesProgrammingData data)
        {
            _communications[communicationId].ClearSystemMessagesProgramming(hardwareId, data);
        }

        public void ClearUserMessagesProgramming(Int32 communicationId, Int32 hardwareId, ClearUserMessagesProgrammingData data)
        {
            _communications[communicationId].ClearUserMessagesProgramming(hardwareId, data);
        }

        /// <summary>
        /// Like the access responses, this passes ControlData along with the payload to the
        /// channel.
        /// </summary>
        public void ConfirmAnswerToTheBiometrics(Int32 communicationId, Int32 hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
        {
            _communications[communicationId].ConfirmAnswerToTheBiometrics(hardwareId, data, controlData);
        }

        public void ConfirmAnswerToTheFaces(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].ConfirmAnswerToTheFaces(hardwareId);
        }

        /// <summary>
        /// ConfirmCollectRecord also carries ControlData. Its reply is relayed through
        /// ConfirmCollectRecordCompleted, which is separate from the CollectRecord notifications.
        /// </summary>
        public void ConfirmCollectRecord(Int32 communicationId, Int32 hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            _communications[communicationId].ConfirmCollectRecord(hardwareId, data, controlData);
        }

        public void GetImmediateStatus(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].GetImmediateStatus(hardwareId);
        }

        public virtual void InquireCommunicationStatus(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].InquireCommunicationStatus(hardwareId);
        }

        public void InquireOperationStatus(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].InquireOperationStatus(hardwareId);
        }

        public void InquireExtendedStatus(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].InquireExtendedStatus(hardwareId);
        }

        /// <summary>
        /// The InquireStatusCompleted relay is also fed directly by Mb360Server, so a reply can
        /// come from either source.
        /// </summary>
        public void InquireStatus(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].InquireStatus(hardwareId);
        }

        public void RemoveAllBlockedFingerprints(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].RemoveAllBlockedFingerprints(hardwareId);
        }

        public void RemoveCredential(Int32 communicationId, Int32 hardwareId, RemoveCredentialData data)
        {
            _communications[communicationId].RemoveCredential(hardwareId, data);
        }

        public void RemoveFingerprint(Int32 communicationId, Int32 hardwareId, RemoveFingerprintData data)
        {
            _communications[communicationId].RemoveFingerprint(hardwareId, data);
        }

        public void RepositioningMRPRecordsPointer(Int32 communicationId, Int32 hardwareId, RepositioningMRPRecordsPointerData data)
        {
            _communications[communicationId].RepositioningMRPRecordsPointer(hardwareId, data);
        }

        public void RequestFingerprint(Int32 communicationId, Int32 hardwareId, RequestFingerprintData data)
        {
            _communications[communicationId].RequestFingerprint(hardwareId, data);
        }

        /// <summary>
        /// This overload takes RequestListOfFaceData and calls the channel's RequestListOfFaces.
        /// The overload with RequestListFacesData further down calls RequestListFaces instead. The
        /// two differ only by data type, and RequestListOfFacesCompleted and
        /// RequestListFacesCompleted are separate public events.
        /// </summary>
        public void RequestListOfFaces(Int32 communicationId, Int32 hardwareId, MessageData.RequestListOfFaceData data)
        {
            _communications[communicationId].RequestListOfFaces(hardwareId, data);
        }

        public void RequestListOfFingerprints(Int32 communicationId, Int32 hardwareId, RequestListOfFingerprintsData data)
        {
            _communications[communicationId].RequestListOfFingerprints(hardwareId, data);
        }

        public void SendFingerprint(Int32 communicationId, Int32 hardwareId, SendFingerprintData data)
        {
            _communications[communicationId].SendFingerprint(hardwareId, data);
        }

        public void SendFace(Int32 communicationId, Int32 hardwareId, MessageData.SendFaceData data)
        {
            _communications[communicationId].SendFace(hardwareId, data);
        }

        /// <summary>
        /// The NewFormat fingerprint methods have their own channel methods and their own Completed
        /// relays, separate from the older format.
        /// </summary>
        public void RequestFingerprintNewFormat(Int32 communicationId, Int32 hardwareId, RequestFingerprintNewFormatData data)
        {
            _communications[communicationId].RequestFingerprintNewFormat(hardwareId, data);
        }

        public void RequestListOfFingerprintsNewFormat(Int32 communicationId, Int32 hardwareId, RequestListOfFingerprintsNewFormatData data)
        {
            _communications[communicationId].RequestListOfFingerprintsNewFormat(hardwareId, data);
        }

        public void SendFingerprintNewFormat(Int32 communicationId, Int32 hardwareId, SendFingerprintNewFormatData data)
        {
            _communications[communicationId].SendFingerprintNewFormat(hardwareId, data);
        }

        public void SetBiometricsConfigInBatchMode(Int32 communicationId, Int32 hardwareId, SetBiometricsConfigInBatchModeData data)
        {
            _communications[communicationId].SetBiometricsConfigInBatchMode(hardwareId, data);
        }

        public void SetConfigEquipmentDate(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].SetConfigEquipmentDate(hardwareId);
        }

        public void SetDateTimeDST(Int32 communicationId, Int32 hardwareId, SetDateTimeDSTData data)
        {
            _communications[communicationId].SetDateTimeDST(hardwareId, data);
        }

        public void SetMapOfTerminals(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].SetMapOfTerminals(hardwareId);
        }

        public void SetGeneralConfig(Int32 communicationId, Int32 hardwareId, SetGeneralConfigData data)
        {
            _communications[communicationId].SetGeneralConfig(hardwareId, data);
        }

        public void SetIpGatewaySubnetMask(Int32 communicationId, Int32 hardwareId, SetIpGatewaySubnetMaskData data)
        {
            _communications[communicationId].SetIpGatewaySubnetMask(hardwareId, data);
        }

        public void SetTerminalAddress(Int32 communicationId, Int32 hardwareId, SetTerminalAddressData data)
        {
            _communications[communicationId].SetTerminalAddress(hardwareId, data);
        }

        public void AddFunction(Int32 communicationId, Int32 hardwareId, AddFunctionData data)
        {
            _communications[communicationId].AddFunction(hardwareId, data);
        }

        public void AddFunction2(Int32 communicationId, Int32 hardwareId, AddFunction2Data data)
        {
            _communications[communicationId].AddFunction2(hardwareId, data);
        }

        public void AddSystemMessage(Int32 communicationId, Int32 hardwareId, AddSystemMessageData data)
        {
            _communications[communicationId].AddSystemMessage(hardwareId, data);
        }

        public void AddSystemMessage2(Int32 communicationId, Int32 hardwareId, AddSystemMessage2Data data)
        {
            _communications[communicationId].AddSystemMessage2(hardwareId, data);
        }

        public void SetMACAddress(Int32 communicationId, Int32 hardwareId, SetMACAddressData data)
        {
            _communications[communicationId].SetMACAddress(hardwareId, data);
        }

        public void MemoryFormat(Int32 communicationId, Int32 hardwareId, MemoryFormatData data)
        {
            _communications[communicationId].MemoryFormat(hardwareId, data);
        }

        public void AddListHeader(Int32 communicationId, Int32 hardwareId, AddListHeaderData data)
        {
            _communications[communicationId].AddListHeader(hardwareId, data);
        }

        /// <summary>
        /// The list methods pass the whole list to the channel in one call. Progress and the final
        /// result come back through the matching ListProgressChanged and ListCompleted events, and
        /// CancelList takes the same channel and hardware ids.
        /// </summary>
        public void AddCredentialList(Int32 communicationId, Int32 hardwareId, List<CredentialVO> credentialList)
        {
            _communications[communicationId].AddCredentialList(hardwareId, credentialList);
        }

        public void AddPersonList(Int32 communicationId, Int32 hardwareId, List<PersonVO> personList)
        {
            _communications[communicationId].AddPersonList(hardwareId, personList);
        }

        public void AddFingerprintList(Int32 communicationId, Int32 hardwareId, List<FingerprintVO> fingerprintList)
        {
            _communications[communicationId].AddFingerprintList(hardwareId, fingerprintList);
        }

        /// <summary>
        /// Face lists use the ValueObject alias for FaceVO, the same as RemoveFaceList below.
        /// </summary>
        public void AddFaceList(Int32 communicationId, Int32 hardwareId, List<ValueObject.FaceVO> faceList)
        {
            _communications[communicationId].AddFaceList(hardwareId, faceList);
        }

        public void AddFingerprintNewFormatList(Int32 communicationId, Int32 hardwareId, List<FingerprintVO> fingerprintList)
        {
            _communications[communicationId].AddFingerprintNewFormatList(hardwareId, fingerprintList);
        }

        public void AddSupervisorList(Int32 communicationId, Int32 hardwareId, List<SupervisorVO> supervisorList)
        {
            _communications[communicationId].AddSupervisorList(hardwareId, supervisorList);
        }

        public void AddFunctionList(Int32 communicationId, Int32 hardwareId, List<FunctionVO> functionList)
        {
            _communications[communicationId].AddFunctionList(hardwareId, functionList);
        }

        public void AddFunction2List(Int32 communicationId, Int32 hardwareId, List<FunctionVO> functionList)
        {
            _communications[communicationId].AddFunction2List(hardwareId, functionList);
        }

        public void AddSystemMessageList(Int32 communicationId, Int32 hardwareId, List<SystemMessageVO> systemMessageList)
        {
            _communications[communicationId].AddSystemMessageList(hardwareId, systemMessageList);
        }

        public void AddSystemMessage2List(Int32 communicationId, Int32 hardwareId, List<SystemMessageVO> systemMessageList)
        {
            _communications[communicationId].AddSystemMessage2List(hardwareId, systemMessageList);
        }

        public void RemoveCredentialList(Int32 communicationId, Int32 hardwareId, List<CredentialVO> credentialList)
        {
            _communications[communicationId].RemoveCredentialList(hardwareId, credentialList);
        }

        public void RemovePersonList(Int32 communicationId, Int32 hardwareId, List<PersonVO> personList)
        {
            _communications[communicationId].RemovePersonList(hardwareId, personList);
        }
        /// <summary>
        /// Unlike RemovePersonList, this takes a single RemovePersonData. Its completion relay is
        /// also fed by Mb360Server.
        /// </summary>
        public void RemovePerson(Int32 communicationId, Int32 hardwareId, RemovePersonData person)
        {
            _communications[communicationId].RemovePerson(hardwareId, person);
        }
        /// <summary>
        /// Calls the channel's two-argument GetAllPerson with null for registrationNumbers. The
        /// overload below passes the caller's list through instead. The channel's
        /// GetAllPeapleCompleted event is relayed as GetAllPesonCompleted.
        /// </summary>
        public void GetAllPerson(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].GetAllPerson(hardwareId,null);
        }
        public void GetAllPerson(Int32 communicationId, Int32 hardwareId,List<String> registrationNumbers)
        {
            _communications[communicationId].GetAllPerson(hardwareId, registrationNumbers);
        }

        /// <summary>
        /// RemovePersonListTotal is a separate channel operation from RemovePersonList, with its
        /// own completion and progress relays.
        /// </summary>
        public void RemovePersonListTotal(Int32 communicationId, Int32 hardwareId, List<PersonVO> personList)
        {
            _communications[communicationId].RemovePersonListTotal(hardwareId, personList);
        }

        public void RemoveFingerprintList(Int32 communicationId, Int32 hardwareId, List<FingerprintVO> fingerprintList)
        {
            _communications[communicationId].RemoveFingerprintList(hardwareId, fingerprintList);
        }

        public void RemoveFaceList(Int32 communicationId, Int32 hardwareId, List<ValueObject.FaceVO> faceList)
        {
            _communications[communicationId].RemoveFaceList(hardwareId, faceList);
        }

        /// <summary>
        /// Cancela o envio de uma lista de credenciais, pessoas, biometrias, etc.
        /// </summary>
        /// <param name="communicationId">Id do canal de comunicação</param>
        /// <param name="hardwareId">Id do hardware</param>
        public void CancelList(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].CancelList(hardwareId);
        }

        /// <summary>
        /// SendFirmware and SendBootloader both take SendFirmwareOrBootloaderData.
        /// SaveFirmwareOnTerminal forwards only the two ids.
        /// </summary>
        public void SendFirmware(Int32 communicationId, Int32 hardwareId, SendFirmwareOrBootloaderData data)
        {
            _communications[communicationId].SendFirmware(hardwareId, data);
        }

        public void SaveFirmwareOnTerminal(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].SaveFirmwareOnTerminal(hardwareId);
        }

        public void SendBootloader(Int32 communicationId, Int32 hardwareId, SendFirmwareOrBootloaderData data)
        {
            _communications[communicationId].SendBootloader(hardwareId, data);
        }

        /// <summary>
        /// RemoveAllPersons takes no payload. Its completion relay is shared with Mb360Server's
        /// RemoveAllPersonsCompleted.
        /// </summary>
        public void RemoveAllPersons(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].RemoveAllPersons(hardwareId);
        }

        public void CleanListOfExpressionsBoolean(Int32 communicationId, Int32 hardwareId, CleanListOfExpressionsBooleanData data)
        {
            _communications[communicationId].CleanListOfExpressionsBoolean(hardwareId, data);
        }

        public void SetOutputConfig(Int32 communicationId, Int32 hardwareId, SetOutputConfigData data)
        {
            _communications[communicationId].SetOutputConfig(hardwareId, data);
        }

        public void SetStateOutput(Int32 communicationId, Int32 hardwareId, SetStateOutputData data)
        {
            _communications[communicationId].SetStateOutput(hardwareId, data);
        }

        public void SendDailySchedulesTable(Int32 communicationId, Int32 hardwareId, SendDailySchedulesTableData data)
        {
            _communications[communicationId].SendDailySchedulesTable(hardwareId, data);
        }

        public void SendHolidaysTable(Int32 communicationId, Int32 hardwareId, SendHolidaysTableData data)
        {
            _communications[communicationId].SendHolidaysTable(hardwareId, data);
        }

        public void SendActionsTable(Int32 communicationId, Int32 hardwareId, SendActionsTableData data)
        {
            _communications[communicationId].SendActionsTable(hardwareId, data);
        }

        public void SendPeriodsTable(Int32 communicationId, Int32 hardwareId, SendPeriodsTableData data)
        {
            _communications[communicationId].SendPeriodsTable(hardwareId, data);
        }

        public void SendExpressionsBooleanTable(Int32 communicationId, Int32 hardwareId, SendExpressionsBooleanTableData data)
        {
            _communications[communicationId].SendExpressionsBooleanTable(hardwareId, data);
        }

        /// <summary>
        /// Progress for this call is relayed on SendAllConfigurationsProgressChanged. The
        /// completion event is also fed by Mb360Server, and the sender is always the provider, so
        /// only the arguments tell the sources apart.
        /// </summary>
        public void SendAllConfigurations(Int32 communicationId, Int32 hardwareId, SendAllConfigurationsData data)
        {
            _communications[communicationId].SendAllConfigurations(hardwareId, data);
        }

        public void SetDST(Int32 communicationId, Int32 hardwareId, SetDSTData data)
        {
            _communications[communicationId].SetDST(hardwareId, data);
        }

        public void SendStateOutputsList(Int32 communicationId, Int32 hardwareId, SendStateOutputsListData data)
        {
            _communications[communicationId].SendStateOutputsList(hardwareId, data);
        }

        /// <summary>
        /// SetUserAuthorizeDoor is a different channel method from SetUserAuthorize; only the Mb360
        /// add-person path in this class calls the latter.
        /// </summary>
        public void SetUserAuthorizeDoor(Int32 communicationId, Int32 hardwareId, UserAuthorizeData data)
        {
            _communications[communicationId].SetUserAuthorizeDoor(hardwareId, data);
        }

        public void RemoveUserAuthorizeDoor(Int32 communicationId, Int32 hardwareId, RemoveUserAuthorizeData data)
        {
            _communications[communicationId].RemoveUserAuthorizeDoor(hardwareId, data);
        }

        public void SetDoorConfig(Int32 communicationId, Int32 hardwareId, SetDoorConfigData data)
        {
            _communications[communicationId].SetDoorConfig(hardwareId, data);
        }

        public void SetInBioConfig(Int32 communicationId, Int32 hardwareId, SetInBioConfigData data)
        {
            _communications[communicationId].SetInBioConfig(hardwareId, data);
        }

        public void Restart(Int32 communicationId, Int32 hardwareId)
        {
            _communications[communicationId].Restart(hardwareId);
        }

        public void SetTimeZone(Int32 communicationId, Int32 hardwareId, TimeZoneData data)
        {
            _communications[communicationId].SetTimeZone(hardwareId, data);
        }

        public void RemoveTimeZone(Int32 communicationId, Int32 hardwareId, RemoveTimeZoneData data)
        {
            _communications[communicationId].RemoveTimeZone(hardwareId, data);
        }

        /// <summary>
        /// The time-zone list is passed as List&lt;TimeZoneData&gt;. Its completion event is shared
        /// with Mb360Server.SetTimeZoneListCompleted.
        /// </summary>
        public void SetTimeZoneList(Int32 communicationId, Int32 hardwareId, List<TimeZoneData> data)
        {
            _communications[communicationId].SetTimeZoneList(hardwareId, data);
        }

        /// <summary>
        /// Takes the same List&lt;TimeZoneData&gt; type as SetTimeZoneList rather than
        /// RemoveTimeZoneData items.
        /// </summary>
        public void RemoveTimeZoneList(Int32 communicationId, Int32 hardwareId, List<TimeZoneData> data)
        {
            _communications[communicationId].RemoveTimeZoneList(hardwareId, data);
        }

        public void AddCredentialExtended(Int32 communicationId, Int32 hardwareId, AddCredentialExtendedData data)
        {
            _communications[communicationId].AddCredentialExtended(hardwareId, data);
        }

        public void AddCredentialExtendedList(Int32 communicationId, Int32 hardwareId, List<CredentialVO> credentialList)
        {
            _communications[communicationId].AddCredentialExtendedList(hardwareId, credentialList);
        }

        public void RequestFace(Int32 communicationId, int hardwareId, RequestFaceData data)
        {
            _communications[communicationId].RequestFace(hardwareId, data);
        }

        /// <summary>
        /// Second RequestListOfFaces overload, chosen by the RequestListFacesData argument type. It
        /// calls the channel's RequestListFaces, whose event is relayed as
        /// RequestListFacesCompleted.
        /// </summary>
        public void RequestListOfFaces(Int32 communicationId, Int32 hardwareId, MessageData.RequestListFacesData data)
        {
            _communications[communicationId].RequestListFaces(hardwareId, data);
        }

        /// <summary>
        /// Passes ControlData along with the payload, like the other confirmation and
        /// access-response methods.
        /// </summary>
        public void ConfirmAnswerToTheFaceAc(Int32 communicationId, Int32 hardwareId, MessageData.ConfirmAnswerToTheFaceData data, ControlData controlData)
        {
            _communications[communicationId].ConfirmAnswerToTheFaceAc(hardwareId, data, controlData);
        }

        public void InsertRemoveFace(Int32 communicationId, Int32 hardwareId, MessageData.InsertRemoveFaceData data)
        {
            _communications[communicationId].InsertRemoveFace(hardwareId, data);
        }

        /// <summary>
        /// Like every forwarding method, this adds no checks of its own, so any validation of
        /// hardwareId and data takes place in the channel.
        /// </summary>
        public void RemoveAllFaces(Int32 communicationId, int hardwareId, MessageData.RemoveAllFacesData data)
        {
            _communications[communicationId].RemoveAllFaces(hardwareId, data);
        }

        #endregion

        #endregion
    }
}
