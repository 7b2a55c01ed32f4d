namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Left is 0, so an unset side reads as Left.
    /// </summary>
    public enum PadSideType
    {
        /// <summary>
        /// Left
        /// </summary>
        Left = 0,
        /// <summary>
        /// Right
        /// </summary>
        Right = 1
    }
}
