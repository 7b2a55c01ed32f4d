namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum CapturePhotoModeFacialType
    {
        None = 0,
        RealTimeCamera = 1,
        UserPhoto = 2
    }
}
