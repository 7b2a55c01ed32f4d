using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using Xunit;

namespace Provider.Tests
{
    public class CommunicationProviderTests
    {
        [Fact]
        public void ConnectsIDBoxToTheDeviceOnPort3000()
        {
            // other test assemblies may hold 127.0.0.1:3000 for a while: wait for the port
            var listener = new TcpListener(IPAddress.Loopback, 3000);
            for (int i = 0; ; i++)
            {
                try { listener.Start(); break; }
                catch (SocketException) when (i < 120) { Thread.Sleep(500); }
            }
            var connected = new ManualResetEventSlim();
            Exception error = new Exception("ConnectCompleted not raised");
            EventHandler<CommunicationCompletedEventArgs> onConnect = (s, e) => { error = e.Error; connected.Set(); };
            CommunicationProvider.Instance.ConnectCompleted += onConnect;
            var config = new CommunicationConfig
            {
                Id = 9001,
                Host = "127.0.0.1",
                HardwareType = ProtocolTypeEnum.IDBox,
                NetworkType = CommunicationTypeEnum.TCP,
                DefaultMessageType = DefaultMessageType.MefDif,
                OperationTimeout = 5000,
                CommunicationTimeout = 35000
            };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 1 });
            try
            {
                Assert.True(CommunicationProvider.Instance.AddCommunication(config));
                CommunicationProvider.Instance.Connect(config.Id);

                var accept = listener.AcceptTcpClientAsync();
                Assert.True(accept.Wait(10000), "no connection on 127.0.0.1:3000");
                Assert.True(connected.Wait(10000), "ConnectCompleted not raised");
                Assert.Null(error);
                accept.Result.Close();
            }
            finally
            {
                CommunicationProvider.Instance.ConnectCompleted -= onConnect;
                CommunicationProvider.Instance.RemoveCommunication(config.Id);
                listener.Stop();
            }
        }

        [Fact]
        public void SaveFirmwareAndFaceConfirmationRaiseTheirCompletedEvents()
        {
            var config = new CommunicationConfig { Id = 9002, Host = "127.0.0.1", NetworkType = CommunicationTypeEnum.TCP };
            config.HardwareConfigs.Add(new HardwareConfig { Id = 1, Address = 1 });
            CommunicationCompletedEventArgs saved = null, confirmed = null;

            var terminal = new CM3Communication(config);
            terminal.SaveFirmwareOnTerminalCompleted += (s, e) => saved = e;
            terminal.SaveFirmwareOnTerminal(1);
            Assert.NotNull(saved);

            var controller = (Communication)Activator.CreateInstance(typeof(Communication).Assembly.GetType("JaltaRen.Communication.Provider.AccessControllerCommunication"), config);
            controller.ConfirmAnswerToTheFaceAcCompleted += (s, e) => confirmed = e;
            controller.ConfirmAnswerToTheFaceAc(1, null, null);
            Assert.NotNull(confirmed?.Error);
        }
    }
}
