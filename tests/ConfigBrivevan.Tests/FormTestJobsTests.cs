using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using BiopointDevice;
using Xunit;

namespace ConfigBrivevan.Tests
{
    /// <summary>
    /// One test per job of the tool (CB1-CB12): the Biopoint device stand-in listens on
    /// port 3000 (own loopback address, so other tests' devices on 127.0.0.1:3000 do not collide),
    /// FormTest runs in its own process (Harness) connected to it, and each test checks the frame
    /// the device received and the line the form's Completed handler wrote.
    /// </summary>
    public class FormTestJobsTests
    {
        const string DeviceIp = "127.0.0.12";

        class JobRun
        {
            public string Device;
            public string Output;
        }

        static JobRun Run(string job, Action<Device, Func<string>> whileRunning = null, string address = DeviceIp)
        {
            var log = new StringWriter();
            var device = new Device(IPAddress.Parse(DeviceIp), 3000, 1, 300, log);
            device.Start();
            var output = new System.Text.StringBuilder();
            try
            {
                string exe = new Uri(typeof(Harness).Assembly.CodeBase).LocalPath; // not the shadow copy
                var start = new ProcessStartInfo("mono", $"--debug \"{exe}\" {address} 1 {job}")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = Path.GetDirectoryName(exe),
                };
                using (var process = Process.Start(start))
                {
                    process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    whileRunning?.Invoke(device, () => { lock (output) return output.ToString(); });
                    if (!process.WaitForExit(60000))
                        process.Kill();
                    process.WaitForExit();
                }
            }
            finally
            {
                device.Stop();
            }
            lock (log)
                return new JobRun { Device = log.ToString(), Output = output.ToString() };
        }

        [Fact]
        public void CB1_ConnectsOnStart_DisconnectsReconnects_AndClearsTheList()
        {
            var run = Run("CB1");

            Assert.Contains("BEFORE ID: 1 - Desconectado com sucesso", run.Output);
            Assert.Contains("BEFORE ID: 1 - Status: Comunicando com o equipamento", run.Output);
            Assert.Equal(2, run.Device.Split(new[] { "Software conectado" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("CLEARED 0", run.Output);
            Assert.Contains("DONE", run.Output);
        }

        [Fact]
        public void CB1_AnAddressThatFailsTheChecks_OpensTheFormWithNothingConnected()
        {
            var run = Run("NONE", address: "192.168.0");

            Assert.Contains("BOX Formato do endereço IP inválido.", run.Output);
            Assert.Contains("TIMEOUT", run.Output);
            Assert.DoesNotContain("Software conectado", run.Device);
        }

        [Fact]
        public void CB2_ActivateOrDeactivate_SendsTheChoices()
        {
            var run = Run("CB2");

            Assert.Contains("ativado=00 acesso controlado=00", run.Device);
            Assert.Contains("LINE ID: 1 - Comando ativa/desativa equip. - Sucesso", run.Output);
        }

        [Fact]
        public void CB3_AddSupervisor_RefusesAnEmptyCard_ThenSendsIt()
        {
            var run = Run("CB3");

            Assert.Contains("BOX É necessário preencher o código do cartão", run.Output);
            Assert.Contains("supervisor 00000000000000004455 senha 000123 permissões 02", run.Device);
            Assert.Contains("LINE ID: 1 - Comando programa supervisor - Sucesso", run.Output);
        }

        [Fact]
        public void CB4_ClearSupervisors_AfterYes()
        {
            var run = Run("CB4");

            Assert.Contains("BOX Deseja realmente remover todos os supervisores do equipamento?", run.Output);
            Assert.Contains("[11 Limpa supervisores]", run.Device);
            Assert.Contains("LINE Limpa programação de supervisor - Sucesso", run.Output);
        }

        [Fact]
        public void CB5_BarCardEncryption_EightDigits()
        {
            var run = Run("CB5");

            Assert.Contains("-> criptografia 010123456789000000000000000110", run.Device);
            Assert.Contains("LINE ID: 1 - Comando criptografia cart. bar. - Sucesso", run.Output);
        }

        [Fact]
        public void CB6_ClearProgramming_MessagesAndFunctions()
        {
            var run = Run("CB6");

            Assert.Contains("[14 Limpa funções e mensagens de sistema]", run.Device);
            Assert.Contains("LINE ID: 1 - Limpa programação de funções e sistema - Sucesso", run.Output);
        }

        [Fact]
        public void CB7_Status_ShowsTheDevicesStatusBox()
        {
            var run = Run("CB7");

            Assert.Contains("[24 Solicita status]", run.Device);
            Assert.Contains("LINE ID: 1 - Comando solicita status - Sucesso", run.Output);
            // The title is the type as the enum prints it: IDBox shares its value with the other Biopoint names.
            Assert.Contains("BOX Status " + JaltaRen.SharedTypes.Enums.ProtocolTypeEnum.IDBox, run.Output);
            Assert.Contains("Ativação = terminal ativado", run.Output);
        }

        [Fact]
        public void CB8_GeneralConfig_SendsTheDialogsValues()
        {
            var run = Run("CB8");

            Assert.Contains("acionamento 09 tempo 0300 entrada 04 saída 02 dígitos 12 verificador 01 sentido 01", run.Device);
            Assert.Contains("LINE ID: 1 - Comando parâm. diversos - Sucesso", run.Output);
        }

        [Fact]
        public void CB9_ClearFingerprints_WithCredentials()
        {
            var run = Run("CB9");

            Assert.Contains("[CE Limpa digitais]", run.Device);
            Assert.Contains("-> opção 01", run.Device);
            Assert.Contains("LINE ID: 1 - Limpa programação de digital - Sucesso", run.Output);
        }

        [Fact]
        public void CB10_MessageList_ShowsProgressAndCompletion()
        {
            var run = Run("CB10");

            Assert.Contains("item 01 código 08 texto \"Bem vindo ao clube  \"", run.Device);
            Assert.Contains("item 01 código 16 texto \"Tempo esgotado      \"", run.Device);
            Assert.Contains("LINE ID: 1 - Mensagem 2 de 2 processada.", run.Output);
            Assert.Contains("LINE ID: 1 - Comando inclui lista de mensagens - Sucesso", run.Output);
        }

        [Fact]
        public void CB11_ReadingCardConfig_ReadsTheCfgFile()
        {
            var run = Run("CB11");

            Assert.Contains("[06 Configuração de leitura]", run.Device);
            Assert.Contains("parâmetros 207001022170010121710102217201", run.Device);
            Assert.Contains("LINE ID: 1 - Comando configuração de leitura - Sucesso", run.Output);
        }

        [Fact]
        public void CB12_AccessInquiry_IsAnsweredAsTheFormDecides()
        {
            var run = Run("CB12", (device, output) =>
            {
                var until = DateTime.Now.AddSeconds(30);
                while (!output().Contains("READY") && DateTime.Now < until)
                    Thread.Sleep(100);
                device.Inquire("12345");
            });

            Assert.Contains("-> resposta 01 bip 05 mensagem \"    Manutencao      \"", run.Device);
            Assert.Contains("-> [A]", run.Device);
            Assert.Contains("LINE ID: 1 - Acesso bloqueado", run.Output);
        }
    }
}
