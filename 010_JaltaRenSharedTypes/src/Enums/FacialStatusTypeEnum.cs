namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum FacialStatusTypeEnum
    {
        AllFaces = 0,
        FaceOne = 1,
        FaceTwo = 2,
        Inactive = 3,
        OnlyNewFaces = 4
    }
}
