/*
 * Declares the commands a caller uses to drive access-control terminals, each aimed at one
 * terminal by an int hardwareId. Every method returns void, so an outcome reaches the caller only
 * through the events declared above the methods. Those events all use EventHandler with one of
 * three argument types: CommunicationCompletedEventArgs for single operations,
 * CommunicationListCompletedEventArgs for batch or transfer completions, and
 * CommunicationListProgressChangedEventArgs for progress. Most commands have an event named after
 * them with a Completed suffix, so a handler must be attached before the call to observe its
 * result. Several events have no such suffix and match no method here.
 */
using System.Collections.Generic;

using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.Communication.Provider.ZKAIPush;

namespace JaltaRen.Communication.Provider
{
    public interface ICommunication
    {
        /// <summary>
        /// The five AccessResponse variants each have their own completion event here and their own
        /// method below. Separate events are separate delegates, so a handler attached to one
        /// variant's event receives nothing raised under another variant's event.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> AccessResponseCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AccessResponse2Completed;
        event System.EventHandler<CommunicationCompletedEventArgs> AccessResponseExtendedCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AccessResponseForAuthorizerCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AccessResponseNewFormatCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ActivateOrDeactivateEquipmentCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddCredentialCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddPersonCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddListHeaderCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddFunctionCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddFunction2Completed;
        event System.EventHandler<CommunicationCompletedEventArgs> AddSupervisorCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddSystemMessageCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddSystemMessage2Completed;
        event System.EventHandler<CommunicationCompletedEventArgs> AllowAnAccessCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AllowAnAccessWithAuthenticationCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> GetAllPeapleCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> BarCardEncryptionCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ChangeEmployerCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearAllProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearCommandsProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearCredentialProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearFingerprintsProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearFacesProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearFunctionAndSystemMessageProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearFunctionsProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearUserMessagesProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearSupervisorProgrammingCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ClearSystemMessagesProgrammingCompleted;
        /// <summary>
        /// CollectRecord and ReceiveLicensePlateLPR lack the Completed suffix, and no method here
        /// shares their names. ConfirmCollectRecord below has its own ConfirmCollectRecordCompleted
        /// event, not this one.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> CollectRecord;
        event System.EventHandler<CommunicationCompletedEventArgs> ReceiveLicensePlateLPR;
        event System.EventHandler<CommunicationCompletedEventArgs> ConfirmCollectRecordCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> ConnectCompleted;
        /// <summary>
        /// ConnectionStatusChanged is separate from ConnectCompleted and DisconnectCompleted, which
        /// share names with Connect and Disconnect. This event has no method of its own name, so
        /// handling only the two completion events does not cover what is reported here.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> ConnectionStatusChanged;
        event System.EventHandler<CommunicationCompletedEventArgs> DisconnectCompleted;
        /// <summary>
        /// EndAccess and EndAccessExtended have no same-named method, like the InquireAccess group
        /// below. Their Extended split matches the Extended variant among the AccessResponse
        /// methods and events.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> EndAccess;
        event System.EventHandler<CommunicationCompletedEventArgs> EndAccessExtended;
        event System.EventHandler<CommunicationCompletedEventArgs> GetImmediateStatusCompleted;
        /// <summary>
        /// The four InquireAccess events have no same-named methods. Three of their suffixes (none,
        /// Extended, ForAuthorizer) also appear on AccessResponse methods, but
        /// InquireAccessWithCodeAlphanumeric has no AccessResponse variant with that suffix.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> InquireAccess;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireAccessExtended;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireAccessForAuthorizer;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireAccessWithCodeAlphanumeric;
        /// <summary>
        /// These four status events pair by name with the Inquire status methods below. Those
        /// methods take only a hardwareId, so these events are the only channel for their results.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> InquireCommunicationStatusCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireExtendedStatusCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireStatusCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireOperationStatusCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> MemoryFormatCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveAllBlockedFingerprintsCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveCredentialCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveFingerprintCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RepositioningMRPRecordsPointerCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RequestFingerprintCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RequestListOfFingerprintsCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RequestListOfFacesCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendFingerprintCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendFaceCompleted;
        /// <summary>
        /// Fingerprint request, list and send operations each exist in a plain form and a NewFormat
        /// form with separate events. A handler on one form's event does not receive the other
        /// form's completions.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> RequestFingerprintNewFormatCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RequestListOfFingerprintsNewFormatCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendFingerprintNewFormatCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetBiometricsConfigInBatchModeCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetConfigEquipmentDateCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetDateTimeDSTCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetGeneralConfigCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetIpGatewaySubnetMaskCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetMapOfTerminalsCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetTerminalAddressCompleted;
        /// <summary>
        /// InquireFingerprint, InquireFingerprintDataBase and their two NewFormat counterparts lack
        /// the Completed suffix and match no method. RemoveAllPersonsCompleted, placed among them,
        /// pairs with RemoveAllPersons, which takes only a hardwareId.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> InquireFingerprint;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveAllPersonsCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireFingerprintDataBase;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireFingerprintNewFormat;
        event System.EventHandler<CommunicationCompletedEventArgs> InquireFingerprintDataBaseNewFormat;
        event System.EventHandler<CommunicationCompletedEventArgs> CleanListOfExpressionsBooleanCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetOutputConfigCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetStateOutputCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendDailySchedulesTableCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendHolidaysTableCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendActionsTableCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendPeriodsTableCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendExpressionsBooleanTableCompleted;
        /// <summary>
        /// SendAllConfigurations and SendStateOutputsList finish through these
        /// CommunicationCompletedEventArgs events but report progress through list-progress events
        /// further down. A caller tracking them therefore needs handlers of two argument types.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> SendAllConfigurationsCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SendStateOutputsListCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetDSTCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetReadingCardConfigCompleted;
        /// <summary>
        /// InquireVehicleCapture has no method of its own name, like ReceiveLicensePlateLPR.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> InquireVehicleCapture;
        event System.EventHandler<CommunicationCompletedEventArgs> SetUserAuthorizeDoorCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveUserAuthorizeDoorCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetDoorConfigCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetInBioConfigCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RestartCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> SetTimeZoneCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveTimeZoneCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemovePersonCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> AddCredentialExtendedCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RequestFaceCompleted;
        /// <summary>
        /// FaceResponse lacks the Completed suffix and no method shares its name. RequestFace,
        /// RequestListFaces, InsertRemoveFace and RemoveAllFaces each have a nearby Completed
        /// event, though InsertRemoveFace's is spelled InsertRemoveFacesCompleted.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> FaceResponse;
        event System.EventHandler<CommunicationCompletedEventArgs> RequestListFacesCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> InsertRemoveFacesCompleted;
        event System.EventHandler<CommunicationCompletedEventArgs> RemoveAllFacesCompleted;

