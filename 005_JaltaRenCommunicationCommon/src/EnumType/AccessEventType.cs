using System.Runtime.Serialization;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Each member is sent by its number through the data contract, so existing values must never
    /// be renumbered or reused; add new events at the end. Several pairs share the same description
    /// but keep distinct codes.
    /// </summary>
    [DataContract]
    public enum AccessEventType
    {
        /// <summary>
        /// The entrance or the exit was completed
        /// </summary>
        [EnumMember]
        AccessCompleted = 1,

        /// <summary>
        // The entrance was completed
        /// </summary>
        [EnumMember]
        EntranceAccessCompleted = 2,

        /// <summary>
        // The exit was completed
        /// </summary>
        [EnumMember]
        ExitAccessCompleted = 3,

        /// <summary>
        // The entrance or the exit was not completed
        /// </summary>
        [EnumMember]
        AccessNotCompleted = 4,

        /// <summary>
        // The entrance was not completed
        /// </summary>
        [EnumMember]
        EntranceAccessNotCompleted = 5,

        /// <summary>
        // The exit was not completed
        /// </summary>
        [EnumMember]
        ExitAccessNotCompleted = 6,

        /// <summary>
        // Invalid password
        /// </summary>
        [EnumMember]
        InvalidPassword = 7,

        /// <summary>
        // Invalid fingerprint
        /// </summary>
        [EnumMember]
        InvalidFingerprint = 8,

        /// <summary>
        // Error module
        /// </summary>
        [EnumMember]
        ModuleFailure = 9,

        /// <summary>
        // Biometric module answered an error
        /// </summary>
        [EnumMember]
        BiometricModuleReturnedError = 10,

        /// <summary>
        // List capacity exceeded
        /// </summary>
        [EnumMember]
        BiometricModuleCapacityExceeded = 11,

        /// <summary>
        // List capacity exceeded
        /// </summary>
        [EnumMember]
        CredentialListCapacityExceeded = 12,

        /// <summary>
        // Terminal OK command
        /// </summary>
        [EnumMember]
        CommandTerminalOk = 13,

        /// <summary>
        // Terminal error command
        /// </summary>
        [EnumMember]
        CommandTerminalError = 14,

        /// <summary>
        // Intrusion
        /// </summary>
        [EnumMember]
        Intrusion = 15,

        /// <summary>
        // Door opened
        /// </summary>
        [EnumMember]
        DoorOpened = 16,

        /// <summary>
        // Door closed
        /// </summary>
        [EnumMember]
        DoorClosed = 17,

        /// <summary>
        // Entrance intrusion
        /// </summary>
        [EnumMember]
        EntranceIntrusion = 18,

        /// <summary>
        // Exit intrusion
        /// </summary>
        [EnumMember]
        ExitIntrusion = 19,

        /// <summary>
        // Memory error
        /// </summary>
        [EnumMember]
        MemoryError = 20,

        /// <summary>
        // Full memory
        /// </summary>
        [EnumMember]
        FullMemory = 21,

        /// <summary>
        // Equipment was restarted
        /// </summary>
        [EnumMember]
        Reset = 22,

        /// <summary>
        // Equipment stopped normal operation
        /// </summary>
        [EnumMember]
        EquipmentOff = 23,

        /// <summary>
        // The normal operation is back
        /// </summary>
        [EnumMember]
        EquipmentOn = 24,

        /// <summary>
        // Equipment is using the battery (if it has a dry battery)
        /// </summary>
        [EnumMember]
        EquipmentUsingBattery = 25,

        /// <summary>
        // Dry battery is back (if the equipment has one)
        /// </summary>
        [EnumMember]
        EquipmentNotUsingBattery = 26,

        /// <summary>
        // Blocked access bidirectional
        /// </summary>
        [EnumMember]
        AccessBlockedBiderectional = 27,

        /// <summary>
        // Blocked or broken turnstile
        /// </summary>
        [EnumMember]
        TurnstileEntranceIntrusion = 28,

        /// <summary>
        // Blocked or broken turnstile
        /// </summary>
        [EnumMember]
        TurnstileExitIntrusion = 29,

        /// <summary>
        // Cover opened
        /// </summary>
        [EnumMember]
        CoverOpened = 30,

        /// <summary>
        // Cover closed
        /// </summary>
        [EnumMember]
        CoverClosed = 31,

        /// <summary>
        // Door lock closed
        /// </summary>
        [EnumMember]
        DoorlockClosed = 32,

        /// <summary>
        // Undetermined event
        /// </summary>
        [EnumMember]
        UnknownEvent = 33,

        /// <summary>
        /// The entrance was not completed
        /// </summary>
        [EnumMember]
        EntranceNotCompleted = 34,

        /// <summary>
        /// The exit was not completed
        /// </summary>
        [EnumMember]
        ExitNotCompleted = 35,

        /// <summary>
        /// Blocked reader in the entrance
        /// </summary>
        [EnumMember]
        EntranceBlockedReader = 36,

        /// <summary>
        /// Blocked reader in the exit
        /// </summary>
        [EnumMember]
        ExitBlockedReader = 37,

        /// <summary>
        /// Entrance blocked by the blocked list
        /// </summary>
        [EnumMember]
        EntranceBlockedList = 38,
        
        /// <summary>
        /// Exit blocked by the blocked list
        /// </summary>
        [EnumMember]
        ExitBlockedList = 39,
        
        /// <summary>
        /// Changed lock door status
        /// </summary>
        [EnumMember]
        ChangeLockDoorStatus = 40,

        /// <summary>
        /// Exit without reader
        /// </summary>
        [EnumMember]
        FreeExit = 41,

        
        // Blocked working time, for less than 4 minutes open door.
        [EnumMember]
        BlockedWorkingTime = 42,

        // Blocked working time, for more than 4 minutes open door.
        [EnumMember]
        BlockedWorkingTimeInDoor = 43,

        [EnumMember]
        ACCESS_DECLINED = 44,

        [EnumMember]
        ACCESS_DENIED = 45,

        [EnumMember]
        ACCESS_DENIED_2 = 46,

        [EnumMember]
        ACCESS_DENIED_DOOR_SHUNT = 47,

        [EnumMember]
        ACCESS_DENIED_ID_TYPE_NOT_AUTHORIZED_READER = 48,

        [EnumMember]
        ACCESS_DENIED_INVALID_DATE = 49,

        [EnumMember]
        ACCESS_DENIED_INVALID_DATE_NO_PASSBACK = 50,

        [EnumMember]
        ACCESS_DENIED_INVALID_DATE_RESTRICTED = 51,

        [EnumMember]
        ACCESS_DENIED_INVALID_DATE_RESTRICTED_NO_PASSBACK = 52,

        [EnumMember]
        ACCESS_DENIED_NO_PASSBACK = 53,

        [EnumMember]
        ACCESS_DENIED_RESTRICTED = 54,

        [EnumMember]
        ACCESS_DENIED_RESTRICTED_NO_PASSBACK = 55,

        [EnumMember]
        ACCESS_DENIED_SENSOR_FUNCTION_ERROR = 56,

        [EnumMember]
        ACCESS_DENIED_SHUNT = 57,

        [EnumMember]
        ACCESS_DENIED_SUPERVISOR_OPEN_RESTRICTED_NO_PASSBACK = 58,

        [EnumMember]
        ACCESS_DENIED_UNKNOWN_ID = 59,

        [EnumMember]
        ACCESS_DENIED_USER_ID_NOT_IN_SYSTEM = 60,

        [EnumMember]
        ACCESS_EVENTS_RTC_RESYNC_ACMAS_1 = 61,

        [EnumMember]
        ACCESS_EVENTS_RTC_RESYNC_WIN_ACMAS = 62,

        [EnumMember]
        ACCESS_GRANTED_INSIDE = 63,

        [EnumMember]
        ACCESS_GRANTED_INSIDE_NO_PASSBACK = 64,

        [EnumMember]
        ACCESS_GRANTED_RESTRICTED = 65,

        [EnumMember]
        ACCESS_GRANTED_RESTRICTED_INSIDE = 66,

        [EnumMember]
        ACCESS_GRANTED_RESTRICTED_INSIDE_NO_PASSBACK = 67,

        [EnumMember]
        ACCESS_GRANTED_RESTRICTED_NO_PASSBACK = 68,

        [EnumMember]
        ACCESS_GRANTED_RESTRICTED_TO_DATE = 69,

        [EnumMember]
        ACCESS_GRANTED_RESTRICTED_TO_DATE_NO_PASSBACK = 70,

        [EnumMember]
        ACCESS_GRANTED_ROUND_TRIP_AREA = 71,

        [EnumMember]
        ACCESS_GRANTED_ROUND_TRIP_AREA_NO_PASSBACK = 72,

        [EnumMember]
        ACCESS_GRANTED_SUPERVISOR_OPEN = 73,

        [EnumMember]
        ACCESS_GRANTED_SUPERVISOR_OPEN_NO_PASSBACK = 74,

        [EnumMember]
        AccessAbandoned = 75,

        [EnumMember]
        AccessCardOrDoor = 76,

        [EnumMember]
        AccessDenied = 77,

        [EnumMember]
        AccessGranted = 78,

        [EnumMember]
        AccessReaderPortDisabled = 79,

        [EnumMember]
        AccessRequested = 80,

        [EnumMember]
        Actuation = 81,

        [EnumMember]
        ActuationReleasingEnd = 82,

        [EnumMember]
        ActuationReleasingStart = 83,

        [EnumMember]
        AlarmButton = 84,

        [EnumMember]
        Allowed = 85,

        [EnumMember]
        AllowedWithCallback = 86,

        [EnumMember]
        AutomaticDoorOpened = 87,

        [EnumMember]
        BatchOut = 88,

        [EnumMember]
        Blocked = 89,

        [EnumMember]
        BlockedWithCallback = 90,

        [EnumMember]
        BootloaderError = 91,

        [EnumMember]
        BrokenImpedance = 92,

        [EnumMember]
        ButtonReleaseEvent = 93,

        [EnumMember]
        CapacityReachedMaximumValue = 94,

        [EnumMember]
        CardActivationDenial = 95,

        [EnumMember]
        CardActivationDeniedByMissingPersonalData = 96,

        [EnumMember]
        CheckinWithCredentialRead = 97,

        [EnumMember]
        CheckoutWithCredentialRead = 98,

        [EnumMember]
        Closed = 99,

        [EnumMember]
        ControledTest = 100,

        [EnumMember]
        CreditgedToWrongList = 101,

        [EnumMember]
        DecreditedFromWrongList = 102,

        [EnumMember]
        Denied = 103,

        [EnumMember]
        DoorButtonPressEvent = 104,

        [EnumMember]
        DoorOpenSwitchOnEvent = 105,

        [EnumMember]
        ElevatorButtonPressEvent = 106,

        [EnumMember]
        End = 107,

        [EnumMember]
        Error = 108,

        [EnumMember]
        Event = 109,

        [EnumMember]
        EventAccessGranted = 110,

        [EnumMember]
        EventAccessRefused = 111,

        [EnumMember]
        EventAlarmDoor = 112,

        [EnumMember]
        EventAlarmRIM = 113,

        [EnumMember]
        EventoNoMarcacion = 114,

        [EnumMember]
        ExemptedPeopleConfigured = 115,

        [EnumMember]
        ExitTest = 116,

        [EnumMember]
        ExpiredBatch = 117,

        [EnumMember]
        FingerprintDoesNotMatchEvent = 118,

        [EnumMember]
        FingerprintModuleFailureEvent = 119,

        [EnumMember]
        FirmwareError = 120,

        [EnumMember]
        FlowTest = 121,

        [EnumMember]
        FreeEntrance = 122,

        [EnumMember]
        GenericAccessEvent = 123,

        [EnumMember]
        GestorDisabled = 124,

        [EnumMember]
        GestorEnabled = 125,

        [EnumMember]
        Granted = 126,

        [EnumMember]
        IdentificationTest = 127,

        [EnumMember]
        ImpedanceVariation = 128,

        [EnumMember]
        Input = 129,

        [EnumMember]
        IntellectivePanelEnabled = 130,

        [EnumMember]
        IntrusionDetected = 131,

        [EnumMember]
        IntrusionDetectionDeactivation = 132,

        [EnumMember]
        IntrusionSolutionAndEquipmentLocked = 133,

        [EnumMember]
        InvalidEntrance = 134,

        [EnumMember]
        InvalidMessage = 135,

        [EnumMember]
        InvalidPasswordEvent = 136,

        [EnumMember]
        MarcacionEvent = 137,

        [EnumMember]
        MarcacionTest = 138,

        [EnumMember]
        ModuleError = 139,

        [EnumMember]
        NONE = 140,

        [EnumMember]
        Negative = 141,

        [EnumMember]
        NormalImpedance = 142,

        [EnumMember]
        NullReference = 143,

        [EnumMember]
        OpenedWithCardCopy = 144,

        [EnumMember]
        OpenedWithCardOrigin = 145,

        [EnumMember]
        Opening = 146,

        [EnumMember]
        OutOfAccessPeriod = 147,

        [EnumMember]
        OutOfActiveTurn = 148,

        [EnumMember]
        OutOfValidityReference = 149,

        [EnumMember]
        Output = 150,

        [EnumMember]
        PermissionWithoutBatch = 151,

        [EnumMember]
        Positive = 152,

        [EnumMember]
        PositiveTapeInSoftware = 153,

        [EnumMember]
        PostureVerification = 154,

        [EnumMember]
        ReceiveFailedResponse = 155,

        [EnumMember]
        ReceiveSucessfulResponse = 156,

        [EnumMember]
        RefusedWithCardCopy = 157,

        [EnumMember]
        RefusedWithCardOrigin = 158,

        [EnumMember]
        RegisteredEvent = 159,

        [EnumMember]
        RegisteredInput = 160,

        [EnumMember]
        RegisteredOutput = 161,

        [EnumMember]
        ReturnedFirmwareSegment = 162,

        [EnumMember]
        SOCodeIsNotRead = 163,

        [EnumMember]
        SOCodeIsRead = 164,

        [EnumMember]
        SendDataToHardware = 165,

        [EnumMember]
        Tampering = 166,

        [EnumMember]
        TimedOutEvent = 167,

        [EnumMember]
        Timeout = 168,

        [EnumMember]
        Undefined = 169,

        [EnumMember]
        addCredential = 170,
        AccessConcluded = AccessCompleted,
        AccessNotConcluded = AccessNotCompleted
    }
}
