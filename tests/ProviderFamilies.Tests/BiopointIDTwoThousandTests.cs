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
    /// BiopointIDTwoThousand (CM3Communication/CM3Protocol): commands and replies on port 3000, what the
    /// device starts on its ports 3001-3007; frames F8 type number lenHi lenLo data xor F0.
    /// </summary>
    [Collection("Devices")]
    public class BiopointIDTwoThousandTests
    {
        [Fact]
        public void CM3ConnectsAnswersStatusAndReportsARecord()
        {
            var provider = CommunicationProvider.Instance;
            var config = new CommunicationConfig
            {
                Id = 10002, Host = "127.0.0.1", HardwareType = ProtocolTypeEnum.BiopointIDTwoThousand, NetworkType = CommunicationTypeEnum.NetworkRj45,
                DefaultMessageType = DefaultMessageType.MefDif, OperationTimeout = 3000, CommunicationTimeout = 35000
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 0 });                    // the controller
            config.HardwareConfigs.Add(new HardwareConfig { Id = 2, Address = 1, IsTerminal = true }); // its terminal 1
            var connected = new ManualResetEvent(false);
            var status = new ManualResetEvent(false);
            var records = new System.Collections.Concurrent.BlockingCollection<CommunicationCompletedEventArgs>();
            CommunicationCompletedEventArgs statusArgs = null, recordArgs = null;
            EventHandler<CommunicationCompletedEventArgs> onConnect = (s, e) => { if (e.CommunicationId == config.Id && e.Error == null) connected.Set(); };
            EventHandler<CommunicationCompletedEventArgs> onStatus = (s, e) => { if (e.CommunicationId == config.Id) { statusArgs = e; status.Set(); } };
            EventHandler<CommunicationCompletedEventArgs> onRecord = (s, e) => { if (e.CommunicationId == config.Id) records.Add(e); };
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
                    // no type code of its own ('\0'), a fresh number, the controller's address 00 in BCD
                    Assert.Equal(Frame(0x00, request[2], 0x00), request);
                    // '@': terminal 00, field 40 (date, 7 bytes) 13/12/2026 22:05:30, field 41 (firmware, 4 bytes)
                    device.Write(Frame((byte)'@', request[2], Bcd("00" + "40" + "00" + "07" + "13122026220530" + "41" + "00" + "04" + "01020304")));
                    Assert.True(status.WaitOne(5000), "InquireStatusCompleted not raised");
                    var data = Assert.IsType<StatusResponseData>(statusArgs.MessageData);
                    Assert.Null(statusArgs.Error);
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 5, 30), data.CurrentDateTime);
                    Assert.Equal("01020304", data.FirmwareVersion);

                    // 'E' (new record layout) on port 3001: block 01, 20-digit codes, 1 record of terminal 01,
                    // 13/12/26 22:05:30, event 00, function 00, inquiry 01; block 02 comes in the same read
                    var events = eventAccept.Result.GetStream();
                    var frame = Frame((byte)'E', 0x07, Bcd("01" + "20" + "00" + "01" + "01" + "00000000000000012345" + "131226" + "220530" + "00" + "00" + "01"))
                        .Concat(Frame((byte)'E', 0x08, Bcd("02" + "20" + "00" + "01" + "01" + "00000000000000067890" + "131226" + "220531" + "00" + "00" + "01"))).ToArray();
                    events.Write(frame, 0, frame.Length);
                    Assert.True(records.TryTake(out recordArgs, 5000), "CollectRecord not raised");
                    var collected = Assert.IsType<CollectRecordData>(recordArgs.MessageData);
                    Assert.True(collected.IsNewCollectRecord);
                    var r = Assert.Single(collected.Records);
                    Assert.Null(r.Error);
                    Assert.Equal(1, r.TerminalNumber);
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 5, 30), r.AccessDateTime);
                    Assert.Equal(AccessEventType.Positive, r.AccessEvent);
                    Assert.True(records.TryTake(out recordArgs, 5000), "CollectRecord not raised for block 02");
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 5, 31), Assert.Single(((CollectRecordData)recordArgs.MessageData).Records).AccessDateTime);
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
