/*
 * Builds message frames from a fixed registry that ties each message type to its payload class, a
 * software-control flag and an optional timeout. MessageHelper fills that registry once in its
 * static constructor and answers lookups in either direction, by message type or by the runtime
 * class of a payload. MessageFactory.Create uses those lookups: given a type it builds an empty
 * payload by reflection, given a payload it finds the matching type, and either way it wraps the
 * result in a private BaseMessage subclass carrying the row's flag and timeout. MessageInfo is the
 * read-only registry row.
 */
using System.Linq;

namespace JaltaRen.Communication.Messages
{
    public class MessageFactory
    {
        /// <summary>
        /// The only concrete BaseMessage built here; being private, it reaches callers solely as
        /// BaseMessage returned from Create, so every frame's type, flag and timeout come from a
        /// registry row.
        /// </summary>
        private class MessageFrame : BaseMessage
        {
            /// <summary>
            /// Sets no CustomTimeout; both Create overloads use the four-argument form, so the
            /// registry timeout, 0 when a row gave none, is always copied onto the frame.
            /// </summary>
            public MessageFrame(Communication.Common.EnumType.MessageType type, bool isSoftwareControl, IMessageData data)
            {
                this.Type = type;
                this.IsSoftwareControl = isSoftwareControl;
                this.Data = data;
            }

            /// <summary>
            /// Copies the row's timeout as is, including the negative value of the ACK row.
            /// </summary>
            public MessageFrame(Communication.Common.EnumType.MessageType type, bool isSoftwareControl, IMessageData data, int customTimeout)
            {
                this.Type = type;
                this.IsSoftwareControl = isSoftwareControl;
                this.Data = data;
                this.CustomTimeout = customTimeout;
            }

        }


        /// <summary>
        /// Builds a message whose payload is a freshly constructed, empty instance of the class
        /// registered for type: look up the row, call that class's public parameterless constructor
        /// by reflection, then wrap it with the row's flag and timeout. Example: Create(KEEP_ALIVE)
        /// finds the KeepAliveData row (flag false, timeout 0) and returns a frame holding a new
        /// KeepAliveData with IsSoftwareControl false and CustomTimeout 0.
        /// </summary>
        public static BaseMessage Create(Common.EnumType.MessageType type)
        {
            // Yields null for a type with no row, in which case the next line throws
            // NullReferenceException on DataType, so any MessageType passed here must have a line
            // in MessageHelper's static constructor.
            var messageInfo = MessageHelper.GetMessageInfo(type);
            // GetConstructor with an empty type array finds only a public parameterless
            // constructor; a registered class without one gives null and Invoke then throws. The
            // cast throws InvalidCastException if the registered class does not implement
            // IMessageData.
            var data = (IMessageData)messageInfo.DataType.GetConstructor(new System.Type[] { }).Invoke(null);

            // Uses the row's MessageType, which equals the argument because the lookup matched on
            // it.
            BaseMessage message = new MessageFrame(messageInfo.MessageType, messageInfo.IsSoftwareControl, data, messageInfo.CustomOperationTimeout);

            return message;
        }

        /// <summary>
        /// Wraps an existing, already filled payload; the message type is inferred from the
        /// payload's runtime class, so callers never pass it separately. A null payload returns
        /// null instead of throwing.
        /// </summary>
        public static BaseMessage Create(IMessageData data)
        {
            MessageFrame message = null;

            // Needed because GetMessageInfo(IMessageData) calls GetType on its argument and would
            // throw on null.
            if (data != null)
            {
                // Matches the exact runtime class, so an instance of a subclass of a registered
                // payload class finds no row; messageInfo is then null and the next line throws
                // NullReferenceException.
                var messageInfo = MessageHelper.GetMessageInfo(data);
                message = new MessageFrame(messageInfo.MessageType, messageInfo.IsSoftwareControl, data, messageInfo.CustomOperationTimeout);
            }
            return message;
        }
    }

    /// <summary>
    /// Static registry of MessageInfo rows with lookups by message type or by payload class. Rows
    /// can only be added in the static constructor, so supporting a new message means adding a line
    /// there with its data class.
    /// </summary>
    public class MessageHelper
    {
        /// <summary>
        /// Filled only in the static constructor and only read afterwards; the runtime runs a
        /// static constructor once, before the first member access, so every lookup sees the
        /// complete list.
        /// </summary>
        static readonly System.Collections.Generic.List<MessageInfo> _messageInfo;
        /// <summary>
        /// Timeout for the four rows that clear all, credential, fingerprint or face programming;
        /// it is three times SAVE_FIRMWARE_ON_TERMINAL_CUSTOM_TIMEOUT (180000 against 60000). The
        /// other clear rows keep 0.
        /// </summary>
        const int ClearListsCustomTimeout = 180000;
        const int SAVE_FIRMWARE_ON_TERMINAL_CUSTOM_TIMEOUT = 60000;
        /// <summary>
        /// Negative value given only to the ACK row; it is stored and copied to the frame as is,
        /// and nothing here interprets it.
        /// </summary>
        const int SEND_FIRST_ACK_CUSTOM_TIMEOUT = -1;

