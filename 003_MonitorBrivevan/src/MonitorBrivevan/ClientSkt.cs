/*
 * Blocking IPv4 TCP client. The constructor connects once and records success in Conectado,
 * SendMsg writes ASCII text, recMsg waits for one reply and stores it in ReceiveText, and
 * Disconnect shuts the socket down.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MonitorBrivevan
{
    public class ClientSkt
    {
        Socket sck;
        IPEndPoint endPoint;

        static byte[] Buffer { get; set; }

        public bool Conectado = false;

        public string ReceiveText = "";

        public ClientSkt(int porta, string ip)
        {
            sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // IPAddress.Parse runs outside the try, so a malformed ip throws from the constructor
            // instead of leaving Conectado false.
            endPoint = new IPEndPoint(IPAddress.Parse(ip), porta);
            try
            {
                sck.Connect(endPoint);
                Conectado = true;
            }
            catch
            {
                System.Console.WriteLine("unable to connect " + ip);
            }
        }

        public void SendMsg(string s)
        {
            try
            {
                if (Conectado)
                {

                    // Nothing is sent while not connected, and send errors are swallowed.
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(s);
                    sck.Send(msg);
                }
            }
            catch
            { }
        }

        public void recMsg()
        {
            try
            {
                // Each Receive waits up to 5 seconds, and a timeout throws and leaves ReceiveText
                // empty. The loop stops at the first non-empty chunk of at most 255 bytes, decoded
                // as UTF-8, or when the peer closes.
                sck.ReceiveTimeout = 5000;
                while (true)
                {
                    System.Threading.Thread.Sleep(10);

                    byte[] buf = new byte[255];
                    int rec = sck.Receive(buf, 0, buf.Length, 0);
                    Array.Resize(ref buf, rec);
                    ReceiveText = Encoding.UTF8.GetString(buf, 0, buf.Length);

                    if (ReceiveText != "")
                    {
                        break;
                    }

                    if (rec == 0)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                ReceiveText = "";
            }
        }
        
        public void Disconnect()
        {
            try
            {
                sck.Shutdown(SocketShutdown.Both);
                sck.Close();
            }
            catch
            { }
        }
    }
}
