/*
 * Builds the network client described by a CommunicationConfig: serial settings go to a
 * SerialClient, while the RJ45 and TCP types both get a SocketClient. Callers must check the
 * result, because the returned client can be null.
 */
namespace JaltaRen.Communication.Provider
{
    using JaltaRen.SharedTypes.Enums;

    public class NetworkClientFactory
    {
        public static INetworkClient Create(CommunicationConfig config)
        {
            INetworkClient client = null;

            // Any network type without a case falls through, so client stays null and null is
            // returned.
            switch (config.NetworkType)
            {
                case CommunicationTypeEnum.NetworkRs232:
                    client = new SerialClient(
                        host: config.Host,
                        networkRate: config.NetworkRate,
                        parityType: config.ParityType,
                        dataBits: config.DataBits,
                        stopBitsType: config.StopBitsType
                    );
                    break;
                case CommunicationTypeEnum.NetworkRj45:
                case CommunicationTypeEnum.TCP: // TCP/IP (see CommunicationConfig.NetworkType)
                    // Only Host is read from the config here; the port is always 3000, and the
                    // serial settings are ignored.
                    client = new SocketClient(
                        config.Host,
                        3000
                    );
                    break;
            }

            return client;
        }
    }
}
