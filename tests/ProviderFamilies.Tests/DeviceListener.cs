using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ProviderFamilies.Tests
{
    // Every TCP family connects to port 3000 (NetworkClientFactory): tests that play a device share it.
    [CollectionDefinition("Devices", DisableParallelization = true)]
    public class DevicesCollection { }

    /// <summary>The test's device: a listener on 127.0.0.1:3000 and the one connection the provider makes to it.</summary>
    public sealed class DeviceListener : IDisposable
    {
        public const int Port = 3000;
        /// <summary>127.0.0.1, or another loopback address in JR_DEVICE_HOST while a long-running device holds 127.0.0.1:3000.</summary>
        public static readonly string Host = Environment.GetEnvironmentVariable("JR_DEVICE_HOST") ?? "127.0.0.1";
        private readonly TcpListener listener = new TcpListener(IPAddress.Parse(Host), Port);
        private TcpClient client;
        private NetworkStream stream;

        public DeviceListener()
        {
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // other test assemblies may hold the port for a while
            for (int i = 0; ; i++)
            {
                try { listener.Start(); break; }
                catch (SocketException) when (i < 120) { Thread.Sleep(500); }
            }
        }

        /// <summary>Waits for the provider's connection.</summary>
        public void Accept(int timeout = 10000)
        {
            var accept = listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(timeout), "no connection on " + Host + ":" + Port);
            client = accept.Result;
            client.Client.Blocking = true; // Mono hands the accepted socket over non-blocking
            stream = client.GetStream();
            stream.ReadTimeout = timeout;
        }

        /// <summary>Reads exactly count bytes the provider sent.</summary>
        public byte[] Read(int count)
        {
            var data = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(data, read, count - read);
                if (n == 0) throw new EndOfStreamException("connection closed after " + read + " bytes");
                read += n;
            }
            return data;
        }

        /// <summary>Reads what the provider sends until nothing more comes for quiet milliseconds.</summary>
        public byte[] ReadAvailable(int quiet = 300)
        {
            var buffer = new MemoryStream();
            buffer.WriteByte(Read(1)[0]);
            var chunk = new byte[4096];
            while (client.Client.Poll(quiet * 1000, SelectMode.SelectRead) && client.Available > 0)
                buffer.Write(chunk, 0, stream.Read(chunk, 0, chunk.Length));
            return buffer.ToArray();
        }

        public void Write(params byte[] data)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        public void Dispose()
        {
            client?.Close();
            listener.Stop();
        }
    }
}
