using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using org.cesar.dmplight.watchComm.impl;
using Xunit;

namespace WatchComm.Tests
{
    /// <summary>
    /// Each device family's own Communication class against a device on the loopback (the WatchComm
    /// stand-in: the TCP peer accepts the link, the device's memory answers). Each test has its own
    /// 127.0.3.x address, as the drivers' ports are fixed (3000, 4370) and other stand-ins use 3000.
    /// </summary>
    public class DeviceFamilyTests
    {
        [Fact]
        public void PrintPointRepCCollectsTheMarkWithTheClockAndZoneItWasGiven()
        {
            var cpf = "529" + DateTime.Now.Ticks % 100000000;
            using (var device = new DeviceSide("127.0.3.1", 3000))
            {
                var com = new PrintPointCommunication(Config(ProtocolTypeEnum.Repc, "127.0.3.1"));
                var records = Collect(h => com.CollectRecord += h);
                Connect(com, device);

                var clock = new DateTime(2026, 3, 2, 8, 0, 0);
                var done = Collect(h => com.SetDateTimeDSTCompleted += h);
                com.SetDateTimeDST(1, new SetDateTimeDSTData { CurrentDate = clock, GmtTimeZone = -3 });
                Assert.Null(Take(done).Error);
                WatchDevice.Of("127.0.3.1:3000").Mark(cpf);

                var record = Take(records, x => ((CollectRecordData)x.MessageData).Records[0].DocumentNumber == cpf);
                var vo = ((CollectRecordData)record.MessageData).Records[0];
                Assert.InRange(vo.AccessDateTime, clock, clock.AddMinutes(1));
                Assert.Equal(-3, vo.TimeZoneGmt);
                com.Disconnect();
            }
        }

        [Fact]
        public void MiniPrintCollectsEachMarkOnceWithItsNsr()
        {
            var pis = "120" + DateTime.Now.Ticks % 100000000;
            using (var device = new DeviceSide("127.0.3.2", 3000))
            {
                var com = new MiniPrintCommunication(Config(ProtocolTypeEnum.MINIPRINT_JALTAREN_IACC, "127.0.3.2"));
                var records = Collect(h => com.CollectRecord += h);
                Connect(com, device);

                var memory = WatchDevice.Of("127.0.3.2:3000");
                memory.Mark(pis);
                memory.Mark(pis);

                var nsrs = new[] { Take(records, x => Doc(x) == pis), Take(records, x => Doc(x) == pis) }
                    .Select(x => ((CollectRecordData)x.MessageData).Records[0].NSR).ToList();
                Assert.Equal(2, nsrs.Distinct().Count());
                Assert.Equal(int.Parse(nsrs[0]) + 1, int.Parse(nsrs[1]));
                com.Disconnect();
            }
        }

        [Fact]
        public void InBioListsTheFingerprintsSentWithThePersonsCard()
        {
            using (var device = new DeviceSide("127.0.3.3", 4370))
            {
                var config = Config(ProtocolTypeEnum.Inbio, "127.0.3.3");
                config.CommunicationTimeout = 200;
                var com = new InBioCommuncation(config);
                Connect(com, device);

                var sent = Collect(h => { com.SendFingerprintCompleted += h; com.AddCredentialCompleted += h; });
                com.SendFingerprint(1, new SendFingerprintData { DocumentNumber = "77", Template = "T77", DefaultFingerprintType = FingerprintTypeEnum.Right });
                Assert.Null(Take(sent).Error);
                com.AddCredential(1, new AddCredentialData { DocumentNumber = "77", Code = "123456" });
                Assert.Null(Take(sent).Error);

                var listed = Collect(h => com.RequestListOfFingerprintsCompleted += h);
                com.RequestListOfFingerprints(1, new RequestListOfFingerprintsData());
                var fingerprint = (FingerprintData)Take(listed, x => x.MessageData is FingerprintData).MessageData;
                Assert.Equal("123456", fingerprint.Code);
                Assert.Equal("T77", fingerprint.Template);
                Assert.Equal(FingerprintTypeEnum.RightAlternative, fingerprint.AlternativeFingerprintType);
                com.Disconnect();
            }
        }

        private static string Doc(CommunicationCompletedEventArgs e)
        {
            return ((CollectRecordData)e.MessageData).Records[0].DocumentNumber;
        }

        private static CommunicationConfig Config(ProtocolTypeEnum type, string host)
        {
            var config = new CommunicationConfig { Id = 1, HardwareType = type, NetworkType = CommunicationTypeEnum.Tcp, Host = host, OperationTimeout = 200 };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, TimeoutCollect = 1000 });
            return config;
        }

        private static void Connect(JaltaRen.Communication.Provider.Communication com, DeviceSide device)
        {
            var connected = Collect(h => com.ConnectCompleted += h);
            com.Connect();
            Assert.Null(Take(connected).Error);
            device.Accepted();
        }

        private static BlockingCollection<CommunicationCompletedEventArgs> Collect(Action<EventHandler<CommunicationCompletedEventArgs>> subscribe)
        {
            var events = new BlockingCollection<CommunicationCompletedEventArgs>();
            subscribe((sender, e) => events.Add(e));
            return events;
        }

        private static CommunicationCompletedEventArgs Take(BlockingCollection<CommunicationCompletedEventArgs> events, Func<CommunicationCompletedEventArgs, bool> match = null)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (events.TryTake(out var e, until - DateTime.Now > TimeSpan.Zero ? until - DateTime.Now : TimeSpan.Zero))
            {
                if (match == null || match(e))
                {
                    return e;
                }
            }
            throw new TimeoutException("No event");
        }

        /// <summary>The device's end of the TCP link.</summary>
        private sealed class DeviceSide : IDisposable
        {
            private readonly TcpListener _listener;
            private readonly List<TcpClient> _clients = new List<TcpClient>();

            public DeviceSide(string ip, int port)
            {
                _listener = new TcpListener(IPAddress.Parse(ip), port);
                _listener.Start();
            }

            public void Accepted()
            {
                _clients.Add(_listener.AcceptTcpClient());
            }

            public void Dispose()
            {
                _clients.ForEach(x => x.Close());
                _listener.Stop();
            }
        }
    }
}
