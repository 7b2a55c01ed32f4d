/*
 * Orders an access release for a code and a direction. The door type, door id and open timeout are
 * nullable and can be left out.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class AllowAnAccessData : IMessageData
    {     
        public string Code { get; set; }

        public AccessDirectionType AccessDirectionType { get; set; }

        public OpenDoorType? OpenDoorType { get; set; }

        public short? IdDoor { get; set; }

        public byte? OpenDoorTimeoutInSeconds { get; set; }
    }
}
