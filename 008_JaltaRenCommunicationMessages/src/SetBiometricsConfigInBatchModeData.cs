namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetBiometricsConfigInBatchModeData que herda IMessageData
    /// </summary>
    public class SetBiometricsConfigInBatchModeData : IMessageData
    {
        /// <summary>
        /// Whether a fingerprint is requested on entry and on exit in batch mode.
        /// </summary>
        public bool RequestFingerprintInEntrance { get; set; }
        public bool RequestFingerprintInExit { get; set; }
    }
}
