/*
 * Photo setting, either none, registered or realtime, with NoPhoto as the zero default.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum SettingPhotoTypeEnum
    {
        NoPhoto = 0,
        Registered = 1,
        Realtime = 2
    }
}
