using System;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using Xunit;

namespace Communication.Tests
{
    public class MessageFactoryTests
    {
        [Fact]
        public void CreateGivesTheRegisteredTypeDataAndTimeout()
        {
            var message = MessageFactory.Create(MessageType.CLEAR_ALL_PROGRAMMING);

            Assert.Equal(MessageType.ClearAllProgramming, message.Type);
            Assert.IsType<ClearAllProgrammingData>(message.Data);
            Assert.True(message.IsSoftwareControl);
            Assert.Equal(180000, message.CustomTimeout);
        }

        [Fact]
        public void CreateFromDataKeepsThePayloadAndFindsItsType()
        {
            var data = new AccessResponseData();
            var message = MessageFactory.Create(data);
            message.SetControlData(new ControlData('7', 3));

            Assert.Equal(MessageType.AccessResponse, message.Type);
            Assert.Same(data, message.Data);
            Assert.False(message.IsSoftwareControl);
            Assert.Equal('7', message.GetControlData().Number);
            Assert.Equal(3, message.GetControlData().NetworkId);
        }

        /// <summary>Two names of one value in the registry would make every lookup of it throw.</summary>
        [Fact]
        public void EveryMessageTypeHasAtMostOneRegistryEntry()
        {
            foreach (MessageType type in Enum.GetValues(typeof(MessageType)))
                MessageHelper.GetMessageInfo(type);
        }
    }
}
