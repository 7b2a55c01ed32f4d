using System;
using System.Text;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using Xunit;

namespace Provider.Tests
{
    /// <summary>
    /// Biopoint frame: 0xFE, address (4 BCD digits in 2 bytes), type, number, length (2 bytes),
    /// payload, XOR of address..payload, 0xF0. Frames below are built by hand as the device sends them.
    /// </summary>
    public class BiopointProtocolTests
    {
        private static BiopointProtocol NewProtocol()
        {
            var config = new CommunicationConfig();
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 1 });
            return new BiopointProtocol(config);
        }

        internal static string Bcd(string digits)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < digits.Length; i += 2)
                sb.Append((char)Convert.ToInt32(digits.Substring(i, 2), 16));
            return sb.ToString();
        }

        internal static string Frame(char type, char number, string payload)
        {
            string body = "\x00\x01" + type + number + (char)(payload.Length / 256) + (char)(payload.Length % 256) + payload;
            int xor = 0;
            foreach (char c in body) xor ^= c;
            return "\xFE" + body + (char)xor + "\xF0";
        }

        private static string EncodeDateTimeRequest(BiopointProtocol protocol)
        {
            var message = MessageFactory.Create(new SetDateTimeDSTData { CurrentDate = new DateTime(2026, 1, 13, 15, 30, 45) });
            message.Address = 1;
            return protocol.EncodeMessage(message);
        }

        [Fact]
        public void EncodesRequestFrame()
        {
            string frame = EncodeDateTimeRequest(NewProtocol());

            Assert.Equal(Frame('\x04', (char)128, Bcd("13012615304500000000")), frame);
        }

        [Fact]
        public void DecodesAckOfTheRequest()
        {
            var protocol = NewProtocol();
            EncodeDateTimeRequest(protocol);

            BaseMessage message = protocol.DecodeMessage(Frame('`', (char)128, ""));

            var result = Assert.IsType<ResultData>(message.Data);
            Assert.Equal(ResultStatusType.Ack, result.Status);
        }

        [Fact]
        public void DecodesStatus()
        {
            // records 12 of 50000, credentials 34 of 10000, 16 digits, 13/01/26 15:30:45,
            // actuation 00, checker 00, direction 00, activated 01, controlled 00, firmware 0102
            string digits = "000012" + "050000" + "000034" + "010000" + "16" + "130126" + "153045" + "00" + "00" + "00" + "01" + "00" + "0102";

            var protocol = NewProtocol();
            var request = MessageFactory.Create(MessageType.InquireStatus);
            request.Address = 1;
            protocol.EncodeMessage(request);

            // the status is the answer to the request, under its number
            BaseMessage message = protocol.DecodeMessage(Frame('B', (char)128, Bcd(digits)));

            var status = Assert.IsType<StatusResponseData>(message.Data);
            Assert.Equal(12, status.RecordCount);
            Assert.Equal(34, status.CredentialCount);
            Assert.Equal(new DateTime(2026, 1, 13, 15, 30, 45), status.CurrentDateTime);
            Assert.True(status.Activated);
            Assert.False(status.ControlledAccess);
            Assert.Equal("0102", status.FirmwareVersion);
        }

        [Fact]
        public void DecodesAccessInquiry()
        {
            // badge 0000000000001234, inquiry 00, direction 00, function 02, finger 00, 13/01/26 15:30:45
            string digits = "0000000000001234" + "00" + "00" + "02" + "00" + "130126153045";

            BaseMessage message = NewProtocol().DecodeMessage(Frame('D', (char)6, Bcd(digits)));

            Assert.Equal(MessageType.InquireAccess, message.Type);
            var inquiry = Assert.IsType<InquireAccessData>(message.Data);
            Assert.Equal("0000000000001234", inquiry.Code);
            Assert.Equal("02", inquiry.Function);
            Assert.Equal(new DateTime(2026, 1, 13, 15, 30, 45), inquiry.DateAndTime);
        }

        [Fact]
        public void KeepsAFrameThatArrivesBehindADecodedOne()
        {
            var protocol = NewProtocol();
            EncodeDateTimeRequest(protocol);
            string inquiry = Frame('D', (char)6, Bcd("0000000000001234" + "00" + "00" + "02" + "00" + "130126153045"));

            // one read holds the ack and the first half of an access inquiry, the next read the rest
            BaseMessage ack = protocol.DecodeMessage(Frame('`', (char)128, "") + inquiry.Substring(0, 10));
            BaseMessage message = protocol.DecodeMessage(inquiry.Substring(10));

            Assert.IsType<ResultData>(ack.Data);
            Assert.Equal("0000000000001234", Assert.IsType<InquireAccessData>(message.Data).Code);
        }
    }
}
