namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ListStatusEnum
    {
        ALTERNATE = 0,
        FALSE = 1,
        LOADED_AND_DISABLED = 2,
        LOADED_AND_ENABLED = 3,
        LoadedAndActivate = 4,
        LoadedAndInactive = 5,
        NoLoaded = 6,
        NOT_LOADED = 7,
        TRUE = 8
    }
}
