using System;
using System.Linq;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ProviderFamilies.Tests
{
    /// <summary>
    /// Micropoint_S (MicropointSCommunication/Protocol, the software polls): software frames "UU" 0x7F, then
    /// 0x02, address (3 digits), type, length (1 byte), data, XOR of address..data, 0x03; the device's
    /// frames are the same without the preamble. Requests go out on the next polling tick.
    /// </summary>
    [Collection("Devices")]
    public class MicropointSTests
    {
        private static byte[] Frame(char type, string data)
        {
            var body = ("001" + type + (char)data.Length + data).Select(c => (byte)c).ToArray();
            return new byte[] { 0x02 }.Concat(body).Concat(new[] { body.Aggregate((a, b) => (byte)(a ^ b)), (byte)0x03 }).ToArray();
        }

        [Fact]
        public void InquiresStatusAndReportsAnAccessInquiry()
        {
            var provider = CommunicationProvider.Instance;
            var config = ProviderSession.Config(204, ProtocolTypeEnum.Micropoint_S);
            config.DefaultMessageType = DefaultMessageType.RequestPolling;
            var status = new EventCatcher();
            var inquiry = new EventCatcher();
            provider.InquireStatusCompleted += status.Handler;
            provider.InquireAccess += inquiry.Handler;
            using (var device = new DeviceListener())
            {
                try
                {
                    ProviderSession.Connect(config, device);

                    provider.InquireStatus(config.Id, 1);
                    // the first polling tick carries the queued request: type H, data "4"
                    Assert.Equal(new byte[] { (byte)'U', (byte)'U', 0x7F }.Concat(Frame('H', "4")), device.Read(12));
                    // one read: a frame of a type the provider does not know; b: 2 unread, 13/01/26 15:30:45,
                    // 12 records, 16 digits, no version, checker 0, direction 0, 1 reader, actuation 0, last reset
                    // day 10, memory 5 %, fault 01 00:00 lasting 00:00, AC 1, activated 1, list 0, firmware 30,
                    // function 01; p: status '@' (allowed, entrance), function 'C' (3), code 12345, version 1
                    device.Write(Frame('?', "").Concat(Frame('b', "00" + "130126153045" + "00012" + "16" + "0" + "0" + "0" + "1" + "0" + "10" + "005"
                                            + "0100000000" + "1" + "1" + "0" + "30" + "01")).Concat(Frame('p', "@C123451")).ToArray());

                    var data = Assert.IsType<StatusResponseData>(status.Wait("InquireStatusCompleted").MessageData);
                    Assert.Equal(new DateTime(2026, 1, 13, 15, 30, 45), data.CurrentDateTime);
                    Assert.Equal(12, data.RecordCount);
                    Assert.Equal("30", data.FirmwareVersion);
                    var access = Assert.IsType<InquireAccessData>(inquiry.Wait("InquireAccess").MessageData);
                    Assert.Equal("12345", access.Code);
                    Assert.Equal("3", access.Function);
                    Assert.Equal(AccessDirectionType.Entrance, access.AccessDirectionType);
                }
                finally
                {
                    provider.InquireStatusCompleted -= status.Handler;
                    provider.InquireAccess -= inquiry.Handler;
                    ProviderSession.Remove(config.Id);
                }
            }
        }
    }
}
