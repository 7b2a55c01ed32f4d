namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CommandTypeEnum
    {
        ActivateEmergencyRoute = 0,
        Activation = 1,
        ClearCredential = 2,
        ClearCredentialTotal = 3,
        ClearFingerprint = 4,
        ClearFingerprintTotal = 5,
        ClearFunctionsAndMessages = 6,
        ClearListAndDigital = 7,
        ClearPerson = 8,
        ClearPersonTotal = 9,
        ClearSupervisors = 10,
        ClearTemplateWithoutPisRegistered = 11,
        CollectBackupFromTheDate = 12,
        CollectBackupFromTheFirstNsr = 13,
        CollectBackupFromTheNsr = 14,
        Configuration = 15,
        Credential = 16,
        CredentialTotal = 17,
        DeactivateEmergencyRoute = 18,
        Deactivation = 19,
        DefaultMessage = 20,
        Fingerprint = 21,
        FingerprintTotal = 22,
        Functions = 23,
        GetTotalPeople = 24,
        ImmediateStatus = 25,
        ListHeader = 26,
        LoadFirmwareTerminal = 27,
        MappingTerminals = 28,
        PartialConfiguration = 29,
        Person = 30,
        PersonTotal = 31,
        ReleasesAccess = 32,
        ReleasesAnAccessWithAuthentication = 33,
        RemoveNotifyForTemplateServerRestApi = 34,
        RepositioningMRPReadingPointer = 35,
        SendFirmware = 36,
        SensorMap = 37,
        SetDateAndTime = 38,
        SetOutputState = 39,
        StartManager = 40,
        Status = 41,
        StopManager = 42,
        Supervisor = 43
    }
}
