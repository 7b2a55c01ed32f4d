using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Ini;
using Ixveren;
using Proveu.Comunicador;
using SocketMgr;

namespace MonitorProveu
{
    /// <summary>
    /// Monitor of the Proveu terminals, modelled on FrmMainBrivevan: reads Termcontrol.ini and the
    /// database, creates one Equipamento per Proveu terminal (the TERMINAIS rows with a
    /// TERMINAIS_PROVEU row that FrmMainBrivevan does not take) and the Proveu communicator with
    /// them, and runs the workstation commands on them.
    /// </summary>
    public partial class FrmMain : Form
    {
        public SocketManager ServidorEstacoes;
        public ConfigBanco vConfigBanco;
        public ConfigGerais vConfigGerais;
        public bool Monitorando = false;
        public bool Debug = false;
        public int portaComandos = 7273;
        public List<Equipamento> ListaEquipamentos = new List<Equipamento>();
        public Comunicador com;
        public ReconhecimentoRemoto reconhecimentoRemoto;
        int totalDigitaisRRD = 0;
        const string sqlTerminais = " FROM TERMINAIS T INNER JOIN TERMINAIS_PROVEU P ON P.CODTERMINAL = T.CODTERMINAL WHERE (T.EMOPERACAO = 'S') AND NOT ";

        public FrmMain()
        {
            InitializeComponent();
        }

