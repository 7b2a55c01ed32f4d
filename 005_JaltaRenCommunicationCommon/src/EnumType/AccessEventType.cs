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
        BlockedWorkingTimeInDoor = 43
    }
}
