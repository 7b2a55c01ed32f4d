// MonitorProveu's jobs (MP1-MP5) through FrmMain and Equipamento as the program joins them: the form
// runs on its own UI thread as under MonitorProveu.exe and gets the workstation commands as its socket
// passes them, on a Firebird database made afresh from 003's script (server on 127.0.0.1:3050,
// SYSDBA/masterkey, as .ci/run sets up), with the Proveu.Comunicador stand-in and the GymPass/TotalPass
// stand-in on 127.0.0.1:18089 (told about GymPass member GP-2001 and TotalPass CPF 11122233344).
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using Xunit;

namespace MonitorProveu.Tests
{
    public static class Program
    {
        // Entry point of the test exe: run once at start so the exe counts as the entry assembly.
        public static void Main() { }
    }

    public class Monitor : IDisposable
    {
        public const string Db = "/var/lib/firebird/3.0/data/proveu_tests.fdb";
        public const string Cs = "User=SYSDBA;Password=masterkey;Database=" + Db + ";DataSource=127.0.0.1;Port=3050;Charset=WIN1252;Pooling=false";
        public const int Porta = 17273, PortaPasses = 18089;
        public FrmMain Form;
        public PassServices.ServicoPasses Passes;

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
            Exec("UPDATE CONFIGURACOESGERAIS SET PORTA_PROVEU = " + Porta);
            string url = "http://127.0.0.1:" + PortaPasses;
            File.WriteAllText(Path.Combine(dir, "Termcontrol.ini"), "[Config_BD]\r\nStringConexao=127.0.0.1/3050:" + Db +
                "\r\n[GYMPASS]\r\nURL=" + url + "\r\n[TOTALPASS]\r\nURL=" + url + "\r\n");

