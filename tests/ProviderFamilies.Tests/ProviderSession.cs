using System;
using System.Threading;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace ProviderFamilies.Tests
{
    /// <summary>Catches one raise of a provider event: subscribe Handler, then Wait.</summary>
    public sealed class EventCatcher
    {
        private readonly ManualResetEvent raised = new ManualResetEvent(false);
        public CommunicationCompletedEventArgs Args { get; private set; }

        public void Handler(object sender, CommunicationCompletedEventArgs e)
        {
            if (Args != null) return;
            Args = e;
            raised.Set();
        }

        public CommunicationCompletedEventArgs Wait(string what, int timeout = 5000)
        {
            Assert.True(raised.WaitOne(timeout), what + " not raised");
            return Args;
        }
    }

    /// <summary>A caller's use of CommunicationProvider: a TCP channel to the test's device on 127.0.0.1.</summary>
    public static class ProviderSession
    {
        public static CommunicationConfig Config(int id, ProtocolTypeEnum type, int address = 1)
        {
            var config = new CommunicationConfig
            {
                Id = id,
                Host = DeviceListener.Host,
                HardwareType = type,
                NetworkType = CommunicationTypeEnum.TCP,
                DefaultMessageType = DefaultMessageType.MefDif,
                OperationTimeout = 3000,
                CommunicationTimeout = 35000
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = address });
            return config;
        }

        /// <summary>AddCommunication + Connect; the device accepts and ConnectCompleted is raised without error.</summary>
        public static void Connect(CommunicationConfig config, DeviceListener device)
        {
            var connected = new EventCatcher();
            CommunicationProvider.Instance.ConnectCompleted += connected.Handler;
            try
            {
                Assert.True(CommunicationProvider.Instance.AddCommunication(config));
                CommunicationProvider.Instance.Connect(config.Id);
                device.Accept();
                Assert.Null(connected.Wait("ConnectCompleted").Error);
            }
            finally
            {
                CommunicationProvider.Instance.ConnectCompleted -= connected.Handler;
            }
        }

        public static void Remove(int id)
        {
            if (!CommunicationProvider.Instance.ContainsKey(id)) return;
            CommunicationProvider.Instance.Disconnect(id);
            CommunicationProvider.Instance.RemoveCommunication(id);
        }
    }
}
