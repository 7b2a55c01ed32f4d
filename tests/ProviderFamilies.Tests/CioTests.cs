using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ProviderFamilies.Tests
{
    /// <summary>
    /// Cio (CIOCommunication/CIOProtocol): commands and replies on port 3000, what the
    /// device starts on its port 3001; frames F8 type number lenHi lenLo data xor F0.
    /// </summary>
    [Collection("Devices")]
    public class CioTests
    {
        [Fact]
        public void CioConnectsAnswersStatusAndReportsARecord()
        {
            var provider = CommunicationProvider.Instance;
            var config = new CommunicationConfig
            {
                Id = 10003, Host = "127.0.0.1", HardwareType = ProtocolTypeEnum.Cio, NetworkType = CommunicationTypeEnum.NetworkRj45,
                DefaultMessageType = DefaultMessageType.MefDif, OperationTimeout = 3000, CommunicationTimeout = 35000
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 0 });
            var connected = new ManualResetEvent(false);
            var status = new ManualResetEvent(false);
            var record = new ManualResetEvent(false);
            CommunicationCompletedEventArgs statusArgs = null, recordArgs = null;
            EventHandler<CommunicationCompletedEventArgs> onConnect = (s, e) => { if (e.CommunicationId == config.Id && e.Error == null) connected.Set(); };
            EventHandler<CommunicationCompletedEventArgs> onStatus = (s, e) => { if (e.CommunicationId == config.Id) { statusArgs = e; status.Set(); } };
            EventHandler<CommunicationCompletedEventArgs> onRecord = (s, e) => { if (e.CommunicationId == config.Id) { recordArgs = e; record.Set(); } };
            provider.ConnectCompleted += onConnect;
            provider.InquireStatusCompleted += onStatus;
            provider.CollectRecord += onRecord;
            var eventPort = new TcpListener(IPAddress.Loopback, 3001);
            eventPort.Start();
            using (var device = new DeviceListener())
            {
                try
                {
                    var eventAccept = eventPort.AcceptTcpClientAsync();
                    Assert.True(provider.AddCommunication(config));
                    provider.Connect(config.Id);
                    device.Accept();
                    Assert.True(connected.WaitOne(5000), "ConnectCompleted not raised");
                    Assert.True(eventAccept.Wait(5000), "no connection on 127.0.0.1:3001");

                    provider.InquireStatus(config.Id, 1);
                    var request = device.Read(8);
                    // type 'Ó', a fresh number, data 00 in BCD
                    Assert.Equal(Frame((byte)'Ó', request[2], 0x00), request);
                    // '0': 2 skipped digits, field 40 (date, 7 bytes) 13/12/2026 22:05:30, field 41 (firmware, 4 bytes)
                    device.Write(Frame((byte)'0', request[2], Bcd("00" + "40" + "00" + "07" + "13122026220530" + "41" + "00" + "04" + "01020304")));
                    Assert.True(status.WaitOne(5000), "InquireStatusCompleted not raised");
                    var data = Assert.IsType<StatusResponseData>(statusArgs.MessageData);
                    Assert.Null(statusArgs.Error);
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 5, 30), data.CurrentDateTime);
                    Assert.Equal("01020304", data.FirmwareVersion);

                    var events = eventAccept.Result.GetStream();
                    events.ReadTimeout = 5000;
                    // 'C' status push on port 3001 (record waiting, normal mode, 8 inputs triggered, 4 outputs off) is acked there;
                    // in the same read an '@' record: block 01, 2 skipped digits, 1 record: sensor 03, 13/12/26 22:05:30,
                    // event 10, 2 unread digits
                    var push = Frame((byte)'C', 0x05, Bcd("01" + "00" + "0202020202020202" + "04040404"))
                        .Concat(Frame((byte)'@', 0x07, Bcd("01" + "00" + "01" + "03" + "131226" + "220530" + "10" + "00"))).ToArray();
                    events.Write(push, 0, push.Length);
                    var ack = new byte[7];
                    for (int n = 0; n < ack.Length; n += events.Read(ack, n, ack.Length - n)) { }
                    Assert.Equal(Frame(0x00, 0x05), ack);
                    Assert.True(record.WaitOne(5000), "CollectRecord not raised");
                    var collected = Assert.IsType<CollectRecordData>(recordArgs.MessageData);
                    Assert.Equal(1, collected.BlockNumber);
                    var r = Assert.Single(collected.Records);
                    Assert.Null(r.Error);
                    Assert.Equal(3, r.SensorNumber);
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 5, 30), r.AccessDateTime);
                    Assert.Equal(AccessEventType.AccessRequested, r.AccessEvent);
                }
                finally
                {
                    provider.ConnectCompleted -= onConnect;
                    provider.InquireStatusCompleted -= onStatus;
                    provider.CollectRecord -= onRecord;
                    if (provider.ContainsKey(config.Id)) provider.Disconnect(config.Id);
                    provider.RemoveCommunication(config.Id);
                    eventPort.Stop();
                }
            }
        }

        /// <summary>start, type, number, length (2 bytes), data, XOR of type..data, stop.</summary>
        static byte[] Frame(byte type, byte number, params byte[] data)
        {
            var body = new byte[] { type, number, (byte)(data.Length / 256), (byte)(data.Length % 256) }.Concat(data).ToArray();
            return new byte[] { 0xF8 }.Concat(body).Concat(new[] { body.Aggregate((byte)0, (x, b) => (byte)(x ^ b)), (byte)0xF0 }).ToArray();
        }

        static byte[] Bcd(string digits)
        {
            return Enumerable.Range(0, digits.Length / 2).Select(i => (byte)((digits[2 * i] - '0') * 16 + digits[2 * i + 1] - '0')).ToArray();
        }
    }
}
