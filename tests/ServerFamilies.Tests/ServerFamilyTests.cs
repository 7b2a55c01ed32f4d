using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ServerFamilies.Tests
{
    /// <summary>
    /// The server-mode families through CommunicationProvider as a caller uses it: AddCommunication
    /// starts the listener on 127.0.0.1 (the config's server address), the test connects as the
    /// device would, then a command and an event the device starts go through the provider's events.
    /// One collection: the provider and the servers are process-wide singletons.
    /// </summary>
    [Collection("ServerFamilies")]
    public class ServerFamilyTests
    {
        private static readonly CommunicationProvider Provider = CommunicationProvider.Instance;

        [Fact]
        public void CameraLprPlatePostedByTheCameraReachesInquireVehicleCapture()
        {
            // The LPR listener accepts its address only where some listener is already bound to it.
            var bound = new TcpListener(IPAddress.Loopback, 0);
            bound.Start();
            var config = Config(41, ProtocolTypeEnum.CameraLpr, FreePort());
            config.CameraLprUser = "lpr";
            config.CameraLprPassword = "secret";
            config.CamNamesAndEquipNumbersDic.Add("GATE1", 41);
            var status = Collect(h => Provider.CameraLPRServerConnectionStatus += h, h => Provider.CameraLPRServerConnectionStatus -= h);
            var plates = Collect(h => Provider.InquireVehicleCapture += h, h => Provider.InquireVehicleCapture -= h);
            try
            {
                Assert.True(Provider.AddCommunication(config));

                var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + config.PortListenerByServer + "/");
                request.Method = "POST";
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("lpr:secret"));
                var body = Encoding.UTF8.GetBytes("{\"infoplate\":{\"DateHour\":\"2026-12-13 22:10:00\",\"Plate\":\"ABC1D23\",\"CamName\":\"gate1\"}}");
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
                using (var response = (HttpWebResponse)request.GetResponse())
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);

                var connected = Take(status.Item1);
                Assert.Equal(41, connected.CommunicationId);
                Assert.Equal(true, connected.UserState);
                var plate = (InquireVehicleCaptureData)Take(plates.Item1).MessageData;
                Assert.True(plate.IsZKLpr);
                Assert.Equal("ABC1D23", plate.DataZKLpr.Plate);
                Assert.Equal("2026-12-13 22:10:00", plate.DataZKLpr.DateHour);
            }
            finally
            {
                Provider.ListenerStop(config);
                Provider.RemoveCommunication(config.Id);
                status.Item2();
                plates.Item2();
                bound.Stop();
            }
        }

        private static CommunicationConfig Config(int id, ProtocolTypeEnum type, int port)
        {
            var config = new CommunicationConfig
            {
                Id = id,
                HardwareType = type,
                NetworkType = CommunicationTypeEnum.Tcp,
                IpAddressByServer = "127.0.0.1",
                PortListenerByServer = port,
                OperationTimeout = 300
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = id });
            return config;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Subscribes a queue to a provider event; the second item unsubscribes it.</summary>
        private static Tuple<BlockingCollection<CommunicationCompletedEventArgs>, Action> Collect(
            Action<EventHandler<CommunicationCompletedEventArgs>> subscribe, Action<EventHandler<CommunicationCompletedEventArgs>> unsubscribe)
        {
            var events = new BlockingCollection<CommunicationCompletedEventArgs>();
            EventHandler<CommunicationCompletedEventArgs> handler = (sender, e) => events.Add(e);
            subscribe(handler);
            return Tuple.Create(events, (Action)(() => unsubscribe(handler)));
        }

        private static CommunicationCompletedEventArgs Take(BlockingCollection<CommunicationCompletedEventArgs> events)
        {
            CommunicationCompletedEventArgs e;
            Assert.True(events.TryTake(out e, 5000), "no event within 5 s");
            return e;
        }
    }
}
