using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SocketMgr
{
    /// <summary>
    /// TCP server for the workstations. Host opens the port, StartLisenClients accepts clients on a
    /// background thread and reads each client on its own thread. Every line received (CR or LF
    /// ends a line; a read without one is taken whole) raises ReceivedMessage on that thread.
    /// Messages sent to the clients end with CR.
    /// </summary>
    public class SocketManager
    {
        public event ClientC ClientConnected;
        public event ReceivedM ReceivedMessage;

        private readonly int bufferSize;
        private readonly int port;
        private TcpListener listener;
        private Thread threadEscuta;
        private volatile bool escutando = false;
        private readonly List<TcpClient> clientes = new List<TcpClient>();

        public SocketManager(int BufferSize, int Port)
        {
            bufferSize = BufferSize;
            port = Port;
        }

        public void Host()
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
        }

        public void StartLisenClients()
        {
            escutando = true;
            threadEscuta = new Thread(AceitaClientes);
            threadEscuta.IsBackground = true;
            threadEscuta.Start();
        }

        public void StopLisenClients()
        {
            escutando = false;
        }

        public void Stop()
        {
            escutando = false;
            if (listener != null) listener.Stop();
        }

        public void Dissconnect()
        {
            lock (clientes)
            {
                foreach (TcpClient c in clientes) c.Close();
                clientes.Clear();
            }
        }

        public void SendMessageToAllClients(string Message)
        {
            byte[] dados = Encoding.Default.GetBytes(Message + "\r");
            lock (clientes)
            {
                foreach (TcpClient c in clientes.ToArray())
                {
                    try
                    {
                        c.GetStream().Write(dados, 0, dados.Length);
                    }
                    catch
                    {
                        clientes.Remove(c);
                        c.Close();
                    }
                }
            }
        }

        private void AceitaClientes()
        {
            while (escutando)
            {
                TcpClient cliente;
                try
                {
                    cliente = listener.AcceptTcpClient();
                }
                catch
                {
                    break;
                }
                if (!escutando)
                {
                    cliente.Close();
                    break;
                }
                lock (clientes) clientes.Add(cliente);
                ClientConnected?.Invoke(cliente);
                Thread leitura = new Thread(() => LeCliente(cliente));
                leitura.IsBackground = true;
                leitura.Start();
            }
        }

        private void LeCliente(TcpClient cliente)
        {
            byte[] buffer = new byte[bufferSize];
            try
            {
                NetworkStream stream = cliente.GetStream();
                int lidos;
                while ((lidos = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    string texto = Encoding.Default.GetString(buffer, 0, lidos);
                    foreach (string linha in texto.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        ReceivedMessage?.Invoke(linha, cliente);
                    }
                }
            }
            catch
            {
            }
            lock (clientes) clientes.Remove(cliente);
            cliente.Close();
        }
    }
}
