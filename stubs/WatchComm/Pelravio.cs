// Stand-in for the device maker's WatchComm SDK: its second namespace, org.pelravio.brividex.watchComm.*.
// How both namespace names reach one set of types: each type is written once.
// - Classes named under both names are joined by inheritance: org.cesar...impl.WatchComm derives from
//   the WatchComm below (its connection part) and org.cesar...api.DeviceConnectionException derives
//   from the exception below, so a cesar WatchComm goes where a pelravio one is asked for and the one
//   exception thrown is caught under either name.
// - Enums cannot derive: each printpoint enum below names values of the cesar enum of the same name
//   (the same numbers), so a value a helper gives is read back by the device as the cesar value.
// - EFingerPrintType is named only here; the cesar types use it as it is.
using System;
using org.cesar.dmplight.watchComm.api;

namespace org.pelravio.brividex.watchComm.api
{
    public class DeviceConnectionException : Exception
    {
        public DeviceConnectionException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}

namespace org.pelravio.brividex.watchComm.impl
{
    /// <summary>The connection to one device (the cesar WatchComm adds the device's functions).</summary>
    public class WatchComm
    {
        protected readonly TCPComm Comm;

        public WatchComm(TCPComm comm)
        {
            Comm = comm;
        }

        public bool Connected => Comm.Connected;

        public void OpenConnection()
        {
            if (!Comm.Connected)
            {
                Comm.Open();
            }
        }

        public void CloseConnection()
        {
            Comm.Close();
        }
    }
}

namespace org.pelravio.brividex.watchComm.impl.printpoint
{
    using C = org.cesar.dmplight.watchComm.impl.printpoint;

    public enum EFingerPrintType { NONE, K14, ZKFP2, EDITION4, K14CB, K30, ZKFP2_CB, LUMIDIGM, PROBOX, ZMM220 }

    public enum EPrintPointAccessType { NORMAL = (int)C.EPrintPointAccessType.NORMAL, SHOW = (int)C.EPrintPointAccessType.SHOW }

    public enum EPrintPointAdvanceSizeType { SMALL = (int)C.EPrintPointAdvanceSizeType.SMALL, LARGE = (int)C.EPrintPointAdvanceSizeType.LARGE, BRAZILIAN = (int)C.EPrintPointAdvanceSizeType.BRAZILIAN }

    public enum EPrintPointAuthenticationType
    {
        CARD = (int)C.EPrintPointAuthenticationType.CARD, PASSWORD = (int)C.EPrintPointAuthenticationType.PASSWORD,
        CARD_PASSWORD = (int)C.EPrintPointAuthenticationType.CARD_PASSWORD, PASSWORD_CARD = (int)C.EPrintPointAuthenticationType.PASSWORD_CARD,
        FINGERPRINT_CARD_LATER = (int)C.EPrintPointAuthenticationType.FINGERPRINT_CARD_LATER
    }

    public enum EPrintPointCutType { TOTAL = (int)C.EPrintPointCutType.TOTAL, PARTIAL = (int)C.EPrintPointCutType.PARTIAL }

    public enum EPrintPointEnergyPrinter { NONE = (int)C.EPrintPointEnergyPrinter.NONE, PULSE = (int)C.EPrintPointEnergyPrinter.PULSE, SERIAL = (int)C.EPrintPointEnergyPrinter.SERIAL }
}
