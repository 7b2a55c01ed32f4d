using System;
using System.Linq;
using System.Threading;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ProviderFamilies.Tests
{
    /// <summary>Cop (CopCommunication/CopProtocol): a polled device, frames 55 55 FF 02 addr type len data xor 03.</summary>
    [Collection("Devices")]
    public class CopTests
    {
        const byte Address = 1;

        [Fact]
        public void CopConnectsAnswersStatusAndReportsAnAccessInquiry()
        {
            var provider = CommunicationProvider.Instance;
            var config = new CommunicationConfig
            {
                Id = 10001, Host = "127.0.0.1", HardwareType = ProtocolTypeEnum.Cop, NetworkType = CommunicationTypeEnum.NetworkRj45,
                DefaultMessageType = DefaultMessageType.EmptyMessage, OperationTimeout = 100, CommunicationTimeout = 35000
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = Address });
            var connected = new ManualResetEvent(false);
            var status = new ManualResetEvent(false);
            var inquiry = new ManualResetEvent(false);
            CommunicationCompletedEventArgs statusArgs = null, inquiryArgs = null;
            EventHandler<CommunicationCompletedEventArgs> onConnect = (s, e) => { if (e.CommunicationId == config.Id && e.Error == null) connected.Set(); };
            EventHandler<CommunicationCompletedEventArgs> onStatus = (s, e) => { if (e.CommunicationId == config.Id) { statusArgs = e; status.Set(); } };
            EventHandler<CommunicationCompletedEventArgs> onInquiry = (s, e) => { if (e.CommunicationId == config.Id) { inquiryArgs = e; inquiry.Set(); } };
            provider.ConnectCompleted += onConnect;
            provider.InquireStatusCompleted += onStatus;
            provider.InquireAccess += onInquiry;
            using (var device = new DeviceListener())
            {
                try
                {
                    Assert.True(provider.AddCommunication(config));
                    provider.Connect(config.Id);
                    device.Accept();
                    Assert.True(connected.WaitOne(5000), "ConnectCompleted not raised");

                    // the first poll is answered with an empty status; then the caller asks for the status
                    Assert.Equal(0x00, ReadFrame(device)[5]);
                    device.Write(Frame(0x84, 0x00));
                    provider.InquireStatus(config.Id, 1);
                    byte[] request;
                    while ((request = ReadFrame(device))[5] != 0x01)
                        device.Write(Frame(0x84, 0x00));
                    Assert.Equal(new byte[] { 0x55, 0x55, 0xFF, 0x02, Address, 0x01, 0x00, Address ^ 0x01, 0x03 }, request);
                    // records 0012 of 0500, 13/12/26 22:05:30, batch, pulse, alarm, intrusion on, 16 digits, 2.5 s, firmware 0102;
                    // a card read at the entrance comes in the same read
                    device.Write(Frame(0x86, Bcd("0012" + "0500" + "131226220530" + "00" + "00" + "00" + "01" + "16" + "25" + "0102"))
                        .Concat(Frame(0x83, Bcd("0000001234567890" + "01"))).ToArray());
                    Assert.True(status.WaitOne(5000), "InquireStatusCompleted not raised");
                    var data = Assert.IsType<StatusResponseData>(statusArgs.MessageData);
                    Assert.Null(statusArgs.Error);
                    Assert.Equal(12, data.RecordCount);
                    Assert.Equal(new DateTime(2026, 12, 13, 22, 5, 30), data.CurrentDateTime);
                    Assert.True(data.IntrusionSignalingEnabled);
                    Assert.Equal(16, data.MaxDigitCount);
                    Assert.Equal("0102", data.FirmwareVersion);
                    Assert.True(inquiry.WaitOne(5000), "InquireAccess not raised");
                    var access = Assert.IsType<InquireAccessData>(inquiryArgs.MessageData);
                    Assert.Equal(1, inquiryArgs.HardwareId);
                    Assert.Equal("0000001234567890", access.Code);
                    Assert.Equal(AccessDirectionType.Entrance, access.AccessDirectionType);
                }
                finally
                {
                    provider.ConnectCompleted -= onConnect;
                    provider.InquireStatusCompleted -= onStatus;
                    provider.InquireAccess -= onInquiry;
                    if (provider.ContainsKey(config.Id)) provider.Disconnect(config.Id);
                    provider.RemoveCommunication(config.Id);
                }
            }
        }

        /// <summary>One frame the provider sent: preamble, start, address, type, length, data, checksum, stop.</summary>
        static byte[] ReadFrame(DeviceListener device)
        {
            var head = device.Read(7);
            return head.Concat(device.Read(head[6] + 2)).ToArray();
        }

        /// <summary>A device frame: start, address, type, length, data, XOR of address..data, stop.</summary>
        static byte[] Frame(byte type, params byte[] data)
        {
            var body = new byte[] { Address, type, (byte)data.Length }.Concat(data).ToArray();
            return new byte[] { 0x02 }.Concat(body).Concat(new[] { body.Aggregate((byte)0, (x, b) => (byte)(x ^ b)), (byte)0x03 }).ToArray();
        }

        static byte[] Bcd(string digits)
        {
            return Enumerable.Range(0, digits.Length / 2).Select(i => (byte)((digits[2 * i] - '0') * 16 + digits[2 * i + 1] - '0')).ToArray();
        }
    }
}
