using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Provider.SmartFace;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.IO.Ports;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Settings for one piece of hardware. HardwareType picks both the communication driver and the
    /// protocol handler, so one config serves both factories.
    /// </summary>
    public class CommunicationConfig
    {
        public int Id { get; set; }
        public ProtocolTypeEnum HardwareType { get; set; }
        public CommunicationTypeEnum NetworkType { get; set; } //RS232, RS485 ou TCP/IP
        public int OperationTimeout { get; set; }
        public int CommunicationTimeout { get; set; }
        /// <summary>
        /// The serial settings below matter only for serial links; for TCP/IP they are ignored.
        /// </summary>
        public int NetworkRate { get; set; } //Parametro usado para Serial 232, Serial 485 e MMIT....
        public Parity ParityType { get; set; } //Parametro usado para Serial 232, Serial 485 e MMIT....
        public int DataBits { get; set; } //Parametro usado para Serial 232, Serial 485 e MMIT....
        public StopBits StopBitsType { get; set; } //Parametro usado para Serial 232, Serial 485 e MMIT....
        public string Host { get; set; }//Parametro usado para Serial 232/485
        public string IpAddressByServer { get; set; } //Parametro do servidor....
        public int PortListenerByServer { get; set; } //Parametro do servidor....
        public short[] ListEquipamentsByServer { get; set; } //Parametro do servidor....
        public string keyCommunication { get; set; } // Parametro de criptografia...
        public string SerialNumber { get; set; }
        public string CameraUser { get; set; }
        public string CameraPassword { get; set; }
        public string CameraUrl { get; set; }
        public int? CameraPort { get; set; }
        public string CameraLprUser { get; set; }
        public string CameraLprPassword { get; set; }
        public int? CameraLprPort { get; set; }
        public DefaultMessageType DefaultMessageType { get; set; }
        public List<HardwareConfig> HardwareConfigs { get; set; }
        public string CpfNumber { get; set; }
        public string KeyRSA { get; set; }
        public string Exponent { get; set; }

        /// <summary>
        /// Created at construction and never reassigned here, so callers can add entries without a
        /// null check.
        /// </summary>
        public Dictionary<string, Mb360Object> SerialNumberAndMb360Object = new Dictionary<string, Mb360Object>();

        public Dictionary<string, int> CamNamesAndEquipNumbersDic = new Dictionary<string, int>();

        /// <summary>
        /// HardwareConfigs starts as an empty list rather than null, so callers can enumerate it on
        /// a fresh config.
        /// </summary>
        public CommunicationConfig()
        {
            HardwareConfigs = new List<HardwareConfig>();
        }
    }
}
