namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EquipmentOperationTypeEnum
    {
        AccessControl = 0,
        AccessController = 1,
        AccessControllerAndTimeRegister = 2,
        TimeRegister = 3
    }
}
