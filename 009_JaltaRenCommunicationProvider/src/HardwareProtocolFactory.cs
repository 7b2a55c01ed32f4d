/*
 * Chooses the IHardwareProtocol implementation for a configuration's HardwareType, following the
 * same switch pattern as CommunicationFactory but for fewer device families. Only eight types
 * produce an instance. Every other type returns null, including ones CommunicationFactory does
 * handle, such as SmartFace, FaceAccess and the cameras.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class HardwareProtocolFactory
    {
        public static IHardwareProtocol Create(CommunicationConfig config)
        {
            // Left null for every type that the switch does not assign, which is what the caller
            // receives in that case.
            IHardwareProtocol hardwareProtocol = null;
            switch (config.HardwareType)
            {
                case ProtocolTypeEnum.Biopoint:
                    hardwareProtocol = new BiopointProtocol(config);
                    break;
                case ProtocolTypeEnum.Micropoint:
                    hardwareProtocol = new MicropointIPProtocol(config);
                    break;
                case ProtocolTypeEnum.CollectionsPoint:
                    hardwareProtocol = new MicropointXpProtocol(config);
                    break;
                case ProtocolTypeEnum.Cop:
                    hardwareProtocol = new CopProtocol(config);
                    break;
                case ProtocolTypeEnum.BiopointIDTwoThousand:
                    hardwareProtocol = new CM3Protocol(config);
                    break;
                case ProtocolTypeEnum.Cio:
                    hardwareProtocol = new CIOProtocol(config);
                    break;
                case ProtocolTypeEnum.Micropoint_S:
                    hardwareProtocol = new MicropointSProtocol(config);
                    break;
                case ProtocolTypeEnum.ControlIACC:
                    hardwareProtocol = new AccessControllerProtocol(config);
                    break;
                // PrintPoint, Microface and BiopointIDOneThousand are listed but assign nothing,
                // so they return null exactly like unlisted types, while PrintPoint still gets an
                // ICommunication from CommunicationFactory.
                case ProtocolTypeEnum.PrintPoint:
                    break;
                case ProtocolTypeEnum.Microface:
                    break;
                case ProtocolTypeEnum.BiopointIDOneThousand:
                    break;
            }
            return hardwareProtocol;
        }
    }
}
