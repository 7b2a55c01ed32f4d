using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.Communication.Provider;
using JaltaRen.Communication.Provider.SmartFace;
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
            var config = Config(41, ProtocolTypeEnum.CameraLpr, FreePort());
            config.CameraLprUser = "lpr";
            config.CameraLprPassword = "secret";
            config.CamNamesAndEquipNumbersDic.Add("GATE1", 41);
            var status = Collect(h => Provider.CameraLPRServerConnectionStatus += h, h => Provider.CameraLPRServerConnectionStatus -= h);
            Tuple<BlockingCollection<CommunicationCompletedEventArgs>, Action> plates = null;
            try
            {
                Assert.True(Provider.AddCommunication(config));
                // the application may subscribe after the channel was added
                plates = Collect(h => Provider.InquireVehicleCapture += h, h => Provider.InquireVehicleCapture -= h);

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
                plates?.Item2();
            }
        }

        [Fact]
        public void ZKAIPushTerminalAnswersInquireStatusAndPushesAnAccess()
        {
            var config = Config(42, ProtocolTypeEnum.ZKAIPush, FreePort());
            config.SerialNumber = "ZK42";
            config.SerialNumberAndMb360Object.Add("ZK42", new Mb360Object { Id = 42, swKeepAliveTimeout = new Stopwatch() });
            var connected = Collect(h => Provider.ConnectCompleted += h, h => Provider.ConnectCompleted -= h);
            var status = Collect(h => Provider.InquireStatusCompleted += h, h => Provider.InquireStatusCompleted -= h);
            var records = Collect(h => Provider.CollectRecord += h, h => Provider.CollectRecord -= h);
            try
            {
                Assert.True(Provider.AddCommunication(config));
                using (var device = new PushDevice(config.PortListenerByServer, "ZK42"))
                {
                    device.Request("GET", "cdata?options=all", "");
                    Assert.Equal(42, Take(connected.Item1).CommunicationId);

                    Provider.InquireStatus(42, 42);
                    foreach (var line in device.Request("GET", "getrequest", "").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var id = line.Split(':')[1];
                        if (line.Contains("DATA COUNT user") && !line.Contains("Privilege"))
                            device.Request("POST", "querydata?type=count&cmdid=" + id + "&tablename=user&count=7", "");
                        if (line.Contains("GET OPTIONS"))
                            device.Request("POST", "querydata?type=options&cmdid=" + id, "~SerialNumber=ZK42,FirmVer=ZAM180-2.1,~MaxUserCount=3000");
                        device.Request("POST", "devicecmd", "ID=" + id + "&Return=0&CMD=DATA");
                    }
                    var answer = (StatusResponseData)Take(status.Item1).MessageData;
                    Assert.Equal("ZAM180-2.1", answer.FirmwareVersion);
                    Assert.Equal(7, answer.PersonOccupation);
                    Assert.Equal(3000, answer.PersonCapacity);

                    device.Request("POST", "cdata?table=rtlog", "time=2026-12-13 22:30:05\tpin=1234\tcardno=0\tevent=15\tinoutstatus=0\tverifytype=1\tmaskflag=1\ttemperature=36.5");
                    var record = ((CollectRecordData)Take(records.Item1).MessageData).Records[0];
                    Assert.Equal("1234", record.DocumentNumber);
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 30, 5), record.AccessDateTime);
                    Assert.Equal(AccessEventType.AccessGranted, record.AccessEvent);
                    Assert.Equal(36.5m, record.Temperature);

                    // An accented name: the answer's Content-Length counts the bytes as sent (UTF-8),
                    // so the terminal reads every command line whole and nothing is left on the connection.
                    Provider.AddPerson(42, 42, new AddPersonData { CardId = 77, Name = "João Conceição", Password = "" });
                    var commands = device.Request("GET", "getrequest", "");
                    Assert.Contains("Name=João Conceição\t", commands);
                    Assert.EndsWith("Pin=77\tAuthorizeTimezoneId=1\tAuthorizeDoorId=1\r\n", commands);
                    Assert.Equal("OK", device.Request("GET", "getrequest", ""));
                }
            }
            finally
            {
                Provider.ListenerStop(config);
                Provider.RemoveCommunication(config.Id);
                connected.Item2();
                status.Item2();
                records.Item2();
            }
        }

        [Fact]
        public void SmartFaceTerminalKeepAliveConnectsAndItsAccessRequestIsAnswered()
        {
            var config = Config(43, ProtocolTypeEnum.SmartFace, FreePort());
            config.HardwareConfigs[0].TimeoutActuation = 3000;
            config.SerialNumber = "SF43";
            config.SerialNumberAndMb360Object.Add("SF43", new Mb360Object { Id = 43, swKeepAliveTimeout = new Stopwatch() });
            var connected = Collect(h => Provider.ConnectCompleted += h, h => Provider.ConnectCompleted -= h);
            var inquiries = Collect(h => Provider.InquireAccess += h, h => Provider.InquireAccess -= h);
            var answered = Collect(h => Provider.AccessResponseCompleted += h, h => Provider.AccessResponseCompleted -= h);
            try
            {
                Assert.True(Provider.AddCommunication(config));
                var port = config.PortListenerByServer;
                Assert.Contains("GET OPTION FROM", FaceRequest(port, "GET /iclock/cdata?SN=SF43&options=all HTTP/1.1\r\n\r\n", "Success\r\n\r\n"));
                Assert.EndsWith("\r\n\r\nOK", FaceRequest(port, "GET /iclock/getrequest?SN=SF43 HTTP/1.1\r\n\r\n", "\r\n\r\nOK"));
                Assert.Equal(43, Take(connected.Item1).CommunicationId);

                var answer = "";
                var reply = new System.Threading.Thread(() => answer = FaceRequest(port, "POST /iclock/cdata?SN=SF43 HTTP/1.1\r\n\r\nPIN=123\tAuthType=USERID", "\r\n\r\n\r\n"));
                reply.Start();
                var inquiry = Take(inquiries.Item1);
                Assert.Equal("123", ((InquireAccessData)inquiry.MessageData).Code);
                Provider.AccessResponse(43, 43, new AccessResponseData { AccessResponseType = AccessResponseType.Allow, Code = "123" }, null);
                Assert.Null(Take(answered.Item1).Error);
                Assert.True(reply.Join(5000));
                Assert.Contains("AUTH=Success\tPIN=123\tLockOn=3", answer);
            }
            finally
            {
                Provider.ListenerStop(config);
                Provider.RemoveCommunication(config.Id);
                connected.Item2();
                inquiries.Item2();
                answered.Item2();
            }
        }

        /// <summary>
        /// One request of a face terminal on its own connection (the listener starts a moment after
        /// AddCommunication, so the connect is retried); the answer is read until it ends with
        /// answerEnd or the server closes the connection.
        /// </summary>
        private static string FaceRequest(int port, string request, string answerEnd)
        {
            var client = new TcpClient();
            for (var tries = 0; !client.Connected; tries++)
            {
                try { client.Connect("127.0.0.1", port); }
                catch (SocketException) { if (tries > 25) throw; System.Threading.Thread.Sleep(200); }
            }
            using (client)
            {
                var bytes = Encoding.ASCII.GetBytes(request);
                client.GetStream().Write(bytes, 0, bytes.Length);
                client.ReceiveTimeout = 5000;
                var answer = new StringBuilder();
                var buffer = new byte[4096];
                try
                {
                    int n;
                    while (!answer.ToString().EndsWith(answerEnd) && (n = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        answer.Append(Encoding.ASCII.GetString(buffer, 0, n));
                }
                catch (System.IO.IOException)
                {
                }
                return answer.ToString();
            }
        }

        [Fact]
        public void FaceAccessTerminalConnectsReportsOnlineAndItsHangUpIsADisconnect()
        {
            var config = Config(44, ProtocolTypeEnum.FaceAccess, FreePort());
            config.ListEquipamentsByServer = new short[] { 44 };
            var connected = Collect(h => Provider.ConnectCompleted += h, h => Provider.ConnectCompleted -= h);
            var status = Collect(h => Provider.InquireCommunicationStatusCompleted += h, h => Provider.InquireCommunicationStatusCompleted -= h);
            var disconnected = Collect(h => Provider.DisconnectCompleted += h, h => Provider.DisconnectCompleted -= h);
            try
            {
                Assert.True(Provider.AddCommunication(config));
                using (var device = new TcpClient("127.0.0.1", config.PortListenerByServer))
                {
                    // The terminal opens the link with its watch ID.
                    device.GetStream().Write(Encoding.ASCII.GetBytes("44\n"), 0, 3);
                    Assert.Equal(44, Take(connected.Item1).CommunicationId);

                    CommunicationStatusResponseData answer = null;
                    for (var tries = 0; tries < 20 && (answer == null || answer.OperationModeType != EquipmentModeTypeEnum.Online); tries++)
                    {
                        System.Threading.Thread.Sleep(200);
                        Provider.InquireCommunicationStatus(44, 44);
                        answer = (CommunicationStatusResponseData)Take(status.Item1).MessageData;
                    }
                    Assert.Equal(EquipmentModeTypeEnum.Online, answer.OperationModeType);
                }
                Assert.Equal(44, Take(disconnected.Item1).CommunicationId);
            }
            finally
            {
                Provider.ListenerStop(config);
                Provider.RemoveCommunication(config.Id);
                connected.Item2();
                status.Item2();
                disconnected.Item2();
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

    /// <summary>A push terminal's side: HTTP requests to /iclock/... on one kept-alive connection.</summary>
    internal sealed class PushDevice : IDisposable
    {
        private readonly TcpClient _client = new TcpClient();
        private readonly string _serialNumber;

        public PushDevice(int port, string serialNumber)
        {
            _client.Connect("127.0.0.1", port);
            _serialNumber = serialNumber;
        }

        public string Request(string method, string api, string body)
        {
            var path = "/iclock/" + api + (api.Contains("?") ? "&" : "?") + "SN=" + _serialNumber;
            var bytes = Encoding.UTF8.GetBytes(body);
            var head = Encoding.ASCII.GetBytes(method + " " + path + " HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Length: " + bytes.Length + "\r\n\r\n");
            var stream = _client.GetStream();
            stream.Write(head, 0, head.Length);
            stream.Write(bytes, 0, bytes.Length);
            var header = new StringBuilder();
            while (!header.ToString().EndsWith("\r\n\r\n"))
                header.Append((char)stream.ReadByte());
            var length = int.Parse(Regex.Match(header.ToString(), @"Content-Length: (\d+)").Groups[1].Value);
            var answer = new byte[length];
            for (int read = 0; read < length;)
                read += stream.Read(answer, read, length - read);
            return Encoding.UTF8.GetString(answer);
        }

        public void Dispose()
        {
            _client.Close();
        }
    }
}
