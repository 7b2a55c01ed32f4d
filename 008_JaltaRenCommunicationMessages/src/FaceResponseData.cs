/*
 * Carries one packet of a face template for a code, with the module type and the packet number and
 * total held as strings.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class FaceResponseData : IMessageData
    {
        public string Code { get; set; }

        public FacialModuleTypeEnum ModuleType { get; set; }
                
        public string NumberOfThePacket { get; set; }

        public string TotalOfPackets { get; set; }

        public string Template { get; set; }
    }
}