        /// <summary>
        /// Add order only sets scan order, but both lookups use SingleOrDefault, so each
        /// MessageType and each data class may appear in at most one row, or the lookup for it
        /// throws InvalidOperationException. Rows built with the three-argument MessageInfo
        /// constructor carry a timeout of 0, and the bool argument becomes IsSoftwareControl on
        /// every frame of that type.
        /// </summary>
        static MessageHelper()
        {
            _messageInfo = new System.Collections.Generic.List<MessageInfo>();
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACCESS_RESPONSE, typeof(AccessResponseData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACCESS_RESPONSE_FOR_AUTHORIZER, typeof(AccessResponseForAuthorizerData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACCESS_RESPONSE_NEW_FORMAT, typeof(AccessResponseNewFormatData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACCESS_RESPONSE_2, typeof(AccessResponse2Data), false));
            // The only row given SEND_FIRST_ACK_CUSTOM_TIMEOUT.
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACK, typeof(AckData), false, SEND_FIRST_ACK_CUSTOM_TIMEOUT));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACTIVATE_OR_DEACTIVATE_EQUIPMENT, typeof(ActivateOrDeactivateEquipmentData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_CREDENTIAL, typeof(AddCredentialData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_FACIAL_PERSON, typeof(AddPersonData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_FUNCTION, typeof(AddFunctionData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_FUNCTION_2, typeof(AddFunction2Data), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_LIST_HEADER, typeof(AddListHeaderData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_SUPERVISOR, typeof(AddSupervisorData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_SYSTEM_MESSAGE, typeof(AddSystemMessageData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_SYSTEM_MESSAGE_2, typeof(AddSystemMessage2Data), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ALLOW_AN_ACCESS, typeof(AllowAnAccessData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ALLOW_AN_ACCESS_WITH_AUTHENTICATION, typeof(AllowAnAccessWithAuthenticationData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.BAR_CARD_ENCRYPTION, typeof(BarCardEncryptionData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CHANGE_EMPLOYER, typeof(ChangeEmployerData), true));
            // Shares ClearListsCustomTimeout with the credential, fingerprint and face clear rows
            // below.
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_ALL_PROGRAMMING, typeof(ClearAllProgrammingData), true, ClearListsCustomTimeout));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_COMMANDS_PROGRAMMING, typeof(ClearCommandsProgrammingData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_CREDENTIAL_PROGRAMMING, typeof(ClearCredentialProgrammingData), true, ClearListsCustomTimeout));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_FINGERPRINTS_PROGRAMMING, typeof(ClearFingerprintsProgrammingData), true, ClearListsCustomTimeout));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_FACES_PROGRAMMING, typeof(MessageData.ClearFacesProgrammingData), true, ClearListsCustomTimeout));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_FUNCTION_AND_SYSTEM_MESSAGE_PROGRAMMING, typeof(ClearFunctionAndSystemMessageProgrammingData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_FUNCTIONS_PROGRAMMING, typeof(ClearFunctionsProgrammingData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_SYSTEM_MESSAGES_PROGRAMMING, typeof(ClearSystemMessagesProgrammingData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_USER_MESSAGES_PROGRAMMING, typeof(ClearUserMessagesProgrammingData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_SUPERVISOR_PROGRAMMING, typeof(ClearSupervisorProgrammingData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLOSE_LIST, typeof(CloseListData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.COLLECT_RECORD, typeof(CollectRecordData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.COMMUNICATION_STATUS_RESPONSE, typeof(CommunicationStatusResponseData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CONFIRM_ANSWER_TO_THE_BIOMETRICS, typeof(ConfirmAnswerToTheBiometricsData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CONFIRM_ANSWER_TO_THE_FACE_DATA, typeof(MessageData.ConfirmAnswerToTheFaceData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CONFIRM_ANSWER_TO_THE_FACE, typeof(MessageData.ConfirmAnswerToTheFace), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CONFIRM_COLLECT_RECORD, typeof(ConfirmCollectRecordData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CONFIRM_END_ACCESS, typeof(ConfirmEndAccessData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.DUPLICATED_FINGERPRINT, typeof(DuplicatedFingerprintData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.EMPTY, typeof(EmptyData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.EMPTY_NEW_FORMAT, typeof(MessageData.EmptyNewFormatData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.END_ACCESS, typeof(EndAccessData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.EXTENDED_STATUS_RESPONSE, typeof(ExtendedStatusResponseData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.FINGERPRINT, typeof(FingerprintData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.FINGERPRINT_NEW_FORMAT, typeof(FingerprintNewFormatData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.IMMEDIATE_STATUS, typeof(ImmediateStatusData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_ACCESS, typeof(InquireAccessData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_ACCESS_WITH_CODE_ALPHANUMERIC, typeof(InquireAccessWithCodeAlphanumericData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_ACCESS_FOR_AUTHORIZER, typeof(InquireAccessForAuthorizerData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_COMMUNICATION_STATUS, typeof(InquireCommunicationStatusData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_STATUS, typeof(InquireStatusData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_EXTENDED_STATUS, typeof(InquireExtendedStatusData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_OPERATION_STATUS, typeof(InquireOperationStatusData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_WAIT_STATUS, typeof(InquireWaitStatusData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.OPEN_LIST, typeof(OpenListData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.POLL, typeof(PollData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_ALL_BLOCKED_FINGERPRINTS, typeof(RemoveAllBlockedFingerprintsData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_CREDENTIAL, typeof(RemoveCredentialData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_FINGERPRINT, typeof(RemoveFingerprintData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_FACE, typeof(MessageData.RemoveFaceData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_PERSON, typeof(RemovePersonData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REPOSITIONING_MRP_RECORDS_POINTER, typeof(RepositioningMRPRecordsPointerData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_FINGERPRINT, typeof(RequestFingerprintData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_FINGERPRINT_NEW_FORMAT, typeof(RequestFingerprintNewFormatData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_LIST_OF_FINGERPRINTS, typeof(RequestListOfFingerprintsData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_LIST_OF_FACES, typeof(MessageData.RequestListOfFaceData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_LIST_OF_FINGERPRINTS_NEW_FORMAT, typeof(RequestListOfFingerprintsNewFormatData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.RESULT, typeof(ResultData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_BOOTLOADER, typeof(SendBootloaderData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_BOOTLOADER_DATA_TO_TERMINAL, typeof(SendBootloaderDataToTerminal), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_FIRMWARE, typeof(SendFirmwareData), true));
            // The only row with SAVE_FIRMWARE_ON_TERMINAL_CUSTOM_TIMEOUT; the firmware and
            // bootloader rows around it keep 0.
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SAVE_FIRMWARE_ON_TERMINAL, typeof(SaveFirmwareOnTerminalData), true, SAVE_FIRMWARE_ON_TERMINAL_CUSTOM_TIMEOUT));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_TERMINAL_FIRMWARE, typeof(SendTerminalFirmwareData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_FINGERPRINT, typeof(SendFingerprintData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_FACE, typeof(MessageData.SendFaceData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_FINGERPRINT_NEW_FORMAT, typeof(SendFingerprintNewFormatData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_NEW_COLLECT_RECORD, typeof(SendNewCollectRecordData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_BIOMETRICS_CONFIG_IN_BATCH_MODE, typeof(SetBiometricsConfigInBatchModeData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_CONFIG_EQUIPMENT_DATE, typeof(SetConfigEquipmentDateData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_DATE_TIME_DST, typeof(SetDateTimeDSTData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_DST, typeof(SetDSTData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_IP_GATEWAY_SUBNET_MASK, typeof(SetIpGatewaySubnetMaskData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_GENERAL_CONFIG, typeof(SetGeneralConfigData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_MAC_ADDRESS, typeof(SetMACAddressData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_MAP_OF_TERMINALS, typeof(SetMapOfTerminalsData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SET_TERMINAL_ADDRESS, typeof(SetTerminalAddressData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.STATUS_RESPONSE, typeof(StatusResponseData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.OPERATION_STATUS_RESPONSE, typeof(OperationStatusResponseData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.MEMORY_FORMAT, typeof(MemoryFormatData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_FINGERPRINT, typeof(InquireFingerprintData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_FINGERPRINT_NEW_FORMAT, typeof(InquireFingerprintNewFormatData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_ALL_PERSONS, typeof(RemoveAllPersonsData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_FINGERPRINT_DATABASE, typeof(InquireFingerprintDataBaseData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_FINGERPRINT_DATABASE_NEW_FORMAT, typeof(InquireFingerprintDataBaseNewFormatData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.CLEAR_CONFIGURATIONS, typeof(CleanListOfExpressionsBooleanData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_OUTPUT_CONFIG, typeof(SetOutputConfigData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_STATE_OUTPUT, typeof(SetStateOutputData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_DAILY_SCHEDULES_TABLE, typeof(SendDailySchedulesTableData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_HOLIDAYS_TABLE, typeof(SendHolidaysTableData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_ACTIONS_TABLE, typeof(SendActionsTableData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_PERIODS_TABLE, typeof(SendPeriodsTableData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_EXPRESSIONS_BOOLEAN_TABLE, typeof(SendExpressionsBooleanTableData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_ALL_CONFIGURATIONS, typeof(SendAllConfigurationsData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_STATE_OUTPUTS_LIST, typeof(SendStateOutputsListData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.READING_CARD_CONFIG, typeof(ReadingCardConfigData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.KEEP_ALIVE, typeof(KeepAliveData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INQUIRE_ACCESS_EXTENDED, typeof(InquireAccessExtendedData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.END_ACCESS_EXTENDED, typeof(EndAccessExtendedData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ACCESS_RESPONSE_EXTENDED, typeof(AccessResponseExtendedData), false));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.USER_AUTHORIZE, typeof(UserAuthorizeData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_USER_AUTHORIZE, typeof(RemoveUserAuthorizeData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_DOOR_CONFIG, typeof(SetDoorConfigData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.SEND_INBIO_CONFIG, typeof(SetInBioConfigData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.RESTART, typeof(Restart), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.TIME_ZONE, typeof(TimeZoneData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_TIME_ZONE, typeof(RemoveTimeZoneData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.ADD_CREDENTIAL_EXTENDED, typeof(AddCredentialExtendedData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.GET_ALL_PERSONS_DATA, typeof(GetAllPersonsData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_FACE, typeof(RequestFaceData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REQUEST_LIST_FACES, typeof(MessageData.RequestListFacesData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.INSERT_OR_REMOVE_FACE, typeof(MessageData.InsertRemoveFaceData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.REMOVE_ALL_FACES, typeof(MessageData.RemoveAllFacesData), true));
            _messageInfo.Add(new MessageInfo(Common.EnumType.MessageType.FACE_RESPONSE, typeof(FaceResponseData), true));

        }

        /// <summary>
        /// Linear scan over the whole list on each call; returns null for a type with no row, and
        /// throws if two rows share the type.
        /// </summary>
        public static MessageInfo GetMessageInfo(Common.EnumType.MessageType messageType)
        {
            // Where compares the enum values directly, so each enum value needs its own row even
            // when two values share a payload class.
            return _messageInfo.Where(p => p.MessageType == messageType).SingleOrDefault();
        }

        /// <summary>
        /// Used by Create(IMessageData) to derive a payload's message type; the payload's contents
        /// are not consulted.
        /// </summary>
        public static MessageInfo GetMessageInfo(IMessageData data)
        {
            // Exact type equality, not assignability; a null data throws NullReferenceException
            // from GetType inside the predicate, since the list is never empty.
            return _messageInfo.Where(p => p.DataType == data.GetType()).SingleOrDefault();
        }
    }

    /// <summary>
    /// One registry row; setters are private, so values are fixed once a constructor runs and
    /// shared by every message built from this row.
    /// </summary>
    public class MessageInfo
    {
        public Common.EnumType.MessageType MessageType { get; private set; }
        public System.Type DataType { get; private set; }

        public bool IsSoftwareControl { get; private set; }

        /// <summary>
        /// Stays 0 when the three-argument constructor is used, since nothing else assigns it;
        /// MessageFactory copies it into the frame's CustomTimeout.
        /// </summary>
        public int CustomOperationTimeout { get; private set; }

        public MessageInfo(Common.EnumType.MessageType messageType, System.Type dataType, bool isSoftwareControl)
        {
            this.MessageType = messageType;
            this.DataType = dataType;
            this.IsSoftwareControl = isSoftwareControl;
        }
        /// <summary>
        /// Used for the rows that need a non-zero timeout: the four clear rows, ACK and saving
        /// firmware on the terminal.
        /// </summary>
        public MessageInfo(Common.EnumType.MessageType messageType, System.Type dataType, bool isSoftwareControl, int customOperationTimeout)
        {
            this.MessageType = messageType;
            this.DataType = dataType;
            this.IsSoftwareControl = isSoftwareControl;
            this.CustomOperationTimeout = customOperationTimeout;
        }

    }

    /// <summary>
    /// Pairs a char Number with an int NetworkId, both fixed at construction through private
    /// setters.
    /// </summary>
    public class ControlData
    {
        public char Number { get; private set; }
        public int NetworkId { get; private set; }

        public ControlData(char number, int networkId)
        {
            this.Number = number;
            this.NetworkId = networkId;
        }
    }
}
