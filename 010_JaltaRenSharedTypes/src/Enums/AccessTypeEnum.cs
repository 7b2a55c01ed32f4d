namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum AccessTypeEnum
    {
        AccessLiberated = 0,
        AccessRestrict = 1,
        CPF = 2,
        Credential = 3,
        DynamicDocument = 4,
        IdentificationByCard = 5,
        IdentificationByCardAndKeyboard = 6
    }
}
