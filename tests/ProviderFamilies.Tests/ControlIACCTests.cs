using System;
using System.Linq;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ProviderFamilies.Tests
{
    /// <summary>
    /// ControlIACC (AccessControllerCommunication/Protocol, Biopoint framing): 0xFE, address as 4 BCD digits
    /// in 2 bytes, type, number, length (2 bytes), payload, XOR of address..payload, 0xF0.
    /// </summary>
    [Collection("Devices")]
    public class ControlIACCTests
    {
        private static byte[] Frame(byte type, byte number, string bcdDigits)
        {
            var payload = Enumerable.Range(0, bcdDigits.Length / 2).Select(i => Convert.ToByte(bcdDigits.Substring(2 * i, 2), 16)).ToArray();
            var body = new byte[] { 0x00, 0x01, type, number, (byte)(payload.Length / 256), (byte)(payload.Length % 256) }.Concat(payload).ToArray();
            return new byte[] { 0xFE }.Concat(body).Concat(new[] { body.Aggregate((a, b) => (byte)(a ^ b)), (byte)0xF0 }).ToArray();
        }

        [Fact]
        public void RequestsAFaceAndReportsAnAccessInquiry()
        {
            var provider = CommunicationProvider.Instance;
            var config = ProviderSession.Config(201, ProtocolTypeEnum.ControlIACC);
            var face = new EventCatcher();
            var inquiry = new EventCatcher();
            provider.RequestFaceCompleted += face.Handler;
            provider.InquireAccess += inquiry.Handler;
            using (var device = new DeviceListener())
            {
                try
                {
                    ProviderSession.Connect(config, device);
                    // the initial ack (type 0x00 for MefDif, number 0xFF); the device's status poll 'C' ends it and is acked
                    Assert.Equal(Frame(0x00, 0xFF, ""), device.Read(9));
                    device.Write(Frame((byte)'C', 0x05, "00" + "01" + "00" + "0000"));
                    Assert.Equal(Frame(0x00, 0x05, ""), device.Read(9));

                    provider.RequestFace(config.Id, 1, new RequestFaceData { Code = "1234" });
                    Assert.Equal(Frame(0x16, 0x80, "00000000000000001234"), device.Read(19));
                    // 's': code (20 digits), module 00, packet 01 of 02, 4 skipped digits, template (two 0x01 in a row would read as an escape)
                    device.Write(Frame((byte)'s', 0x80, "00000000000000001234" + "00" + "01" + "02" + "0000" + "5678"));

                    var data = Assert.IsType<FaceResponseData>(face.Wait("RequestFaceCompleted").MessageData);
                    Assert.Equal("00000000000000001234", data.Code);
                    Assert.Equal("02", data.TotalOfPackets);
                    Assert.Equal("5678", data.Template);

                    // 'D': badge 16 digits, inquiry 00, direction 00, function 02, finger 00, 13/01/26 15:30:45
                    device.Write(Frame((byte)'D', 0x06, "0000000000005678" + "00" + "00" + "02" + "00" + "130126153045"));
                    var access = Assert.IsType<InquireAccessData>(inquiry.Wait("InquireAccess").MessageData);
                    Assert.Equal("0000000000005678", access.Code);
                    Assert.Equal(new DateTime(2026, 1, 13, 15, 30, 45), access.DateAndTime);
                }
                finally
                {
                    provider.RequestFaceCompleted -= face.Handler;
                    provider.InquireAccess -= inquiry.Handler;
                    ProviderSession.Remove(config.Id);
                }
            }
        }
    }
}
