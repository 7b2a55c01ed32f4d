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
    /// Micropoint (MicropointIPCommunication/Protocol): 0x01, address (3 digits), number, type, data,
    /// 0x03, XOR of address..data.
    /// </summary>
    [Collection("Devices")]
    public class MicropointTests
    {
        private static byte[] Frame(char number, string typeAndData)
        {
            var body = ("001" + number + typeAndData).Select(c => (byte)c).ToArray();
            return new byte[] { 0x01 }.Concat(body).Concat(new[] { (byte)0x03, body.Aggregate((a, b) => (byte)(a ^ b)) }).ToArray();
        }

        [Fact]
        public void InquiresStatusAndReportsAnAccessInquiry()
        {
            var provider = CommunicationProvider.Instance;
            var config = ProviderSession.Config(202, ProtocolTypeEnum.Micropoint);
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
                    // first software number is 96 ('`'), status request L0
                    Assert.Equal(Frame('`', "L0"), device.Read(9));
                    // i0: block 0, 13/01/26 15:30:45, 12 records, 16 digits, no version, checker 0, exit flag 1, 1 reader,
                    // 5 unread, last reset day 10, memory 5 %, last fault 01 00:00 lasting 00:00, AC 1, activated 1,
                    // unread 0, list 0, 4 unread, firmware 30, function 01
                    device.Write(Frame('`', "i0" + "0" + "130126153045" + "00012" + "16" + "0" + "0" + "1" + "1" + "00000" + "10" + "005"
                                                 + "010000" + "0000" + "1" + "1" + "0" + "0" + "0000" + "30" + "01"));

                    var data = Assert.IsType<StatusResponseData>(status.Wait("InquireStatusCompleted").MessageData);
                    Assert.Equal(new DateTime(2026, 1, 13, 15, 30, 45), data.CurrentDateTime);
                    Assert.Equal(12, data.RecordCount);
                    Assert.Equal(16, data.MaxDigitCount);
                    Assert.Equal("30", data.FirmwareVersion);

                    // 's': flags '@' (closed inquiry, entrance), function 'C' (3), code 12345, version 1, password 0000
                    device.Write(Frame('a', "s@C1234510000"));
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

        [Fact]
        public void AccessEventCodesMapBothWays()
        {
            Assert.Equal(AccessEventType.ACCESS_DENIED_2, MicropointIPAccessEventTypeHelper.GetGenericType("3"));
            Assert.Equal("2", MicropointIPAccessEventTypeHelper.GetSpecificType(AccessEventType.ACCESS_DENIED_2));
        }
    }
}
