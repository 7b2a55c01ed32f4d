using System.Collections.Generic;
using System.Linq;
using System.Text;
using JaltaRen.SharedTypes.DTO;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using JaltaRen.SharedTypes.ImportProcess;
using Xunit;

namespace SharedTypes.Tests
{
    public class HelperTests
    {
        public class Row
        {
            public long FileLineNumber { get; set; }
            public string Name { get; set; }
            public int Code { get; set; }
        }

        [Fact]
        public void ProcessData_ConvertsLinesAndListsTheBadOne()
        {
            var fields = new Dictionary<int, FieldParameter>
            {
                { 0, new FieldParameter { Name = FieldParameter.CONST_FIELD_NAME_FILE_LINE_NUMBER } },
                { 1, new FieldParameter { Name = "Name" } },
                { 2, new FieldParameter { Name = "Code" } },
            };
            var process = new ProcessData(ProcessDataTypeEnum.SeparatedBy, ';', "#", fields);

            var rows = process.ConvertToObjectList<Row>(new StringBuilder("#name;code\r\n Ana ;7\r\nBob;x\r\nCid;9\r\n"), out var errors);

            Assert.Equal(new[] { "Ana", "Cid" }, rows.Select(r => r.Name));
            Assert.Equal(new[] { 7, 9 }, rows.Select(r => r.Code));
            Assert.Equal(new long[] { 1, 3 }, rows.Select(r => r.FileLineNumber));
            Assert.Equal(new long[] { 2 }, errors.Keys);
        }

        [Fact]
        public void Crc16_GivesTheArcCheckValue()
        {
            var crc = new Crc16Helpers();
            Assert.Equal(0xBB3D, crc.ComputeChecksum(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void SerializationHelper_RoundTrips()
        {
            var bytes = SerializationHelper.Serialize(new CommandResult { Id = 42.5m, Status = CommandResultStatusEnum.PersonBlocked });
            var back = SerializationHelper.Deserialize<CommandResult>(bytes);
            Assert.Equal(42.5m, back.Id);
            Assert.Equal(CommandResultStatusEnum.PersonBlocked, back.Status);
        }

        [Fact]
        public void EnumResourceHelper_GivesTheTextAndParsesItBack()
        {
            var text = EnumResourceHelper.GetLocalizedName(MessageItemTypeEnum.EntranceAccessGranted);
            Assert.Equal("Entrance access granted", text);
            Assert.Equal(MessageItemTypeEnum.EntranceAccessGranted, EnumResourceHelper.ParseLocalizedName<MessageItemTypeEnum>(text));
        }

        [Fact]
        public void BridgeDictionary_MapsEnumAndDeviceCodeBothWays()
        {
            var table = BridgeDictionary.LoadMappingTypeProtocolValue<BatchAccessTypeEnum>(ProtocolTypeEnum.QUABETROCop);
            Assert.Equal(4, table.Count);
            Assert.Equal(2, BridgeDictionary.GetValueFromEnum(ProtocolTypeEnum.LiNet, BatchAccessTypeEnum.AccessGrantedWithRegisterGrantedWhenFull));
            Assert.Equal(BatchAccessTypeEnum.AccessGrantedWithRegisterGrantedWhenFull, BridgeDictionary.GetEnumFromValue<BatchAccessTypeEnum>(ProtocolTypeEnum.Cop, 2));
            // The same option has another code on another protocol.
            Assert.Equal(0, BridgeDictionary.GetValueFromEnum(ProtocolTypeEnum.BioPointII, BatchAccessTypeEnum.AccessGrantedWithRegisterGrantedWhenFull));
        }
    }
}
