/*
 * Holds one network client and protocol pair, along with mutable per-exchange state: the current
 * response, counters, a send flag, the last error and a timestamp. The constructor calls
 * ClearState, so a new context starts from the same reset values that callers can restore later.
 */
namespace JaltaRen.Communication.Provider
{
    using System;

    public class NetworkContext
    {
        #region Fields

        /// <summary>
        /// Raw Network
        /// </summary>
        public INetworkClient Network { get; private set; }

        /// <summary>
        /// Protocol interface
        /// </summary>
        public IHardwareProtocol Protocol { get; private set; }

        #endregion

        #region Constructor

        public char CurrentResponseNumber { get; set; }

        public string CurrentResponse { get; set; }

        public int RequestCount { get; set; }

        public int ResponseCount { get; set; }

        public bool SendResponse { get; set; }

        public Exception Error { get; set; }

        public DateTime TimeStamp { get; set; }

        public NetworkContext(INetworkClient network, IHardwareProtocol protocol)
        {
            Network = network;
            Protocol = protocol;
            ClearState();
        }

        #endregion

        #region Public

        /// <summary>
        /// Resets the per-exchange fields to their empty values. RequestCount is left unchanged, so
        /// it keeps its value across resets.
        /// </summary>
        public void ClearState()
        {
            CurrentResponseNumber = '\uFFFF';
            CurrentResponse = string.Empty;
            ResponseCount = 0;
            SendResponse = false;
            Error = null;
            // DateTime.MinValue is the reset timestamp, earlier than any real time that is
            // assigned.
            TimeStamp = DateTime.MinValue;
        }

        #endregion
    }
}
