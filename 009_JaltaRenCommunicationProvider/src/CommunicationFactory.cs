/*
 * Turns a configuration's HardwareType into the ICommunication implementation for that device
 * family, handing the whole config to its constructor. Create is static and keeps no state, so
 * every call builds a fresh instance. A HardwareType with no case here, for example Microface or
 * BiopointIDOneThousand, falls through the switch and comes back as null, so callers must check
 * the result before using it.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class CommunicationFactory
    {
        public static ICommunication Create(CommunicationConfig config)
        {
            // Starts as null so that any unmatched HardwareType leaves the switch without an
            // assignment and null is returned instead of an exception.
            ICommunication communication = null;

            // A null config throws NullReferenceException here, before any implementation is
            // constructed.
            switch (config.HardwareType)
            {
                case ProtocolTypeEnum.Biopoint:
                    communication = new BiopointCommunication(config);
                    break;
                case ProtocolTypeEnum.ControlIACC:
                    communication = new AccessControllerCommunication(config);
                    break;
                case ProtocolTypeEnum.Micropoint:
                    communication = new MicropointIPCommunication(config);
                    break;
                case ProtocolTypeEnum.CollectionsPoint:
                    communication = new MicropointXpCommunication(config);
                    break;
                case ProtocolTypeEnum.Cop:
                    communication = new CopCommunication(config);
                    break;
                case ProtocolTypeEnum.BiopointIDTwoThousand:
                    communication = new CM3Communication(config);
                    break;
                case ProtocolTypeEnum.Cio:
                    communication = new CIOCommunication(config);
                    break;
                // Three PrintPoint variants share one implementation; it still receives
                // config.HardwareType, so it can tell which variant it is serving.
                case ProtocolTypeEnum.PrintPoint:
                case ProtocolTypeEnum.PrintPointJaltaRenMC:
                case ProtocolTypeEnum.PrintPointIACC:
                    communication = new PrintPointCommunication(config);
                    break;
                case ProtocolTypeEnum.MINIPRINT_JALTAREN_IACC:
                    communication = new MiniPrintCommunication(config);
                    break;
                case ProtocolTypeEnum.Micropoint_S:
                    communication = new MicropointSCommunication(config);
                    break;
                case ProtocolTypeEnum.FaceAccess:
                    communication = new FaceAccessCommunication(config);
                    break;
                case ProtocolTypeEnum.SmartFace:
                    communication = new SmartFaceCommunication(config);
                    break;
                case ProtocolTypeEnum.CameraIPWeb:
                    communication = new CameraIPCommunication(config);
                    break;
                case ProtocolTypeEnum.CameraLpr:
                    communication = new CameraLPRCommunication(config);
                    break;
                // ZKAIPush and Inbio are the last cases; a new device family needs its own case
                // added here, or Create returns null for it.
                case ProtocolTypeEnum.ZKAIPush:
                    communication = new ZKAIPushCommunication(config);
                    break;
                case ProtocolTypeEnum.Inbio:
                    communication = new InBioCommuncation(config);
                    break;
            }
            return communication;
        }
    }
}
