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
    /// CollectionsPoint (MicropointXpCommunication/Protocol): 0xFE, address (1 BCD byte), type, number,
    /// length (1 byte), data, XOR of address..data with the top bit cleared, 0xF0.
    /// </summary>
    [Collection("Devices")]
    public class CollectionsPointTests
    {
        private static byte[] Frame(byte type, byte number, string bcdDigits)
        {
            var data = Enumerable.Range(0, bcdDigits.Length / 2).Select(i => Convert.ToByte(bcdDigits.Substring(2 * i, 2), 16)).ToArray();
            var body = new byte[] { 0x01, type, number, (byte)data.Length }.Concat(data).ToArray();
            return new byte[] { 0xFE }.Concat(body).Concat(new[] { (byte)(body.Aggregate((a, b) => (byte)(a ^ b)) & 0x7F), (byte)0xF0 }).ToArray();
        }

        [Fact]
        public void AllowsAnAccessAndReportsAnAccessInquiry()
        {
            var provider = CommunicationProvider.Instance;
            var config = ProviderSession.Config(203, ProtocolTypeEnum.CollectionsPoint);
            var allowed = new EventCatcher();
            var inquiry = new EventCatcher();
            provider.AllowAnAccessCompleted += allowed.Handler;
            provider.InquireAccess += inquiry.Handler;
            using (var device = new DeviceListener())
            {
                try
                {
                    ProviderSession.Connect(config, device);

                    provider.AllowAnAccess(config.Id, 1, new AllowAnAccessData { Code = "1234", AccessDirectionType = AccessDirectionType.Entrance });
                    // type 0x02, first number 128: badge (16 digits) and direction 01
                    Assert.Equal(Frame(0x02, 0x80, "0000000000001234" + "01"), device.Read(16));
                    device.Write(Frame((byte)'`', 0x80, ""));

                    var result = Assert.IsType<ResultData>(allowed.Wait("AllowAnAccessCompleted").MessageData);
                    Assert.Equal(ResultStatusType.Ok, result.Status);

                    // 'C': badge, inquiry 00, direction 01, function 02, 13/01/26 15:30:45
                    device.Write(Frame((byte)'C', 0x05, "0000000000005678" + "00" + "01" + "02" + "130126153045"));
                    var access = Assert.IsType<InquireAccessData>(inquiry.Wait("InquireAccess").MessageData);
                    Assert.Equal("0000000000005678", access.Code);
                    Assert.Equal(AccessDirectionType.Entrance, access.AccessDirectionType);
                    Assert.Equal(new DateTime(2026, 1, 13, 15, 30, 45), access.DateAndTime);
                }
                finally
                {
                    provider.AllowAnAccessCompleted -= allowed.Handler;
                    provider.InquireAccess -= inquiry.Handler;
                    ProviderSession.Remove(config.Id);
                }
            }
        }
    }
}
