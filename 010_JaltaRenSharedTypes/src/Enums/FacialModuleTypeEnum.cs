namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum FacialModuleTypeEnum
    {
        Biopoint = 0,
        RealFace = 1,
        TypeFFace = 2,
        Visica = 3
    }
}
