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
        Message3 = 3,
        AccessResponseMessage = EquipamentCheck, // Mb360Listener's answer to a getrequest: "OK" (SmartFaceProtocol)
        Ack = 5,
        CardIsRequired = 6,
        ClientStatusResponse = 7,
        DifferentFingerprintType = 8,
        EmptyMessage = 9,
        EndAccess = 10,
        EquipamentCheck = 11,
        KeepAliveSucess = 12,
        MefDif = 13,
        Nak = 14,
        None = 15,
        Nop = 16,
        PacketSize = 17,
        ReaderBlockedType = 18,
        Release = 19,
        Renumber = 20,
        RequestEmptyResponse = 21,
        RequestPolling = 22,
        Retention = 23,
        SofaSystemType = 24,
        StandardSize = 25,
        StopPolling = 26,
        SuccessMessage = 27,
        TransferData = 28,
        UnexpectedMessage = KeepAliveSucess // Mb360Listener's answer to the cdata handshake: the options block
    }
}
