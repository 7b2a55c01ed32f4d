// MonitorBrivevan's jobs (MB1-MB6) through FrmMainBrivevan and Equipamento as the program joins
// them: the form runs on its own UI thread as under MonitorBrivevan.exe, on a Firebird database made
// afresh from 003's script (server on 127.0.0.1:3050, SYSDBA/masterkey, as .ci/run sets up) and a
// Biopoint device stand-in listening on 127.0.0.3:3000 (terminal 1 points there). Needs MONO_IOMAP=all.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using Xunit;

namespace MonitorBrivevan.Tests
{
    public static class Program
    {
        // Entry point of the test exe: run once at start so the exe counts as the entry assembly.
        public static void Main() { }
    }

    public class Monitor : IDisposable
    {
        public const string Db = "/var/lib/firebird/3.0/data/brivevan_tests.fdb";
        public const string Cs = "User=SYSDBA;Password=masterkey;Database=" + Db + ";DataSource=127.0.0.1;Port=3050;Charset=WIN1252;Pooling=false";
        public const int Porta = 17272, PortaControlador = 18837;
        public FrmMainBrivevan Form;
        public BiopointDevice.Device Device;
        public readonly StringWriter DeviceLog = new StringWriter();

        public Monitor()
        {
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(Program).Assembly.Location);
            string dir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            try { FbConnection.DropDatabase(Cs); } catch { }
            FbConnection.CreateDatabase(Cs, 16384, true, true);
            var script = new FbScript(File.ReadAllText(Path.Combine(dir, "brivevan.sql"), Encoding.UTF8));
            script.Parse();
            using (var c = new FbConnection(Cs))
            {
                c.Open();
                var batch = new FbBatchExecution(c);
                batch.AppendSqlStatements(script);
                batch.Execute(true);
            }
            Exec("UPDATE CONFIGURACOESGERAIS SET PORTA_BRIVEVAN = " + Porta + ", PORTACONTROLADOR = '" + PortaControlador + "', DIAS_EXAME = 10",
                 "UPDATE TERMINAIS SET ENDERECOIP = '127.0.0.3' WHERE CODTERMINAL = 1",
                 "INSERT INTO PEDESTRES (CODIGO, NOME, CRACHA, ATIVO) VALUES (11, 'PEDESTRE INATIVO', '0000000000004321', 'N')",
                 "INSERT INTO CRACHAS (CRACHA, STATUS) VALUES ('0000000000004321', 'H')",
                 "INSERT INTO TERMINAIS_PEDESTRES (CODTERMINAL, CODPEDESTRE) VALUES (1, 11)",
                 "INSERT INTO DIGITAIS (CODIGO, CODPEDESTRE, CODDEDO, DIGITAL_MD5705, ALTERADO) VALUES (1, 1, 0, 'AAECAwQF', 'S')",
                 "INSERT INTO DIGITAIS (CODIGO, CODPEDESTRE, CODDEDO, DIGITAL_MD5705, ALTERADO) VALUES (11, 11, 0, 'BgcICQoL', 'S')");
            File.WriteAllText(Path.Combine(dir, "Termcontrol.ini"), "[Config_BD]\r\nStringConexao=127.0.0.1/3050:" + Db + "\r\n");

