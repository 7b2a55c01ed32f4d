// Stand-in for the Proveu terminal SDK (Proveu.Comunicador: the communicator and the terminals it
// drives), written from what 004 MonitorProveu's Equipamento calls. Each terminal keeps its users,
// configuration, fingerprint templates and access records in memory. What a terminal holds comes
// only from what it was given: the monitor's files (AtualizarEquipamento), template calls, and
// RegistrarAcesso / AdicionarTemplate (or lines dropped in ProveuStandIn/<terminal>.txt beside the
// program, read at each call) for what a person does at the terminal.
// Return codes are the SDK's: 0 ok, 103 nothing to update, 132 no fingerprints, 135 biometric
// management not active, 36 not connected, 144 no records to collect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Proveu.Comunicador
{
    public class Comunicador
    {
        public List<Terminal> ListaEquipamentos = new List<Terminal>();

        /// <summary>Adds a terminal and returns its index in ListaEquipamentos.</summary>
        public int AdicionarEquipamento(int numero, string ip)
        {
            ListaEquipamentos.Add(new Terminal(numero));
            return ListaEquipamentos.Count - 1;
        }
    }

    public class Terminal
    {
        public const int RETORNO_OK = 0;
        public const int SEM_ATUALIZACAO = 103;
        public const int SEM_DIGITAIS = 132;
        public const int MODO_GB_NAO_ATIVADO = 135;
        public const int NAO_CONECTADO = 0x24;
        public const int NENHUM_REGISTRO = 0x90;

        public class Registro
        {
            public string Cracha;
            public DateTime DataHora;
            public string Sentido;
            public int Leitor;
            public bool Autorizado;
            public bool Girou;
        }

        public class Liberacao
        {
            public int Sentido;
            public string Linha1;
            public string Linha2;
            public int Tempo;
        }

        public int Numero { get; private set; }
        public bool Conectado { get; private set; }
        public bool GerenciamentoBiometrico { get; private set; }
        public List<string> Usuarios = new List<string>();
        public Dictionary<string, Dictionary<string, string>> Configuracao = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, List<string>> Templates = new Dictionary<string, List<string>>();
        public List<Registro> Registros = new List<Registro>();
        public List<Liberacao> Liberacoes = new List<Liberacao>();
        int nsr = 0;
        readonly object trava = new object();

        public Terminal(int numero)
        {
            Numero = numero;
        }

        static string PastaPrograma()
        {
            Assembly a = Assembly.GetEntryAssembly();
            return a != null ? Path.GetDirectoryName(a.Location) : AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        }

        static string Chave(string cracha)
        {
            string c = (cracha ?? "").Trim().TrimStart('0');
            return c == "" ? "0" : c;
        }

        /// <summary>A person passing (or being refused) at the terminal.</summary>
        public void RegistrarAcesso(string cracha, DateTime dataHora, string sentido, int leitor, bool autorizado, bool girou)
        {
            lock (trava) Registros.Add(new Registro { Cracha = cracha, DataHora = dataHora, Sentido = sentido, Leitor = leitor, Autorizado = autorizado, Girou = girou });
        }

        /// <summary>A finger enrolled at the terminal.</summary>
        public void AdicionarTemplate(string cracha, string template)
        {
            lock (trava)
            {
                string k = Chave(cracha);
                if (!Templates.ContainsKey(k)) Templates[k] = new List<string>();
                Templates[k].Add(template);
            }
        }

        // Lines "R;badge;yyyy-MM-dd HH:mm:ss;E|S;reader;authorised S/N;turned S/N" and "D;badge;template".
        void LerEntrada()
        {
            string f = Path.Combine(Path.Combine(PastaPrograma(), "ProveuStandIn"), Numero + ".txt");
            if (!File.Exists(f)) return;
            foreach (string linha in File.ReadAllLines(f))
            {
                string[] v = linha.Split(';');
                if (v[0] == "R" && v.Length >= 7)
                    RegistrarAcesso(v[1], DateTime.Parse(v[2], System.Globalization.CultureInfo.InvariantCulture), v[3], int.Parse(v[4]), v[5] == "S", v[6] == "S");
                else if (v[0] == "D" && v.Length >= 3)
                    AdicionarTemplate(v[1], v[2]);
            }
            File.Delete(f);
        }

        public int Conectar(string senha)
        {
            Conectado = true;
            return RETORNO_OK;
        }

        int Estado(bool exigeGerenciamento)
        {
            LerEntrada();
            if (!Conectado) return NAO_CONECTADO;
            if (exigeGerenciamento && !GerenciamentoBiometrico) return MODO_GB_NAO_ATIVADO;
            return RETORNO_OK;
        }

        public int AtivarGerencimentoBiometrico()
        {
            int r = Estado(false);
            if (r == RETORNO_OK) GerenciamentoBiometrico = true;
            return r;
        }

        public int DesativarGerencimentoBiometrico()
        {
            int r = Estado(false);
            GerenciamentoBiometrico = false;
            return r;
        }

        /// <summary>Badges holding templates (without leading zeros) and their template counts.</summary>
        public int ListarUsuariosBiometria(out KeyValuePair<string, string>[] lista)
        {
            lista = new KeyValuePair<string, string>[0];
            int r = Estado(true);
            if (r != RETORNO_OK) return r;
            lock (trava)
            {
                lista = Templates.Where(t => t.Value.Count > 0).Select(t => new KeyValuePair<string, string>(t.Key, t.Value.Count.ToString())).ToArray();
            }
            return lista.Length == 0 ? SEM_DIGITAIS : RETORNO_OK;
        }

        public int LerTemplatesUsuario(string cracha, out string[] templates)
        {
            templates = null;
            int r = Estado(true);
            if (r != RETORNO_OK) return r;
            List<string> l;
            lock (trava)
            {
                if (!Templates.TryGetValue(Chave(cracha), out l) || l.Count == 0) return SEM_DIGITAIS;
                templates = l.ToArray();
            }
            return RETORNO_OK;
        }

        public int ExcluirTemplatesUsuario(string cracha)
        {
            int r = Estado(true);
            if (r != RETORNO_OK) return r;
            lock (trava) return Templates.Remove(Chave(cracha)) ? RETORNO_OK : SEM_DIGITAIS;
        }

        public int GravarTemplatesUsuario(string cracha, ref string[] arquivos)
        {
            int r = Estado(true);
            if (r != RETORNO_OK) return r;
            lock (trava) Templates[Chave(cracha)] = new List<string>(arquivos);
            return RETORNO_OK;
        }

        /// <summary>
        /// Writes DigitaisExportadas.bin in the program folder: per badge Int32 badge, byte count,
        /// Int16 template size, then the templates.
        /// </summary>
        public int ExportarDigitais(bool exibeForm)
        {
            int r = Estado(false);
            if (r != RETORNO_OK) return r;
            lock (trava)
            {
                if (!Templates.Any(t => t.Value.Count > 0)) return SEM_DIGITAIS;
                using (BinaryWriter w = new BinaryWriter(File.Create(PastaPrograma() + "\\DigitaisExportadas.bin")))
                {
                    foreach (KeyValuePair<string, List<string>> t in Templates)
                    {
                        List<byte[]> l = t.Value.Select(s => Convert.FromBase64String(s)).ToList();
                        if (l.Count == 0) continue;
                        w.Write(int.Parse(t.Key));
                        w.Write((byte)l.Count);
                        w.Write((short)l[0].Length);
                        foreach (byte[] b in l) w.Write(b);
                    }
                }
            }
            return RETORNO_OK;
        }

        /// <summary>
        /// Takes what the monitor left in the folder (the folder string ends with its separator):
        /// Configuracao.ini, Usuarios.prv and Digitais.bin (a record with count 0 removes the badge).
        /// </summary>
        public int AtualizarEquipamento(string pasta, bool exibeForm)
        {
            int r = Estado(false);
            if (r != RETORNO_OK) return r;
            bool houve = false;
            lock (trava)
            {
                if (File.Exists(pasta + "Configuracao.ini"))
                {
                    houve = true;
                    string secao = "";
                    foreach (string linha in File.ReadAllLines(pasta + "Configuracao.ini", Encoding.Default))
                    {
                        string s = linha.Trim();
                        if (s.StartsWith("[") && s.EndsWith("]")) secao = s.Substring(1, s.Length - 2);
                        else if (s.Contains("="))
                        {
                            if (!Configuracao.ContainsKey(secao)) Configuracao[secao] = new Dictionary<string, string>();
                            Configuracao[secao][s.Substring(0, s.IndexOf('='))] = s.Substring(s.IndexOf('=') + 1);
                        }
                    }
                }
                if (File.Exists(pasta + "Usuarios.prv"))
                {
                    houve = true;
                    Usuarios = File.ReadAllLines(pasta + "Usuarios.prv", Encoding.GetEncoding(1252)).ToList();
                }
                if (File.Exists(pasta + "Digitais.bin"))
                {
                    houve = true;
                    using (BinaryReader br = new BinaryReader(File.OpenRead(pasta + "Digitais.bin")))
                    {
                        while (br.BaseStream.Position < br.BaseStream.Length)
                        {
                            string k = Chave(br.ReadInt32().ToString());
                            int qtd = br.ReadByte();
                            int tam = br.ReadInt16();
                            if (qtd == 0) { Templates.Remove(k); continue; }
                            List<string> l = new List<string>();
                            for (int i = 0; i < qtd; i++) l.Add(Convert.ToBase64String(br.ReadBytes(tam)));
                            Templates[k] = l;
                        }
                    }
                }
            }
            Console.WriteLine("Terminal " + Numero + ": " + Usuarios.Count + " usuario(s), " + Templates.Count + " cracha(s) com digitais, senha " + (Configuracao.ContainsKey("ParametrosGerais") && Configuracao["ParametrosGerais"].ContainsKey("SenhaEquipamento") ? Configuracao["ParametrosGerais"]["SenhaEquipamento"] : ""));
            return houve ? RETORNO_OK : SEM_ATUALIZACAO;
        }

        /// <summary>
        /// Writes the records held, one a line: badge;yyyy-MM-dd;HH:mm:ss;sequence;turn (0 = turned);
        /// reader;direction;authorised (0 = yes), and clears them.
        /// </summary>
        public int ColetarRegistros(string pasta, string arquivo, bool exibeForm)
        {
            int r = Estado(false);
            if (r != RETORNO_OK) return r;
            lock (trava)
            {
                if (Registros.Count == 0) return NENHUM_REGISTRO;
                if (!Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
                using (StreamWriter w = new StreamWriter(pasta + arquivo, false, Encoding.Default))
                {
                    foreach (Registro g in Registros)
                    {
                        w.WriteLine(g.Cracha + ";" + g.DataHora.ToString("yyyy-MM-dd") + ";" + g.DataHora.ToString("HH:mm:ss") + ";" + (++nsr) + ";"
                            + (g.Girou ? "0" : "1") + ";" + g.Leitor + ";" + g.Sentido + ";" + (g.Autorizado ? "0" : "1"));
                    }
                }
                Registros.Clear();
            }
            return RETORNO_OK;
        }

        /// <summary>Opens the turnstile (sentido 1 entry, 2 exit, 3 either, 0 refuse) showing two lines.</summary>
        public int LiberarAcesso(int sentido, string linha1, string linha2, int tempo)
        {
            int r = Estado(false);
            if (r != RETORNO_OK) return r;
            lock (trava) Liberacoes.Add(new Liberacao { Sentido = sentido, Linha1 = linha1, Linha2 = linha2, Tempo = tempo });
            Console.WriteLine("Terminal " + Numero + " display [" + linha1 + "|" + linha2 + "] sentido " + sentido);
            return RETORNO_OK;
        }
    }
}
