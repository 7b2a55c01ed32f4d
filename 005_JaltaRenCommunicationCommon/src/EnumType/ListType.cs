namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Defines the list to be configured
    /// </summary>
    public enum ListType
    {
        /// <summary>
        /// Undefined list
        /// </summary>
        Default = 0,

        /// <summary>
        /// Users list (Credential)
        /// </summary>
        Credential = 1,

        /// <summary>
        /// Person list
        /// </summary>
        Person = 2,

        /// <summary>
        /// All Person list
        /// </summary>
        PersonTotal = 3,

        /// <summary>
        /// Fingerprint list
        /// </summary>
        Fingerprint = 4,

        /// <summary>
        /// Face list
        /// </summary>
        Face = 5,

        /// <summary>
        /// Firmware List
        /// </summary>
        Firmware = 6,

        /// <summary>
        /// Write firmware list
        /// </summary>
        WriteFirmware = 7,

        /// <summary>
        /// Bootloader list
        /// </summary>
        Bootloader = 8,

        /// <summary>
        /// Supervisors list
        /// </summary>
        Supervisor = 9,

        /// <summary>
        /// Alternative codes list
        /// </summary>
        AlternativeCode = 10,

        /// <summary>
        /// Holiday list
        /// </summary>
        Holiday = 11,

        /// <summary>
        /// One day time slots list
        /// </summary>
        TimeSlot = 12,

        /// <summary>
        /// Shifts list
        /// </summary>
        Shift = 13,

        /// <summary>
        /// Weekday working time list
        /// </summary>
        WorkDay = 14,

        /// <summary>
        /// Function list (to terminal group)
        /// </summary>
        Function = 15,

        /// <summary>
        /// Function list (to specific terminal)
        /// </summary>
        Function2 = 16,

        /// <summary>
        /// User function list (messages)
        /// </summary>
        UserMessage = 17,

        /// <summary>
        /// System function list (messages)
        /// </summary>
        SystemMessage = 18,

        /// <summary>
        /// System function list (messages)
        /// </summary>
        SystemMessage2 = 19,

        /// <summary>
        /// System/Function function list (messages)
        /// </summary>
        FunctionAndSystemMessage = 20,

        /// <summary>
        /// Signaller list
        /// </summary>
        Signaller = 21,

        /// <summary>
        /// Allow equipment to receive all configurations
        /// </summary>
        All = 22,

        /// <summary>
        /// Send a comand to the equipment
        /// </summary>
        Command = 23,

        /// <summary>
        /// All the configurations of the equipment
        /// </summary>
        AllConfigurations = 24,
        
        /// <summary>
        /// State of outputs
        /// </summary>
        StateOutputsList = 25,

        /// <summary>
        /// Time Zone
        /// </summary>
        TimeZone = 26,

        /// <summary>
        /// Credential Extended
        /// </summary>
        CredentialExtended = 27,
        AccessFrequencyRestrictionResult = 28,
        BlackListFaceRecognitionDownloadRequest = 29,
        BlackListListDownloadRequest = 30,
        CardNumberList = 31,
        CommunicationList = 32,
        ConditionOfCommunityMailMailAddressList = 33,
        ControllerBootloader = 34,
        ControllerFirmware = 35,
        EmergencyNumberList = 36,
        EventHolidays = 37,
        F22Cards = 38,
        FaceRecognitionMaintenance = 39,
        GetAllPerson = 40,
        IClasses = 41,
        IntPhoneCtrlMultiInqReq = 42,
        ListDataInquiry = 43,
        NumberRecords = 44,
        PersonWithMessage = 45,
        PersonWithoutMessage = 46,
        RequestReturnInstructionInitiationRequest = 47,
        WarningMailAddressList = 48,
        WhiteListListDownloadRequest = 49,
        NoListActivity = Default,
        NoType = Default,
        None = Default,
        Unknown = Default,
        Empty = Default,
        AddCredential = Credential,
        AddCredentialExtended = CredentialExtended,
        AddFingerprint = Fingerprint,
        AddSupervisor = Supervisor,
        AddFunction = Function,
        AddFunction2 = Function2,
        AddSystemMessage = SystemMessage,
        AddSystemMessage2 = SystemMessage2,
        CredentialList = Credential,
        PersonList = Person,
        Fingerprints = Fingerprint,
        Supervisors = Supervisor,
        FingerprintList = Fingerprint,
        CardList = Credential,
        Credencial = Credential,
        SystemMessages = SystemMessage,
        UserMessages = UserMessage,
        SetTimezone = TimeZone,
        TimeZONE = TimeZone,
        UpdateFirmware = Firmware,
        UpdateBootloader = Bootloader,
        SendAllConfigurations = AllConfigurations,
        SendStateOutputsList = StateOutputsList,
        Configurations = AllConfigurations,
        RemovePersonTotal = PersonTotal
    }
}
