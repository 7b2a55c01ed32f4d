using System.Reflection;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace Provider.Tests
{
    /// <summary>
    /// CM3 general configuration: records of group, item, length in digit pairs and value, written by
    /// SetGeneralConfig and read back from the extended status the terminal sends.
    /// </summary>
    public class CM3ProtocolTests
    {
        [Fact]
        public void HiddenEncryptionModeReadsBackAsWritten()
        {
            var config = new CommunicationConfig();
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 1 });
            var protocol = new CM3Protocol(config);
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

            string record = (string)typeof(CM3Protocol).GetMethod("SetEncryptionParameters", flags)
                .Invoke(protocol, new object[] { new SetGeneralConfigData { EncryptionType = EncryptionTypeEnum.Hidden1 } });
            var status = new ExtendedStatusResponseData();
            typeof(CM3Protocol).GetMethod("DecodeMessageData", flags, null, new[] { typeof(ExtendedStatusResponseData), typeof(string), typeof(char) }, null)
                .Invoke(protocol, new object[] { status, Util.ConvertStringToBCD("00" + record), 'x' });

            Assert.Equal(EncryptionTypeEnum.Hidden1, status.EncryptionType);
        }
    }
}
