using JaltaRen.SharedTypes.Enums;
using System.Net;
using System.Net.Sockets;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Link state and socket of one plate-reader camera as seen by the server.
    /// </summary>
    public class CameraStatus
    {
        public bool IsConected { get; set; }
        public IPEndPoint RemoteEndPoint { get; set; }
        public Socket SocketClient { get; set; }     
    }  
}
