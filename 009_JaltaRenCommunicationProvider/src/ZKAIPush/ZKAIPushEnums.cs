namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// ZKAIPush.sdk enum type of field RealTime, indicating the real-time sub-type of the data
    /// </summary>
    public enum RealTimeEvTypeEnum
    {
        /// <summary>
        /// Codes arriving from a terminal are plain integers, so a value outside 0 and 1 still
        /// casts into this enum but matches neither name. Check it with Enum.IsDefined before
        /// trusting it.
        /// </summary>
        LogAccess = 0x0,
        LogStatus = 0x1
    }

    /// <summary>
    /// ZKAIPush.sdk enum type of field Privilege, indicating user privileges.
    /// </summary>
    public enum PrivilegeTypeEnum
    {
        /// <summary>
        /// normal user
        /// </summary>
        Normal = 0x0,
        /// <summary>
        /// registrar
        /// </summary>
        Register = 0x2,
        /// <summary>
        /// administrator
        /// </summary>
        Admin = 0x6,
        /// <summary>
        /// user
        /// </summary>
        User = 0xA,
        /// <summary>
        /// super administrator
        /// </summary>
        SuperAdmin = 0xE
    }
}