        /// <summary>
        /// No method named RtLog is declared, so by name this event completes no call on this
        /// interface.
        /// </summary>
        event System.EventHandler<CommunicationCompletedEventArgs> RtLogCompleted;

        /// <summary>
        /// Each List-taking method below has one completion event here and one progress event in
        /// the next block, under the same name stem. The exceptions are
        /// AddFingerprintNewFormatList, which has no events of its own stem, and GetAllPerson,
        /// which takes a list but has neither.
        /// </summary>
        event System.EventHandler<CommunicationListCompletedEventArgs> AddCredentialListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddPersonListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddFingerprintListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddFaceListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddSupervisorListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddFunctionListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddFunction2ListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddSystemMessageListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddSystemMessage2ListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> RemoveCredentialListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> RemovePersonListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> RemovePersonListTotalCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> RemoveFingerprintListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> RemoveFaceListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> SetTimeZoneListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> RemoveTimeZoneListCompleted;
        event System.EventHandler<CommunicationListCompletedEventArgs> AddCredentialExtendedListCompleted;

        /// <summary>
        /// Progress events carry CommunicationListProgressChangedEventArgs and share their stems
        /// with the completion events above, one pair per batch operation. Completion is raised on
        /// the other event of the pair.
        /// </summary>
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddCredentialListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddPersonListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddFingerprintListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddFaceListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddSupervisorListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddFunctionListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddFunction2ListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddSystemMessageListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddSystemMessage2ListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> RemoveCredentialListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> RemovePersonListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> RemovePersonListTotalProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> RemoveFingerprintListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> RemoveFaceListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> SetTimeZoneListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> RemoveTimeZoneListProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> AddCredentialExtendedListProgressChanged;

