/*
 * Gives each device command a fixed int code from 0 to 29, in declaration order.
 */
namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// Comandos utilizados na API 
    /// </summary>
    public enum CommandTypeEnum : int
    {
        /// <summary>
        /// None is 0, the value an unassigned enum field holds by default.
        /// </summary>
        None = 0,
        DateTime = 1,
        PersonRemove = 2,
        PersonRemoveAll = 3,
        PersonAdd = 4,
        GetPerson = 5,
        GetBiometrics = 6,
        GetConfig = 7,
        ConfigData = 8,
        BiometricAdd = 9,
        FaceAdd = 10,
        SendConfigs = 11,
        SetUserAuthorize = 12,
        GetFaceByIdPerson = 13,
        BiometricRemove = 14,
        BiometricRemoveAll = 15,
        FaceRemove = 16,
        FaceRemoveAll = 17,
        GetAllFaces = 18,
        GetAllTemplates = 19,
        PersonCount = 20,
        BiometricCount = 21,
        FaceCount = 22,
        TransactionCount = 23,
        SupervisorCount = 24,
        RemoveTimeZoneData = 25,
        SendTimeZoneData = 26,
        SetTimeZoneList = 27,
        SendAllConfigurations = 28,
        /// <summary>
        /// Add new commands after 29, since renumbering changes which member any cast int maps to.
        /// </summary>
        DeleteUserAuthorize = 29
    }
}