        public void AddLog(string msg)
        {
            try
            {
                if (rtlog.InvokeRequired)
                {
                    rtlog.BeginInvoke((MethodInvoker)(() =>
                    {
                        AddLog(msg);
                    }));
                }
                else
                {
                    msg = "[" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + "] " + msg + Environment.NewLine;
                    rtlog.AppendText(msg);
                    rtlog.SelectionStart = rtlog.Text.Length;
                    rtlog.ScrollToCaret();
                    if (Debug)
                    {
                        try
                        {
                            string dir = Functions.getExePath() + "Logs\\";
                            if (!System.IO.Directory.Exists(dir))
                                System.IO.Directory.CreateDirectory(dir);
                            string sArquivo = dir + "MonitorProveu" + DateTime.Now.Date.ToString("yyyy_MM_dd") + "_" + this.portaComandos.ToString() + ".txt";
                            using (StreamWriter sw = File.AppendText(sArquivo))
                            {
                                sw.Write(msg);
                            }
                        }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Fingerprints just stored in DIGITAIS for the remote recognition: counted on the status bar.
        /// </summary>
        public void AddDigitalRRD(List<int> lst)
        {
            if (lst == null || lst.Count == 0) return;
            totalDigitaisRRD += lst.Count;
            AddLog(lst.Count.ToString() + " digital(is) incluída(s) no reconhecimento remoto.");
            this.BeginInvoke((MethodInvoker)(() =>
            {
                toolStripStatusLabelRRD.Text = "RRD: " + totalDigitaisRRD.ToString() + " digital(is) incluída(s)";
            }));
        }

        public string getMensagemPersonalizada(Ixveren.RespostaCatraca r, Equipamento ter, ref FbConnection conn)
        {
            string mensagem = "";
            if (vConfigGerais.iFitness)
            {
                mensagem = ter.RetornaMensagemVencimento(ter.vDadosAcesso.CodigoPedestre, ref conn);
                if (mensagem.Trim() == "")
                {
                    mensagem = ter.RetornaMensagemExame(ter.vDadosAcesso.Cracha, ref conn);
                }
            }

            if (mensagem.Trim() != "")
            {
                mensagem = Ixveren.Functions.RPad(mensagem, 32, ' ');
                r.linha1 = mensagem.Substring(0, 16);
                r.linha2 = mensagem.Substring(16, 16);
            }
            return mensagem;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            statusStrip1.Items[0].Text = "Versão: " + Constantes.VersaoSistema;
            toolStripStatusLabelRRD.Text = "";
            this.Text = "Módulo de Comunicação com os Equipamentos PROVEU";
            if (Ixveren.Functions.GetidxParam("/min") > 0)
            {
                this.WindowState = FormWindowState.Minimized;
            }
            vConfigBanco = new ConfigBanco();
            vConfigGerais = new ConfigGerais();

            Debug = Ixveren.Functions.GetidxParam("/debug") > 0;
            if (!Debug)
            {
                try
                {
                    IniFile iniFile = new IniFile(Ixveren.Functions.getExePath() + "Termcontrol.ini");
                    Debug = iniFile.IniReadValue("DEBUG", "DEBUG_MONITORPROVEU") == "1";
                }
                catch
                {
                }
            }
            string v = vConfigBanco.StringConnection.ToUpper();
            vConfigGerais.iControl = v.Contains("DBACESSO.FDB");
            vConfigGerais.iClube = v.Contains("DBICLUBE.FDB");
            vConfigGerais.iFitness = v.Contains("DBIFITNESS.FDB");
            FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, this);
            this.SetConfigs(ref conn);
            Ixveren.Functions.FinalizeConn(ref conn);
            reconhecimentoRemoto = new ReconhecimentoRemoto(this, vConfigBanco.StringConnection, Constantes.ModeloVirdi);
            MontaLista();
            ServidorEstacoes = new SocketMgr.SocketManager(1024, portaComandos);
            ServidorEstacoes.ClientConnected += new SocketMgr.ClientC(OnClientConnect);
            ServidorEstacoes.ReceivedMessage += new SocketMgr.ReceivedM(onGetText);
            ServidorEstacoes.Host();
            ServidorEstacoes.StartLisenClients();
            AddLog("Aguardando comandos na porta " + portaComandos.ToString());
            if (this.vConfigGerais.pooling_automatico)
            {
                this.IniciarComunicacao();
            }
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Monitorando = false;
            try
            {
                ServidorEstacoes.StopLisenClients();
                ServidorEstacoes.Stop();
                ServidorEstacoes.Dissconnect();
            }
            catch { }
        }

        public void SetConfigs(ref FbConnection conn)
        {
            string sAuxCamposAlerta = "";
            if (!vConfigGerais.iControl)
            {
                sAuxCamposAlerta = "MSGINADIMPLENCIA, ALERTADIASVENCIMENTO, MSGALERTAVENCIMENTO, ALERTAR_DATA_COMPLETA, DIAS_EXAME, ";
            }
            else
            {
                sAuxCamposAlerta = "MENSAGEM_BLOQ_NAO_GRATA, ";
            }
            FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "select CODIGO, " + sAuxCamposAlerta + " PRODUTO, HAB_MENSAGEM_GERAL, DTINICIO, DTFIM, LINHA1, LINHA2, " +
                " CRACHAMESTRE, NUMSERIE, LICENCA, TEMPOAGUARDOTERMINAL, POOLING_AUTOMATICO, PORTA_PROVEU, PROCESSA_GYMPASS, GYMPASS_GYM_NUMBER, GYMPASS_BEARER_TOKEN, " +
                " PROCESSA_TOTALPASS, TOTALPASS_CHAVE_API, TOTALPASS_NSERIE from configuracoesgerais", true);
            if (dr != null)
            {
                if (!vConfigGerais.iControl)
                {
                    vConfigGerais.msginadimplencia = dr["MSGINADIMPLENCIA"].ToString();
                    vConfigGerais.alertadiasvencimento = Ixveren.Functions.StrToIntDef(dr["alertadiasvencimento"].ToString(), 0);
                    vConfigGerais.msgalertavencimento = dr["msgalertavencimento"].ToString();
                    vConfigGerais.alertar_data_completa = dr["alertar_data_completa"].ToString();
                    vConfigGerais.dias_exame = Ixveren.Functions.StrToIntDef(dr["DIAS_EXAME"].ToString(), 0);
                }
                else
                {
                    string s = dr["MENSAGEM_BLOQ_NAO_GRATA"].ToString();
                    if (!string.IsNullOrEmpty(s))
                    {
                        s = s.PadRight(32, ' ');
                        vConfigGerais.msgNaoGrataL1 = s.Substring(0, 16);
                        vConfigGerais.msgNaoGrataL2 = s.Substring(16, 16);
                    }
                }
                vConfigGerais.produto = dr["produto"].ToString();
                vConfigGerais.numserie = dr["numserie"].ToString();
                vConfigGerais.licenca = dr["licenca"].ToString();
                vConfigGerais.tempoaguardoterminal = Ixveren.Functions.StrToIntDef(dr["tempoaguardoterminal"].ToString(), 10);
                if (vConfigGerais.tempoaguardoterminal < 5) { vConfigGerais.tempoaguardoterminal = 5; }
                vConfigGerais.hab_mensagem_geral = dr["HAB_MENSAGEM_GERAL"].ToString();
                vConfigGerais.dtinicio = Ixveren.Functions.StrToDate(dr["dtinicio"].ToString());
                vConfigGerais.dtfim = Ixveren.Functions.StrToDate(dr["dtfim"].ToString());
                vConfigGerais.linha1 = dr["linha1"].ToString();
                vConfigGerais.linha2 = dr["linha2"].ToString();
                vConfigGerais.crachamestre = dr["CRACHAMESTRE"].ToString();
                vConfigGerais.pooling_automatico = dr["POOLING_AUTOMATICO"].ToString() == "S";
                vConfigGerais.ProcessaGymPass = dr["PROCESSA_GYMPASS"].ToString() == "S";
                vConfigGerais.GYMPASS_GYM_NUMBER = dr["GYMPASS_GYM_NUMBER"].ToString();
                vConfigGerais.GYMPASS_BEARER_TOKEN = dr["GYMPASS_BEARER_TOKEN"].ToString();
                vConfigGerais.ProcessaTotalPass = dr["PROCESSA_TOTALPASS"].ToString() == "S";
                vConfigGerais.Chave_api = dr["TOTALPASS_CHAVE_API"].ToString();
                vConfigGerais.Nserie = dr["TOTALPASS_NSERIE"].ToString();
                if (Ixveren.Functions.GetidxParam("/porta") <= 0)
                {
                    portaComandos = Ixveren.Functions.StrToIntDef(dr["PORTA_PROVEU"].ToString(), 7273);
                }
                Ixveren.Functions.CloseReader(ref dr);
            }
        }

        private void MontaLista()
        {
            lvTerminais.Items.Clear();
            FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
            FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT T.CODTERMINAL, T.DESCRICAO, T.ENDERECOIP, T.MODELOTERMINAL, T.LOCALIZACAO" + sqlTerminais + Constantes.FiltroTer + " ORDER BY T.CODTERMINAL", true);
            if (dr != null)
            {
                do
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = dr["codterminal"].ToString();
                    item.SubItems.Add(dr["descricao"].ToString());
                    item.SubItems.Add(dr["MODELOTERMINAL"].ToString());
                    item.SubItems.Add(dr["LOCALIZACAO"].ToString());
                    item.SubItems.Add(dr["ENDERECOIP"].ToString());
                    item.SubItems.Add("Offline");
                    lvTerminais.Items.Add(item);
                }
                while (dr.Read());
                Ixveren.Functions.CloseReader(ref dr);
            }
            Ixveren.Functions.FinalizeConn(ref conn);
        }

        private void btnIniciar_Click(object sender, EventArgs e)
        {
            IniciarComunicacao();
        }

        private void btnParar_Click(object sender, EventArgs e)
        {
            Desconectar();
        }

        public void IniciarComunicacao()
        {
            if (!this.btnIniciar.Enabled)
            {
                return;
            }
            Desconectar();
            Monitorando = true;
            btnIniciar.Enabled = false;
            btnParar.Enabled = false;
            MontaLista();
            AddLog("Comunicação iniciada");
            FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
            SetConfigs(ref conn);
            ListaEquipamentos.Clear();
            com = new Comunicador();
            FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT T.CODTERMINAL, T.SOFTWARE, T.ENDERECOIP, T.CONTROLA_REFEITORIO, T.MODELOTERMINAL, T.SENTIDO_OPERACAO, T.ACESSO_DEDUTIVO, T.LOCALIZACAO, P.SENHA, P.SENHA_ANTERIOR" + sqlTerminais + Constantes.FiltroTer + " ORDER BY T.CODTERMINAL", false);
            if (dr != null)
            {
                while (dr.Read())
                {
                    Equipamento ter = new Equipamento(vConfigBanco, vConfigGerais, this);
                    ter.vDadosTerminal.Codigo = Convert.ToInt32(dr["CODTERMINAL"].ToString());
                    ter.vDadosTerminal.IP = dr["ENDERECOIP"].ToString();
                    ter.vDadosTerminal.SentidoOperacao = dr["SENTIDO_OPERACAO"].ToString();
                    ter.vDadosTerminal.Software = dr["SOFTWARE"].ToString();
                    ter.vDadosTerminal.Localizacao = dr["LOCALIZACAO"].ToString();
                    ter.vDadosTerminal.AcessoDedutivo = dr["ACESSO_DEDUTIVO"].ToString();
                    ter.vDadosTerminal.ModeloTerminal = dr["MODELOTERMINAL"].ToString();
                    ter.vDadosTerminal.controla_refeitorio = dr["CONTROLA_REFEITORIO"].ToString();
                    ter.vDadosTerminal.senha = dr["SENHA"].ToString();
                    ter.vDadosTerminal.senhaAnterior = dr["SENHA_ANTERIOR"].ToString();
                    ter.vDadosTerminal.index = com.AdicionarEquipamento(ter.vDadosTerminal.Codigo, ter.vDadosTerminal.IP);
                    ListaEquipamentos.Add(ter);
                }
                Ixveren.Functions.CloseReader(ref dr);
            }
            Ixveren.Functions.FinalizeConn(ref conn);
            foreach (Equipamento ter in ListaEquipamentos)
            {
                // The terminal still has the previous password until a configuration is accepted.
                string senha = ter.vDadosTerminal.senhaAnterior != "" ? ter.vDadosTerminal.senhaAnterior : ter.vDadosTerminal.senha;
                int ret = com.ListaEquipamentos[ter.vDadosTerminal.index].Conectar(senha);
                ter.connectado = ret == 0;
                if (!ter.connectado) AddLog("Terminal " + ter.vDadosTerminal.Codigo.ToString() + ": " + Funcoes.getDescErro(ret));
                else AddLog("Terminal " + ter.vDadosTerminal.Codigo.ToString() + " conectado");
                AtualizaLista(ter.connectado, ter.vDadosTerminal.Codigo.ToString());
            }
            btnIniciar.Enabled = false;
            btnParar.Enabled = true;
            Monitorando = true;
        }

        private void Desconectar()
        {
            Monitorando = false;
            btnParar.Enabled = false;
            ListaEquipamentos.Clear();
            com = null;
            AtualizaLista(false, "0");
            btnParar.Enabled = false;
            btnIniciar.Enabled = true;
        }

        public void AtualizaLista(Boolean status, string numeroTerminal)
        {
            try
            {
                if (lvTerminais.InvokeRequired)
                {
                    lvTerminais.BeginInvoke((MethodInvoker)(() =>
                    {
                        AtualizaLista(status, numeroTerminal);
                    }));
                }
                else
                {
                    foreach (ListViewItem vItem in lvTerminais.Items)
                    {
                        if (numeroTerminal == "0" ||
                            Convert.ToInt32(vItem.Text) == Ixveren.Functions.StrToIntDef(numeroTerminal, 0))
                        {
                            vItem.SubItems[5].Text = status ? "Online" : "Offline";
                            if (!status)
                                Funcoes.EnviaMsgTermControl(Constantes.TER_OFFLINE, Convert.ToInt32(vItem.Text), 0);
                            else
                                Funcoes.EnviaMsgTermControl(Constantes.TER_ONLINE, Convert.ToInt32(vItem.Text), 0);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public Equipamento GetEquipamento(int numeroEquipamento)
        {
            foreach (Equipamento eq in ListaEquipamentos)
            {
                if (eq.vDadosTerminal.Codigo == numeroEquipamento)
                {
                    return eq;
                }
            }
            return null;
        }

        public void OnClientConnect(System.Net.Sockets.TcpClient Client)
        {
            this.AddLog("Cliente conectado: " + Client.Client.RemoteEndPoint.ToString());
        }

        /// <summary>
        /// Runs a terminal job on the form's thread for each terminal the command names (0 = all),
        /// or tells the workstations that communication is stopped.
        /// </summary>
        void ExecutaNosTerminais(int iTerminal, Action<Equipamento> job, Action depois = null)
        {
            this.BeginInvoke((MethodInvoker)(() =>
            {
                if (!this.Monitorando)
                {
                    ServidorEstacoes.SendMessageToAllClients("11;A Comunicação com os terminais está parada.");
                    return;
                }
                foreach (Equipamento ter in ListaEquipamentos.ToArray())
                {
                    if (ter.vDadosTerminal.Codigo == iTerminal || iTerminal == 0)
                    {
                        job(ter);
                    }
                }
                if (depois != null) depois();
            }));
        }

        bool Tupa(Equipamento ter)
        {
            return ter.vDadosTerminal.ModeloTerminal.Contains("Tupã");
        }

        public void onGetText(string Message, System.Net.Sockets.TcpClient FromClient)
        {
            System.Console.WriteLine(Message);
            string[] strMsgRecebida = Message.Split(';');
            int comando = Ixveren.Functions.StrToIntDef(strMsgRecebida[0], -1);
            int iTerminal = strMsgRecebida.Length > 1 ? Ixveren.Functions.StrToIntDef(strMsgRecebida[1], 0) : 0;
            if (comando == Constantes.skt_STATUS_ALL_TER)
            {
                foreach (Equipamento var in this.ListaEquipamentos)
                {
                    if (var.connectado)
                        Funcoes.EnviaMsgTermControl(Constantes.TER_ONLINE, var.vDadosTerminal.Codigo, 0);
                    else
                        Funcoes.EnviaMsgTermControl(Constantes.TER_OFFLINE, var.vDadosTerminal.Codigo, 0);
                }
            }
            else if (comando == Constantes.skt_INICIA_POOLING)
            {
                this.BeginInvoke((MethodInvoker)(() => { if (!this.Monitorando && this.btnIniciar.Enabled) IniciarComunicacao(); }));
            }
            else if (comando == Constantes.skt_FINALIZA_POOLING)
            {
                this.BeginInvoke((MethodInvoker)(() => { if (this.Monitorando && this.btnParar.Enabled) Desconectar(); }));
            }
            else if (comando == Constantes.skt_COLETA)
            {
                ExecutaNosTerminais(iTerminal, ter => ter.ColetaDados(com, false));
            }
            else if (comando == Constantes.skt_ATUALIZA_CONFIG)
            {
                ExecutaNosTerminais(iTerminal, ter => AddLog(ter.AtualizaConfiguracoes(com, false, false, false)));
            }
            else if (comando == Constantes.skt_RECEBE_DIGITAIS)
            {
                bool apagar = strMsgRecebida.Length > 2 && strMsgRecebida[2] == "S";
                ExecutaNosTerminais(iTerminal, ter =>
                {
                    ServidorEstacoes.SendMessageToAllClients("11;Socilitação das digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                    ter.ReceberDigitais(com, apagar);
                });
            }
            else if (comando == Constantes.skt_ENVIA_DIGITAIS)
            {
                int iTodosAlterados = strMsgRecebida.Length > 2 ? Ixveren.Functions.StrToIntDef(strMsgRecebida[2], 0) : 0;
                List<string> campos = new List<string>();
                ExecutaNosTerminais(iTerminal, ter =>
                {
                    ServidorEstacoes.SendMessageToAllClients("11;Socilitação das digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                    if (Tupa(ter)) ter.Envia_Remove_DigitaisProveu2(0, false, com);
                    else ter.Envia_Remove_DigitaisProveu(0, false, com);
                    if (!campos.Contains(ter.getCampoDigital())) campos.Add(ter.getCampoDigital());
                }, () =>
                {
                    // The fingerprints sent (of the models of the terminals named) are no longer changed.
                    if (iTodosAlterados != 0) return;
                    FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
                    foreach (string campo in campos)
                    {
                        Ixveren.Functions.ExecuteUpdate(ref conn, "UPDATE DIGITAIS SET ALTERADO = 'N' WHERE ALTERADO = 'S' AND " + campo + " IS NOT NULL");
                    }
                    Ixveren.Functions.FinalizeConn(ref conn);
                });
            }
            else if (comando == Constantes.skt_REMOVE_DIGITAL_INATIVOS)
            {
                ExecutaNosTerminais(iTerminal, ter =>
                {
                    if (Tupa(ter)) ter.Envia_Remove_DigitaisProveu2(0, true, com);
                    else ter.Envia_Remove_DigitaisProveu(0, true, com);
                });
            }
            else if (comando == Constantes.skt_REMOVE_DIGITAL)
            {
                string cardID = strMsgRecebida.Length > 2 ? strMsgRecebida[2] : "";
                ExecutaNosTerminais(iTerminal, ter =>
                {
                    ServidorEstacoes.SendMessageToAllClients("11;Excluir digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                    FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
                    string nome;
                    int codPedestre = ter.GetCodPedestreFromCracha(cardID, out nome, ref conn);
                    Ixveren.Functions.FinalizeConn(ref conn);
                    if (codPedestre <= 0) ServidorEstacoes.SendMessageToAllClients("11;Crachá não cadastrado no sistema " + cardID);
                    else if (Tupa(ter)) ter.Envia_Remove_DigitaisProveu2(codPedestre, false, com);
                    else ter.Envia_Remove_DigitaisProveu(codPedestre, false, com);
                });
            }
            else if (comando == Constantes.skt_ENVIARLISTAOFF)
            {
                try
                {
                    if (this.Monitorando)
                    {
                        bool apagar = (strMsgRecebida[1] == "S");
                        string terminais = strMsgRecebida[2];
                        string[] listaTerminais = terminais.Split(',');
                        bool excluir = (strMsgRecebida[3] == "S");
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            foreach (Equipamento ter in ListaEquipamentos.ToArray())
                            {
                                if (ter.connectado &&
                                    (Array.IndexOf(listaTerminais, ter.vDadosTerminal.Codigo.ToString()) >= 0 || terminais == "0"))
                                {
                                    ServidorEstacoes.SendMessageToAllClients("11;Atualizando lista cadastral no equipamento " + ter.vDadosTerminal.Codigo.ToString());
                                    ServidorEstacoes.SendMessageToAllClients("11;" + ter.AtualizaConfiguracoes(com, false, !excluir, apagar));
                                }
                            }
                        }));
                    }
                    else
                    {
                        ServidorEstacoes.SendMessageToAllClients("11;A Comunicação com os terminais está parada.");
                    }
                }
                catch (Exception ex)
                {
                    AddLog("skt_ENVIARLISTAOFF " + ex.Message);
                }
            }
            else if (comando == Constantes.skt_LIBERA_TERMINAL)
            {
                int ter = 1;
                if (strMsgRecebida.Length > 1)
                {
                    ter = Ixveren.Functions.StrToIntDef(strMsgRecebida[1], 1);
                }
                string sentido = "E";
                if (strMsgRecebida.Length > 2)
                {
                    sentido = strMsgRecebida[2];
                }
                string crachaEntrada = "";
                if (strMsgRecebida.Length > 3)
                {
                    crachaEntrada = strMsgRecebida[3];
                }
                string tipoPedestre = "";
                if (strMsgRecebida.Length > 4)
                {
                    tipoPedestre = strMsgRecebida[4];
                }
                string operadorLogado = "N";
                if (strMsgRecebida.Length > 5)
                {
                    operadorLogado = strMsgRecebida[5];
                }
                if (sentido != "S" && sentido != "E" && sentido != "I")
                {
                    sentido = "E";
                }
                Equipamento equipamento = GetEquipamento(ter);
                if (equipamento != null && com != null)
                {
                    equipamento.LiberaTerminal(com, crachaEntrada, sentido, Ixveren.Functions.StrToIntDef(tipoPedestre, 0), operadorLogado);
                }
            }
        }
    }
}
