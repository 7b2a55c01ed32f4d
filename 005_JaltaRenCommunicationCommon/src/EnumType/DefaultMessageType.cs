namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Identifies the type of the default messages
    /// </summary>
    public enum DefaultMessageType
    {
        /// <summary>
        /// Message 0
        /// </summary>
        Message0 = 0,

        /// <summary>
        /// Message 1
        /// </summary>
        Message1 = 1,

        /// <summary>
        /// Message 2
        /// </summary>
        Message2 = 2,

        /// <summary>
        /// Message 3
        /// </summary>
        Message3 = 3
    }
}
