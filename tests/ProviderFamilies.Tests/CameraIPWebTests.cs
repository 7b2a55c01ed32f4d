using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ProviderFamilies.Tests
{
    /// <summary>
    /// CameraIPWeb (CameraIPCommunication over 011's ObjectsDetectEngine): Connect probes the camera's
    /// RTSP url, made from CameraUrl by Functions.GetUrlMouted; the test plays the camera on 127.0.0.1.
    /// </summary>
    public class CameraIPWebTests
    {
        [Fact]
        public void CameraIPWebConnectsToTheCameraThenCommunicatesAndDisconnects()
        {
            var provider = CommunicationProvider.Instance;
            var camera = new TcpListener(IPAddress.Loopback, 0);
            camera.Start();
            int port = ((IPEndPoint)camera.LocalEndpoint).Port;
            var requests = new BlockingCollection<string>();
            new Thread(() => PlayCamera(camera, requests)) { IsBackground = true }.Start();
            var config = Config(10020, port);
            var connected = new EventCatcher();
            var communicating = new EventCatcher();
            var disconnected = new EventCatcher();
            provider.ConnectCompleted += connected.Handler;
            provider.ConnectionStatusChanged += communicating.Handler;
            provider.DisconnectCompleted += disconnected.Handler;
            try
            {
                Assert.True(provider.AddCommunication(config));
                provider.Connect(config.Id);

                Assert.Null(connected.Wait("ConnectCompleted", 15000).Error);
                Assert.Equal(config.Id, connected.Args.CommunicationId);
                Assert.Equal("OPTIONS rtsp://127.0.0.1:" + port + "/live RTSP/1.0", Take(requests));
                Assert.Equal("DESCRIBE rtsp://127.0.0.1:" + port + "/live RTSP/1.0", Take(requests));
                // the 10 s timer marks the connected link as communicating
                Assert.Equal(true, communicating.Wait("ConnectionStatusChanged", 15000).UserState);

                provider.Disconnect(config.Id);
                Assert.Null(disconnected.Wait("DisconnectCompleted").Error);
            }
            finally
            {
                provider.ConnectCompleted -= connected.Handler;
                provider.ConnectionStatusChanged -= communicating.Handler;
                provider.DisconnectCompleted -= disconnected.Handler;
                provider.RemoveCommunication(config.Id);
                camera.Stop();
            }
        }

        [Fact]
        public void CameraIPWebWithNoCameraListeningFailsToConnect()
        {
            var provider = CommunicationProvider.Instance;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var config = Config(10021, ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            var connected = new EventCatcher();
            provider.ConnectCompleted += connected.Handler;
            try
            {
                Assert.True(provider.AddCommunication(config));
                provider.Connect(config.Id);
                Assert.Equal("Connection refused", connected.Wait("ConnectCompleted", 15000).Error.Message);
            }
            finally
            {
                provider.ConnectCompleted -= connected.Handler;
                provider.RemoveCommunication(config.Id);
            }
        }

        private static CommunicationConfig Config(int id, int port)
        {
            var config = new CommunicationConfig
            {
                Id = id, Host = "127.0.0.1", HardwareType = ProtocolTypeEnum.CameraIPWeb, CameraPort = port,
                CameraUser = "admin", CameraPassword = "secret", CameraUrl = "rtsp://$IP:$PORT/live"
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1 });
            return config;
        }

        private static string Take(BlockingCollection<string> requests)
        {
            string request;
            Assert.True(requests.TryTake(out request, 5000), "no RTSP request");
            return request;
        }

        /// <summary>The camera's RTSP side: 200 to OPTIONS, and to DESCRIBE with a small SDP.</summary>
        private static void PlayCamera(TcpListener camera, BlockingCollection<string> requests)
        {
            try
            {
                while (true)
                {
                    using (var client = camera.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string cseq = "0";
                            for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
                                if (header.StartsWith("CSeq:")) cseq = header.Substring(5).Trim();
                            requests.Add(line);
                            string sdp = line.StartsWith("DESCRIBE")
                                ? "v=0\r\no=- 0 0 IN IP4 127.0.0.1\r\ns=live\r\nt=0 0\r\nm=video 0 RTP/AVP 96\r\na=rtpmap:96 H264/90000\r\n" : "";
                            var answer = Encoding.ASCII.GetBytes("RTSP/1.0 200 OK\r\nCSeq: " + cseq + "\r\n"
                                + (sdp.Length > 0 ? "Content-Type: application/sdp\r\nContent-Length: " + sdp.Length + "\r\n" : "Public: OPTIONS, DESCRIBE\r\n")
                                + "\r\n" + sdp);
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the listener stopped at the end of the test
            }
        }
    }
}
