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
            var codes = new System.Collections.Concurrent.BlockingCollection<string>();
            EventHandler<CommunicationCompletedEventArgs> onInquiry = (s, e) => codes.Add(((JaltaRen.Communication.Messages.InquireAccessData)e.MessageData).Code);
            CommunicationProvider.Instance.InquireAccess += onInquiry;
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

                // two access inquiries in one read
                string frames = BiopointProtocolTests.Frame('D', (char)6, BiopointProtocolTests.Bcd("0000000000001234" + "00" + "00" + "02" + "00" + "130126153045"))
                    + BiopointProtocolTests.Frame('D', (char)7, BiopointProtocolTests.Bcd("0000000000005678" + "00" + "00" + "02" + "00" + "130126153046"));
                accept.Result.GetStream().Write(Array.ConvertAll(frames.ToCharArray(), c => (byte)c), 0, frames.Length);
                Assert.True(codes.TryTake(out string first, 10000), "InquireAccess not raised");
                Assert.True(codes.TryTake(out string second, 10000), "InquireAccess not raised for the second");
                Assert.Equal(new[] { "0000000000001234", "0000000000005678" }, new[] { first, second });
                accept.Result.Close();
            }
            finally
            {
                CommunicationProvider.Instance.InquireAccess -= onInquiry;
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