            Passes = new PassServices.ServicoPasses(PortaPasses);
            Passes.AdicionarGympass("GP-2001", 7, "Musculacao");
            Passes.AdicionarTotalpass("11122233344");
            Passes.Iniciar();
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                Form = new FrmMain();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000), "the form did not open");
            Ui(() => { Form.IniciarComunicacao(); return 0; });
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

        public static int Count(string sql) => Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + sql));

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

        /// <summary>A workstation command, passed as the socket passes it.</summary>
        public void Comando(string cmd) => Form.onGetText(cmd, null);

        public Proveu.Comunicador.Terminal Terminal(int codigo) => Form.com.ListaEquipamentos[Form.GetEquipamento(codigo).vDadosTerminal.index];

        public void Dispose()
        {
            Passes.Parar();
        }
    }

    [CollectionDefinition("monitor")]
    public class MonitorCollection : ICollectionFixture<Monitor> { }

    [Collection("monitor")]
    public class MonitorTests
    {
        readonly Monitor m;
        public MonitorTests(Monitor monitor) { m = monitor; }

        [Fact]
        public void MP1_Start_OneConnectedEquipamentoPerProveuTerminal()
        {
            Assert.Equal(new[] { 2, 3 }, m.Form.ListaEquipamentos.Select(e => e.vDadosTerminal.Codigo).ToArray());
            Assert.All(m.Form.ListaEquipamentos, e => Assert.True(e.connectado));
            Assert.Equal(3, m.Terminal(3).Numero);
            Assert.Equal(new[] { "Online", "Online" }, m.Ui(() => m.Form.lvTerminais.Items.Cast<ListViewItem>().Select(i => i.SubItems[5].Text).ToArray()));
            using (var c = new TcpClient("127.0.0.1", Monitor.Porta)) Assert.True(c.Connected);
        }

        [Fact]
        public void MP2_Release_AllowedOpensDeniedRefuses()
        {
            m.Comando("7;2;E;0000000000001234;0;N");
            Assert.Equal(1, m.Terminal(2).Liberacoes.Last().Sentido);
            m.Comando("7;2;E;0000000000005678;0;N");
            Assert.Equal(0, m.Terminal(2).Liberacoes.Last().Sentido);
            Assert.Contains("BLOQUEADO", m.Terminal(2).Liberacoes.Last().Linha2);
        }

        [Fact]
        public void MP3_Collect_AuthorisedTurnedRecordsIntoHistorico()
        {
            DateTime t = DateTime.Today.AddDays(-1).AddSeconds(new Random().Next(80000));
            m.Terminal(2).RegistrarAcesso("0000000000005678", t, "E", 1, false, true);
            m.Terminal(2).RegistrarAcesso("0000000000001234", t, "S", 2, true, true);
            string onde = "HISTORICO WHERE TERMINAL = 2 AND ORIGEM = 'C' AND DATAHORA = '" + t.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            m.Comando("17;2");
            Assert.True(Monitor.Until(() => Monitor.Count(onde) > 0));
            Assert.Equal(1, Monitor.Count(onde + " AND PEDESTRE = 1 AND SENTIDO = 'S' AND ESTADO = 'L'"));
            Assert.Equal(1, Monitor.Count(onde));
            Assert.Empty(m.Terminal(2).Registros);
        }

        [Fact]
        public void MP4_ConfigurationAndList_SentToTheTerminal()
        {
            Monitor.Exec("UPDATE TERMINAIS_PROVEU SET SENHA = '4321' WHERE CODTERMINAL = 3");
            m.Comando("28;N;3;N");
            Assert.True(Monitor.Until(() => m.Terminal(3).Usuarios.Any(u => u.StartsWith("0000000000001234;PEDESTRE LIBERAD;"))));
            Assert.Equal("4321", m.Terminal(3).Configuracao["ParametrosGerais"]["SenhaEquipamento"]);
            Assert.True(Monitor.Until(() => Monitor.Count("TERMINAIS_PROVEU WHERE CODTERMINAL = 3 AND SENHA_ANTERIOR = '4321'") == 1));
        }

        [Fact]
        public void MP5_Send_DatabaseFirBecomesTerminalTemplate()
        {
            byte[] dedo = Enumerable.Range(0, 500).Select(i => (byte)(i * 13)).ToArray();
            string fir = Convert.ToBase64String(new byte[] { 1, 3 }.Concat(BitConverter.GetBytes(dedo.Length)).Concat(dedo).ToArray());
            Monitor.Exec("INSERT INTO DIGITAIS (CODIGO, CODPEDESTRE, CODDEDO, DIGITAL_VIRDI, ALTERADO) VALUES (901, 4, 0, '" + fir + "', 'S')");
            m.Comando("12;3;1");
            Assert.True(Monitor.Until(() => m.Terminal(3).Templates.ContainsKey("2002")));
            byte[] template = Convert.FromBase64String(m.Terminal(3).Templates["2002"].Single());
            Assert.Equal(800, template.Length);
            Assert.Equal(dedo, template.Take(500).ToArray());
        }

        [Fact]
        public void MP5_Receive_TupaTemplatesStoredForTheBadge()
        {
            string tpl = "TPL-" + Guid.NewGuid().ToString("N");
            m.Terminal(2).AdicionarTemplate("0000000000003001", tpl);
            m.Comando("11;2;S");
            Assert.True(Monitor.Until(() => Monitor.Count("DIGITAIS WHERE CODPEDESTRE = 5 AND CAST(CAMA_PROVEU AS VARCHAR(100)) = '" + tpl + "'") == 1));
            Assert.True(Monitor.Until(() => !m.Terminal(2).Templates.ContainsKey("3001")));
        }

        static string Ultimo(string tabela, int codAluno) =>
            (string)Monitor.Scalar("SELECT FIRST 1 STATUS FROM " + tabela + " WHERE CODALUNO = " + codAluno + " ORDER BY ID DESC");

        int Processa(string cracha, string sentido = "E")
        {
            Equipamento ter = m.Form.GetEquipamento(2);
            ter.LimpaDadosAcesso();
            ter.vDadosAcesso.Cracha = cracha;
            ter.vDadosAcesso.Sentido = sentido;
            FbConnection conn = MonitorBrivevan.Funcoes.NewFBConnection(m.Form.vConfigBanco.StringConnection, m.Form);
            Ixveren.RespostaCatraca r = new Ixveren.RespostaCatraca();
            string descsentido;
            int giro;
            int ret = ter.ProcessaAcesso(ref conn, ref r, out descsentido, out giro, 0);
            Ixveren.Functions.FinalizeConn(ref conn);
            return ret;
        }

        [Fact]
        public void GymPass_KnownMemberReleasedUnknownDenied()
        {
            Assert.Equal(0, Processa("0000000000002001"));
            Assert.Equal("L", Ultimo("GYMPASS_ACESSO", 3));
            Assert.Equal(19, Processa("0000000000002002"));
            Assert.Equal("B", Ultimo("GYMPASS_ACESSO", 4));
            int checagens = Monitor.Count("GYMPASS_ACESSO WHERE CODALUNO = 4");
            Assert.Equal(0, Processa("0000000000002002", "S"));
            Assert.Equal(checagens, Monitor.Count("GYMPASS_ACESSO WHERE CODALUNO = 4"));
        }

        [Fact]
        public void TotalPass_KnownMemberCheckedInUnknownDenied()
        {
            Assert.Equal(0, Processa("0000000000003001"));
            Assert.Equal("L", Ultimo("TOTALPASS_ACESSO", 5));
            Assert.Equal(19, Processa("0000000000003002"));
            Assert.Equal("B", Ultimo("TOTALPASS_ACESSO", 6));
        }
    }
}