        /// <summary>
        /// Firmware has one completion event but two progress events, SendFirmware and
        /// WriteFirmware. No WriteFirmware method exists, and SaveFirmwareOnTerminal below has no
        /// event of its own name.
        /// </summary>
        event System.EventHandler<CommunicationListCompletedEventArgs> SendFirmwareCompleted;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> SendFirmwareProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> WriteFirmwareProgressChanged;

        /// <summary>
        /// Bootloader transfer has a send-progress event like firmware, but no write-progress
        /// event.
        /// </summary>
        event System.EventHandler<CommunicationListCompletedEventArgs> SendBootloaderCompleted;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> SendBootloaderProgressChanged;

        /// <summary>
        /// SendAllConfigurations and SendStateOutputsList take a single data object, not a List,
        /// yet their progress uses the list-progress argument type.
        /// </summary>
        event System.EventHandler<CommunicationListProgressChangedEventArgs> SendAllConfigurationsProgressChanged;
        event System.EventHandler<CommunicationListProgressChangedEventArgs> SendStateOutputsListProgressChanged;

        /// <summary>
        /// Connect and Disconnect, with SetTCPConnection, are the only members that take no
        /// hardwareId. They name no terminal, and their outcomes arrive on ConnectCompleted and
        /// DisconnectCompleted.
        /// </summary>
        void Connect();
        void Disconnect();
        /// <summary>
        /// The AccessResponse family, ConfirmAnswerToTheBiometrics, ConfirmCollectRecord and
        /// ConfirmAnswerToTheFaceAc are the only methods that take a ControlData besides their data
        /// object.
        /// </summary>
        void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData);
        void AccessResponse2(int hardwareId, AccessResponse2Data data, ControlData controlData);
        void AccessResponseExtended(int hardwareId, AccessResponseExtendedData data, ControlData controlData);
        void AccessResponseForAuthorizer(int hardwareId, AccessResponseForAuthorizerData data, ControlData controlData);
        void AccessResponseNewFormat(int hardwareId, AccessResponseNewFormatData data, ControlData controlData);
        void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data);
        void AddPerson(int hardwareId, AddPersonData data);
        void AddCredential(int hardwareId, AddCredentialData data);
        void AddSupervisor(int hardwareId, AddSupervisorData data);
        void AllowAnAccess(int hardwareId, AllowAnAccessData data);
        void AllowAnAccessWithAuthentication(int hardwareId, AllowAnAccessWithAuthenticationData data);
        void BarCardEncryption(int hardwareId, BarCardEncryptionData data);
        void SetReadingCardConfig(int hardwareId, ReadingCardConfigData data);
        void ChangeEmployer(int hardwareId, ChangeEmployerData data);
        void ClearAllProgramming(int hardwareId, ClearAllProgrammingData data);
        void ClearCommandsProgramming(int hardwareId, ClearCommandsProgrammingData data);
        void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data);
        void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data);
        void ClearFacesProgramming(int hardwareId, ClearFacesProgrammingData data);
        void ClearFunctionAndSystemMessageProgramming(int hardwareId, ClearFunctionAndSystemMessageProgrammingData data);
        void ClearFunctionsProgramming(int hardwareId, ClearFunctionsProgrammingData data);
        void ClearUserMessagesProgramming(int hardwareId, ClearUserMessagesProgrammingData data);
        void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data);
        void ClearSystemMessagesProgramming(int hardwareId, ClearSystemMessagesProgrammingData data);
        /// <summary>
        /// ConfirmAnswerToTheBiometrics has no event of its own name.
        /// </summary>
        void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData);
        /// <summary>
        /// Unlike ConfirmAnswerToTheFaceAc near the end, this face confirmation takes only a
        /// hardwareId, with no data or ControlData.
        /// </summary>
        void ConfirmAnswerToTheFaces(int hardwareId);
        void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData);
        /// <summary>
        /// These calls carry only a hardwareId, as do RemoveAllBlockedFingerprints,
        /// SetConfigEquipmentDate, RemoveAllPersons and Restart. For them the caller supplies
        /// nothing beyond the terminal address.
        /// </summary>
        void GetImmediateStatus(int hardwareId);
        void InquireCommunicationStatus(int hardwareId);
        void InquireExtendedStatus(int hardwareId);
        void InquireStatus(int hardwareId);
        void InquireOperationStatus(int hardwareId);
        void RemoveAllBlockedFingerprints(int hardwareId);
        void RemoveCredential(int hardwareId, RemoveCredentialData data);
        void RemoveFingerprint(int hardwareId, RemoveFingerprintData data);
        void RepositioningMRPRecordsPointer(int hardwareId, RepositioningMRPRecordsPointerData data);
        void RequestFingerprint(int hardwareId, RequestFingerprintData data);
        void RequestListOfFaces(int hardwareId, RequestListOfFaceData data);
        void RequestListOfFingerprints(int hardwareId, RequestListOfFingerprintsData data);
        void SendFingerprint(int hardwareId, SendFingerprintData data);
        void SendFace(int hardwareId, SendFaceData data);
        void RequestFingerprintNewFormat(int hardwareId, RequestFingerprintNewFormatData data);
        void RequestListOfFingerprintsNewFormat(int hardwareId, RequestListOfFingerprintsNewFormatData data);
        void SendFingerprintNewFormat(int hardwareId, SendFingerprintNewFormatData data);
        void SetBiometricsConfigInBatchMode(int hardwareId, SetBiometricsConfigInBatchModeData data);
        /// <summary>
        /// SetConfigEquipmentDate receives no date from the caller. SetDateTimeDST, by contrast,
        /// takes a SetDateTimeDSTData.
        /// </summary>
        void SetConfigEquipmentDate(int hardwareId);
        void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data);
        void SetGeneralConfig(int hardwareId, SetGeneralConfigData data);
        void SetIpGatewaySubnetMask(int hardwareId, SetIpGatewaySubnetMaskData data);
        /// <summary>
        /// Two overloads share one name and the single SetMapOfTerminalsCompleted event. The
        /// one-argument form passes no SetMapOfTerminalsData.
        /// </summary>
        void SetMapOfTerminals(int hardwareId);
        void SetMapOfTerminals(int hardwareId, SetMapOfTerminalsData data);
        void SetTerminalAddress(int hardwareId, SetTerminalAddressData data);
        void AddFunction(int hardwareId, AddFunctionData data);
        void AddFunction2(int hardwareId, AddFunction2Data data);
        void AddSystemMessage(int hardwareId, AddSystemMessageData data);
        void AddSystemMessage2(int hardwareId, AddSystemMessage2Data data);
        /// <summary>
        /// No SetMACAddressCompleted event is declared, so this command has no same-named event for
        /// its result.
        /// </summary>
        void SetMACAddress(int hardwareId, SetMACAddressData data);
        void MemoryFormat(int hardwareId, MemoryFormatData data);
        /// <summary>
        /// Batch methods take a List of value objects. The Function2, SystemMessage2 and
        /// fingerprint NewFormat variants reuse the element types of their base forms, so the
        /// method called, not the element type, selects the variant.
        /// </summary>
        void AddCredentialList(int hardwareId, List<CredentialVO> credentialList);
        void AddPersonList(int hardwareId, List<PersonVO> personList);
        void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList);
        void AddFaceList(int hardwareId, List<FaceVO> faceList);
        void AddFingerprintNewFormatList(int hardwareId, List<FingerprintVO> fingerprintList);
        void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList);
        void AddFunctionList(int hardwareId, List<FunctionVO> functionList);
        void AddFunction2List(int hardwareId, List<FunctionVO> functionList);
        void AddSystemMessageList(int hardwareId, List<SystemMessageVO> systemMessageList);
        void AddSystemMessage2List(int hardwareId, List<SystemMessageVO> systemMessageList);
        void AddListHeader(int hardwareId, AddListHeaderData data);
        void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList);
        void RemovePersonList(int hardwareId, List<PersonVO> personList);
        /// <summary>
        /// registrationNumbers defaults to null, so the one-argument call compiles. Unlike the
        /// other List methods, its argument is List&lt;string&gt;, and it has no event of its own
        /// stem.
        /// </summary>
        void GetAllPerson(int hardwareId, List<string> registrationNumbers = null);
        /// <summary>
        /// RemovePersonListTotal has the same signature as RemovePersonList but separate completion
        /// and progress events. Handlers must be attached to the pair that matches the method
        /// called.
        /// </summary>
        void RemovePersonListTotal(int hardwareId, List<PersonVO> personList);
        void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList);
        void RemoveFaceList(int hardwareId, List<FaceVO> faceList);
        /// <summary>
        /// CancelList takes only a hardwareId, so it names no particular batch, and no
        /// CancelListCompleted event is declared.
        /// </summary>
        void CancelList(int hardwareId);
        /// <summary>
        /// SendFirmware and SendBootloader take the same SendFirmwareOrBootloaderData type. Which
        /// image is meant is chosen by the method called, and each method has its own completion
        /// and progress events.
        /// </summary>
        void SendFirmware(int hardwareId, SendFirmwareOrBootloaderData data);
        /// <summary>
        /// SaveFirmwareOnTerminal takes only a hardwareId and has no event of its own name.
        /// </summary>
        void SaveFirmwareOnTerminal(int hardwareId);
        void SendBootloader(int hardwareId, SendFirmwareOrBootloaderData data);
        /// <summary>
        /// Both transport setters take the connection as object, so the compiler checks no type. An
        /// implementation must cast it, and a wrong type shows up only at run time.
        /// </summary>
        void SetTCPConnection(object objectTCP);
        void SetMessageEvent(int hardwareId, IMessageData message, object objectTCP);
        void RemoveAllPersons(int hardwareId);
        void CleanListOfExpressionsBoolean(int hardwareId, CleanListOfExpressionsBooleanData data);
        void SetOutputConfig(int hardwareId, SetOutputConfigData data);
        void SetStateOutput(int hardwareId, SetStateOutputData data);
        void SendDailySchedulesTable(int hardwareId, SendDailySchedulesTableData data);
        void SendHolidaysTable(int hardwareId, SendHolidaysTableData data);
        void SendActionsTable(int hardwareId, SendActionsTableData data);
        void SendPeriodsTable(int hardwareId, SendPeriodsTableData data);
        void SendExpressionsBooleanTable(int hardwareId, SendExpressionsBooleanTableData data);
        void SendAllConfigurations(int hardwareId, SendAllConfigurationsData data);
        void SendStateOutputsList(int hardwareId, SendStateOutputsListData data);
        void SetDST(int hardwareId, SetDSTData data);
        /// <summary>
        /// SetUserAuthorize takes ZKAIPersonData and has no event of its own name.
        /// SetUserAuthorizeDoor and RemoveUserAuthorizeDoor each have a Completed event.
        /// </summary>
        void SetUserAuthorize(int hardwareId, ZKAIPersonData data);
        void RemovePerson(int hardwareId, RemovePersonData data);
        void SetUserAuthorizeDoor(int hardwareId, UserAuthorizeData data);
        void RemoveUserAuthorizeDoor(int hardwareId, RemoveUserAuthorizeData data);
        void SetDoorConfig(int hardwareId, SetDoorConfigData data);
        void SetInBioConfig(int hardwareId, SetInBioConfigData data);
        void Restart(int hardwareId);
        /// <summary>
        /// Single-item set takes TimeZoneData and single-item removal takes RemoveTimeZoneData.
        /// Both list forms below take List&lt;TimeZoneData&gt;, so a batch removal is described
        /// with the same type used for setting.
        /// </summary>
        void SetTimeZone(int hardwareId, TimeZoneData data);
        void RemoveTimeZone(int hardwareId, RemoveTimeZoneData data);
        void SetTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList);
        void RemoveTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList);
        /// <summary>
        /// AddCredentialExtendedList takes List&lt;CredentialVO&gt;, the same element type as
        /// AddCredentialList, while the single AddCredentialExtended uses its own
        /// AddCredentialExtendedData.
        /// </summary>
        void AddCredentialExtended(int hardwareId, AddCredentialExtendedData data);
        void AddCredentialExtendedList(int hardwareId, List<CredentialVO> credentialList);
        void RequestFace(int hardwareId, RequestFaceData data);
        /// <summary>
        /// RequestListFaces is a separate method from RequestListOfFaces, with its own data type
        /// and its own Completed event. Each call's result therefore arrives only on its matching
        /// event.
        /// </summary>
        void RequestListFaces(int hardwareId, RequestListFacesData data);
        /// <summary>
        /// Like the other confirmations, ConfirmAnswerToTheFaceAc takes a ControlData and has no
        /// event of its own name.
        /// </summary>
        void ConfirmAnswerToTheFaceAc(int hardwareId, ConfirmAnswerToTheFaceData data, ControlData controlData);
        void InsertRemoveFace(int hardwareId, InsertRemoveFaceData data);
        void RemoveAllFaces(int hardwareId, RemoveAllFacesData data);
    }
}
