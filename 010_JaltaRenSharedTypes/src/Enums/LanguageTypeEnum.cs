namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Sent to face terminals as its value (GetHashCode in BridgeDictionary).
    /// </summary>
    public enum LanguageTypeEnum
    {
        Portuguese = 0,
        English = 1
    }
}