            Device = new BiopointDevice.Device(IPAddress.Parse("127.0.0.3"), 3000, 1, 1000, DeviceLog);
            Device.Start();
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                Form = new FrmMainBrivevan();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000), "the form did not open");
        }

        public static void Exec(params string[] sqls)
        {
            using (var c = new FbConnection(Cs))
            {
                c.Open();
                foreach (string sql in sqls)
                    using (var cmd = new FbCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var c = new FbConnection(Cs))
            {
                c.Open();
                using (var cmd = new FbCommand(sql, c)) return cmd.ExecuteScalar();
            }
        }

        public static bool Until(Func<bool> done, int ms = 20000)
        {
            for (int t = 0; t < ms; t += 100)
            {
                if (done()) return true;
                Thread.Sleep(100);
            }
            return done();
        }

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Click(string button) => Ui(() => { ((Button)Form.Controls.Find(button, true)[0]).PerformClick(); return 0; });

        public string Log()
        {
            lock (DeviceLog) return DeviceLog.ToString();
        }

        /// <summary>An access inquiry at the device, a second after the last frame.</summary>
        public bool Inquire(string badge)
        {
            Thread.Sleep(1000);
            return Device.Inquire(badge);
        }

        /// <summary>Iniciar, then waits until terminal 1 is online.</summary>
        public Equipamento Started()
        {
            if (!Form.Monitorando) Click("btnInciar");
            Assert.True(Until(() => Form.ListaEquipamentos.Count == 1 && Form.ListaEquipamentos[0].connectado), "terminal 1 not online");
            return Form.ListaEquipamentos[0];
        }

        public void Dispose()
        {
            Device.Stop();
        }
    }

    [CollectionDefinition("monitor")]
    public class MonitorCollection : ICollectionFixture<Monitor> { }

    [Collection("monitor")]
    public class MonitorTests
    {
        readonly Monitor m;
        public MonitorTests(Monitor monitor) { m = monitor; }

        static int Count(string where) => Convert.ToInt32(Monitor.Scalar("SELECT COUNT(*) FROM HISTORICO WHERE " + where));

        [Fact]
        public void MB1_Start_ListsTerminalsAndServesWorkstations()
        {
            Assert.Equal(new[] { "1" }, m.Ui(() => m.Form.lvTerminais.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            Assert.Equal("127.0.0.3", m.Ui(() => m.Form.lvTerminais.Items[0].SubItems[4].Text));
            Assert.Equal(Monitor.Porta, m.Form.portaComandos);
            using (var c = new TcpClient("127.0.0.1", Monitor.Porta)) Assert.True(c.Connected);
        }

        [Fact]
        public void MB2_IniciarParar_TerminalOnlineThenOffline()
        {
            m.Started();
            Assert.True(Monitor.Until(() => m.Ui(() => m.Form.lvTerminais.Items[0].ImageIndex) == 0));
            m.Click("btnParar");
            Assert.False(m.Form.Monitorando);
            Assert.Empty(m.Form.ListaEquipamentos);
            Assert.Equal(1, m.Ui(() => m.Form.lvTerminais.Items[0].ImageIndex));
            Assert.True(Monitor.Until(() => m.Log().TrimEnd().EndsWith("Software desconectado")));
        }

        [Fact]
        public void MB3_Status_ShowsTheDeviceStatusBox()
        {
            m.Started();
            m.Ui(() => { m.Form.lvTerminais.Items[0].Selected = true; return 0; });
            string text = "";
            // One request at a time: while the terminal is busy the box shows that error instead; ask again.
            for (int i = 0; i < 10 && !text.StartsWith("Status "); i++)
            {
                m.Click("button1");
                Form box = null;
                Assert.True(Monitor.Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Invoke((MethodInvoker)box.Close);
                Assert.True(Monitor.Until(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")));
            }
            Assert.StartsWith("Status ", text);
            Assert.Contains("Tipo de acionamento = ", text);
        }

        [Fact]
        public void MB4_Inquiry_GrantedWrittenAtEndDeniedWrittenAtOnce()
        {
            m.Started();
            string desde = DateTime.Now.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
            Assert.True(m.Inquire("1234"), m.Log());
            Assert.Matches("resposta 0[23] .*ENTRADA LIBERADA", m.Log().Split('\n').Last(l => l.Contains("resposta")));
            // Written once, when the device reports the end of access.
            Assert.True(Monitor.Until(() => Count("PEDESTRE = 1 AND ORIGEM = 'T' AND DATAHORA >= '" + desde + "'") == 1), m.Log());

            Assert.True(m.Inquire("5678"), m.Log());
            Assert.Contains("PEDESTRE BLOQUEADO", m.Log().Split('\n').Last(l => l.Contains("resposta")));
            Assert.True(Monitor.Until(() => Count("PEDESTRE = 2 AND ESTADO = 'B' AND MSGERRO = 'Pedestre Bloqueado'") == 1));
        }

        [Fact]
        public void MB4_UnknownBadge_DeniedAsNotRegistered()
        {
            m.Started();
            Assert.True(m.Inquire("9999"), m.Log());
            Assert.Contains("NAO CADASTRADO", m.Log().Split('\n').Last(l => l.Contains("resposta")));
            Assert.True(Monitor.Until(() => Count("CRACHA = '0000000000009999' AND ESTADO = 'B' AND MSGERRO = 'Não cadastrado'") >= 1));
        }

        [Fact]
        public void MB4_ExamDueWithinDiasExame_Warns()
        {
            Equipamento ter = m.Started();
            Monitor.Exec("INSERT INTO PEDESTRES (CODIGO, NOME, CRACHA, ATIVO, VENCIMENTO_EXAME_MEDICO) VALUES (12, 'PEDESTRE EXAME', '0000000000004444', 'S', '"
                + DateTime.Now.Date.AddDays(3).ToString("yyyy-MM-dd") + "')");
            using (var conn = new FbConnection(Monitor.Cs))
            {
                conn.Open();
                var c = conn;
                Assert.Equal("EX. MED. VENCE 3 DIAS", ter.RetornaMensagemExame("0000000000004444", ref c).Trim());
            }
        }

        [Fact]
        public void Functions_GeneratorAdvances()
        {
            using (var conn = new FbConnection(Monitor.Cs))
            {
                conn.Open();
                var c = conn;
                int first = Ixveren.Functions.IncrementaFromGenarator(ref c, "GEN_TOTALPASS_ACESSO");
                Assert.True(first > 0);
                Assert.Equal(first + 1, Ixveren.Functions.IncrementaFromGenarator(ref c, "GEN_TOTALPASS_ACESSO"));
            }
        }

        [Fact]
        public void MB5_CollectedRecord_WrittenAndConfirmed()
        {
            Equipamento ter = m.Started();
            var when = new DateTime(2026, 1, 2, 8, 30, 0);
            var data = new CollectRecordData { BlockNumber = 1 };
            data.Records.Add(new RecordVO { Code = "0000000000001234", AccessDateTime = when, AccessEvent = AccessEventType.RegisteredInput });
            // a terminal that sends the badge without its leading zeros
            data.Records.Add(new RecordVO { Code = "1234", AccessDateTime = when.AddMinutes(1), AccessEvent = AccessEventType.RegisteredOutput });
            var e = new CommunicationCompletedEventArgs(null, false, null, ter.config.Id, ter.hardwareConfig.Id, data, new ControlData((char)77, 0));
            typeof(FrmMainBrivevan).GetMethod("OnCollectRecord", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m.Form, new object[] { null, e });
            Assert.Equal(1, Count("PEDESTRE = 1 AND ORIGEM = 'C' AND SENTIDO = 'E' AND DATAHORA = '2026-01-02 08:30:00'"));
            Assert.Equal(1, Count("PEDESTRE = 1 AND ORIGEM = 'C' AND SENTIDO = 'S' AND DATAHORA = '2026-01-02 08:31:00'"));
            Assert.True(Monitor.Until(() => m.Log().Contains("Ack] nº 77")));
        }

        [Fact]
        public void MB6_WorkstationCommands()
        {
            var controlador = new TcpListener(IPAddress.Loopback, Monitor.PortaControlador);
            controlador.Start();
            try
            {
                m.Started();
                using (var c = new TcpClient("127.0.0.1", Monitor.Porta))
                {
                    var w = new StreamWriter(c.GetStream(), Encoding.Default) { AutoFlush = true, NewLine = "\r\n" };
                    var r = new StreamReader(c.GetStream(), Encoding.Default);
                    c.ReceiveTimeout = 30000;
                    // The monitor ends each message with CR alone.
                    Func<string> linha = () => { var b = new StringBuilder(); int ch; while ((ch = r.Read()) != '\r') b.Append((char)ch); return b.ToString(); };
                    Func<string, string> ate = fim => { string l; while (!(l = linha()).Contains(fim)) { } return l; };

                    w.WriteLine("10");
                    w.WriteLine("7;1;E;0000000000001234");
                    using (var s = controlador.AcceptTcpClient())
                        Assert.StartsWith("165;10;01;", new StreamReader(s.GetStream()).ReadLine());
                    Assert.True(Monitor.Until(() => m.Log().Contains("[18 ")));
                    Thread.Sleep(500); // the terminal takes one request at a time: its ack ends this one

                    w.WriteLine("28;N;1;N");
                    ate("Envio de lista concluído no terminal 1");
                    Assert.Contains("[01 ", m.Log());

                    w.WriteLine("11;1");
                    ate("11;Não há nenhuma nova digital cadastrada.");

                    w.WriteLine("12;1;0");
                    string r12 = ate("1/1 - Crachá");
                    Assert.True(r12.Contains("Crachá 0000000000001234 terminal 1 Digital enviada com sucesso!"), r12 + "\n" + m.Log());
                    ate("Envio de digitais concluído no terminal 1");
                    Assert.True(Monitor.Until(() => Convert.ToInt32(Monitor.Scalar("SELECT COUNT(*) FROM DIGITAIS WHERE ALTERADO = 'S' AND CODIGO = 1")) == 0));

                    w.WriteLine("13;1");
                    string r13 = ate("1/1 - Crachá");
                    Assert.True(r13.Contains("Crachá 0000000000004321 terminal 1 digital excluída com sucesso"), r13 + "\n" + m.Log());

                    w.WriteLine("9;1;1234");
                    Assert.Contains("Crachá 1234 terminal 1 digital excluída com sucesso", ate("1/1 - Crachá"));

                    w.WriteLine("1");
                    Assert.True(Monitor.Until(() => !m.Form.Monitorando), "1 did not stop");
                    w.WriteLine("0");
                    Assert.True(Monitor.Until(() => m.Form.Monitorando), "0 did not start");
                }
            }
            finally
            {
                controlador.Stop();
            }
        }
    }
}
