/*
 * Declares delegate types for socket events: two take the TcpClient, one takes a received string
 * and the client it came from, and three take no arguments.
 */
using System.Net.Sockets;

namespace SocketMgr
{
    public delegate void ClientD(TcpClient Client);
    public delegate void ClientC(TcpClient Client);
    public delegate void ReceivedM(string Message, TcpClient FromClient);

    public delegate void ConnectedS();

    public delegate void HostL();
    public delegate void HostR();
}
