using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using org.cesar.dmplight.watchComm.impl;
using Xunit;

namespace WatchComm.Tests
{
    /// <summary>
    /// The WatchComm-SDK families through CommunicationProvider as a caller uses it, against a device
    /// of the WatchComm stand-in (its memory answers, WatchDevice.Mark makes a record at it).
    /// PrintPoint and MiniPrint connect to the listener AddCommunication starts (the config's server
    /// address and port); InBio is reached by the software on its host (a setting, 127.0.3.3).
    /// </summary>
    public class DeviceFamilyTests
    {
        private static readonly CommunicationProvider Provider = CommunicationProvider.Instance;

        [Theory]
        [InlineData(ProtocolTypeEnum.PrintPoint, 11)]
        public void PrintPointConnectsToTheListenerAnswersInquireStatusAndItsMarkIsCollected(ProtocolTypeEnum type, int id)
        {
            ServerFamily(type, id);
        }

        [Fact]
        public void MiniPrintConnectsToTheListenerAnswersInquireStatusAndItsMarkIsCollected()
        {
            ServerFamily(ProtocolTypeEnum.MINIPRINT_JALTAREN_IACC, 14);
        }

        [Fact]
        public void InBioAnswersInquireStatusAndItsMarkArrivesAsRtLog()
        {
            var device = new TcpListener(IPAddress.Parse("127.0.3.3"), 4370);
            device.Start();
            var config = Config(15, ProtocolTypeEnum.Inbio, "127.0.3.3");
            var connected = Collect(h => Provider.ConnectCompleted += h, h => Provider.ConnectCompleted -= h);
            var status = Collect(h => Provider.InquireStatusCompleted += h, h => Provider.InquireStatusCompleted -= h);
            var records = Collect(h => Provider.RtLogCompleted += h, h => Provider.RtLogCompleted -= h);
            try
            {
                Assert.True(Provider.AddCommunication(config));
                Provider.Connect(config.Id);
                Assert.Null(Take(connected.Item1, config.Id).Error);
                var memory = WatchDevice.Of("127.0.3.3:4370");
                memory.SerialNumber = "INBIO-15";

                Provider.InquireStatus(config.Id, 15);
                Assert.Equal("INBIO-15", ((StatusResponseData)Take(status.Item1, config.Id).MessageData).SerialNumber);

                memory.Mark("1515");
                var record = ((CollectRecordData)Take(records.Item1, config.Id).MessageData).Records[0];
                Assert.Equal("1515", record.DocumentNumber);
                Assert.Equal(1, record.DoorId);
            }
            finally
            {
                Provider.Disconnect(config.Id);
                Provider.RemoveCommunication(config.Id);
                connected.Item2();
                status.Item2();
                records.Item2();
                device.Stop();
            }
        }

        /// <summary>The device connects to the provider's listener, says its watch ID, then answers and marks.</summary>
        private static void ServerFamily(ProtocolTypeEnum type, int id)
        {
            var config = Config(id, type, "127.0.0.1");
            config.IpAddressByServer = "127.0.0.1";
            config.PortListenerByServer = FreePort();
            config.ListEquipamentsByServer = new[] { (short)id };
            var connected = Collect(h => Provider.ConnectCompleted += h, h => Provider.ConnectCompleted -= h);
            var status = Collect(h => Provider.InquireStatusCompleted += h, h => Provider.InquireStatusCompleted -= h);
            var records = Collect(h => Provider.CollectRecord += h, h => Provider.CollectRecord -= h);
            var device = new TcpClient();
            try
            {
                Assert.True(Provider.AddCommunication(config));
                device.Connect("127.0.0.1", config.PortListenerByServer);
                var watchId = Encoding.ASCII.GetBytes(id + "\n");
                device.GetStream().Write(watchId, 0, watchId.Length);
                Assert.Null(Take(connected.Item1, id).Error);
                var memory = WatchDevice.Of(device.Client.LocalEndPoint.ToString());
                memory.SerialNumber = type + "-" + id;

                Provider.InquireStatus(id, id);
                Assert.Equal(type + "-" + id, ((StatusResponseData)Take(status.Item1, id).MessageData).SerialNumber);

                var document = "12" + id + DateTime.Now.Ticks % 10000000;
                memory.Mark(document);
                Assert.Equal(document, ((CollectRecordData)Take(records.Item1, id).MessageData).Records[0].DocumentNumber);
            }
            finally
            {
                Provider.Disconnect(id);
                Provider.RemoveCommunication(id);
                connected.Item2();
                status.Item2();
                records.Item2();
                device.Close();
            }
        }

        private static CommunicationConfig Config(int id, ProtocolTypeEnum type, string host)
        {
            var config = new CommunicationConfig { Id = id, HardwareType = type, NetworkType = CommunicationTypeEnum.Tcp, Host = host, OperationTimeout = 200, CommunicationTimeout = 200 };
            config.HardwareConfigs.Add(new HardwareConfig { Id = id, TimeoutCollect = 1000 });
            return config;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Tuple<BlockingCollection<CommunicationCompletedEventArgs>, Action> Collect(
            Action<EventHandler<CommunicationCompletedEventArgs>> subscribe, Action<EventHandler<CommunicationCompletedEventArgs>> unsubscribe)
        {
            var events = new BlockingCollection<CommunicationCompletedEventArgs>();
            EventHandler<CommunicationCompletedEventArgs> handler = (sender, e) => events.Add(e);
            subscribe(handler);
            return Tuple.Create<BlockingCollection<CommunicationCompletedEventArgs>, Action>(events, () => unsubscribe(handler));
        }

        /// <summary>The next event of this communication (the provider and its events are shared).</summary>
        private static CommunicationCompletedEventArgs Take(BlockingCollection<CommunicationCompletedEventArgs> events, int communicationId)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (events.TryTake(out var e, until - DateTime.Now > TimeSpan.Zero ? until - DateTime.Now : TimeSpan.Zero))
            {
                if (e.CommunicationId == communicationId)
                {
                    return e;
                }
            }
            throw new TimeoutException("No event");
        }
    }
}
