namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum SystemLogType
    {
        AccessButtonActivatedInEquipment = 0,
        AreasWithControl = 1,
        AreasWithoutControl = 2,
        AreaUpdatedToUndefined = 3,
        AuthorizationExceptionalOnEquipmentTimeout = 4,
        CommunicationServiceStarted = 5,
        CommunicationServiceStopped = 6,
        DatabaseAccess = 7,
        EquipmentBobbinStateIsLittlePaper = 8,
        EquipmentBobbinStateIsNoPaper = 9,
        EquipmentBobbinStateIsOk = 10,
        EquipmentIsInMaintenance = 11,
        EquipmentLostCommunication = 12,
        EquipmentReturnedToCommunicate = 13,
        EquipmentWithoutEmployerData = 14,
        EquipmentWithoutInitialActivation = 15,
        ErrorAtCollectRecord = 16,
        LicenseInvalid = 17,
        LicenseValid = 18,
        ResetAllCountersByQuantity = 19,
        ResetAllCountersByShift = 20,
        ResetAreasOccupation = 21,
        ResetCountersByQuantity = 22,
        ResetCountersByShift = 23,
        ResetCurrentArea = 24,
        ResetCurrentAreaByQuantity = 25,
        ResetCurrentAreaByShift = 26,
        ResetOccupation = 27
    }
}
