/*
 * Message payload carrying a template string with an action type, code, facial module and packet
 * number, total and size; no property checks another, so packet values are taken as set.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class InsertRemoveFaceData : IMessageData
    {
        public TypeActionEnum TypeActionEnum { get; set; }
        public string Code { get; set; }
        public FacialModuleTypeEnum FacialModuleEnum { get; set; }
        public int NumberOfThePacket { get; set; }
        public int TotalOfPackets { get; set; }
        public int PacketsSize { get; set; }
        public string Template { get; set; }
    }
}
