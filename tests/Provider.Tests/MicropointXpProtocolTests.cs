using System.Linq;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using Xunit;

namespace Provider.Tests
{
    /// <summary>
    /// MicropointXp frame: 0xFE, address (BCD), type, number, length, data, XOR of address..data
    /// (low 7 bits), 0xF0.
    /// </summary>
    public class MicropointXpProtocolTests
    {
        private static string Frame(char type, char number, string data)
        {
            string body = "\x02" + type + number + (char)data.Length + data;
            return "\xFE" + body + (char)(body.Aggregate(0, (x, c) => x ^ c) & 0x7F) + "\xF0";
        }

        [Fact]
        public void TwoFramesOfOneReadAreReturnedInTurn()
        {
            var config = new CommunicationConfig();
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 2 });
            var protocol = new MicropointXpProtocol(config);

            // status polls: a record waiting, then none
            BaseMessage first = protocol.DecodeMessage(Frame('B', '\x05', "\x01\x00") + Frame('B', '\x06', "\x00\x00"));
            BaseMessage second = protocol.DecodeMessage("");

            Assert.True(Assert.IsType<EmptyData>(first.Data).ExistsRecord);
            Assert.False(Assert.IsType<EmptyData>(second.Data).ExistsRecord);
        }
    }
}
