/*
 * Runs a Windows Forms monitor that talks to access-control terminals through the
 * CommunicationProvider singleton, answers their online access inquiries, stores offline records
 * and fingerprints in a Firebird database, and relays commands that client stations send over a
 * local TCP socket server. FrmMain_Load reads settings, fills the terminal list view and starts
 * the socket server. IniciarComunicacao then builds one Equipamento per active terminal row and
 * connects it, and Desconectar tears them all down again. Provider events find their terminal in
 * ListaEquipamentos by communication id or by hardware id, open their own database connection, and
 * report through AddLog or SendMessageToAllClients. A ten-second timer reconnects terminals marked
 * as offline while Monitorando is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Ini;
using Ixveren;
using Functions = Ixveren.Functions;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using SocketMgr;

namespace MonitorBrivevan
{
    public partial class FrmMainBrivevan : System.Windows.Forms.Form
    {

        /// <summary>
        /// UI-thread synchronization context, captured in the constructor. OnInquireStatusCompleted
        /// posts its message boxes through it, because provider events are not assumed to arrive on
        /// the UI thread.
        /// </summary>
        System.Threading.SynchronizationContext _context;
        /// <summary>
        /// Socket server for client stations, created and started in FrmMain_Load on portaComandos.
        /// Many provider handlers broadcast progress through it, so it has to exist before any
        /// terminal communication starts.
        /// </summary>
        public SocketManager ServidorEstacoes;
        private string dirAtual;
        /// <summary>
        /// Database settings object, created in FrmMain_Load. Its StringConnection is used for
        /// every per-event connection and also sets the product flags in vConfigGerais.
        /// </summary>
        public ConfigBanco vConfigBanco;
        /// <summary>
        /// General settings, filled by SetConfigs from the configuracoesgerais table. The same
        /// instance is passed to every Equipamento built in IniciarComunicacao, so a later
        /// SetConfigs call changes what existing terminals see.
        /// </summary>
        public ConfigGerais vConfigGerais;
        /// <summary>
        /// True between IniciarComunicacao and Desconectar or form close. OnInquireAccess returns
        /// without answering when it is false, most socket commands refuse to act, and timer1_Tick
        /// only reconnects while it is true.
        /// </summary>
        public bool Monitorando = false;
        /// <summary>
        /// Set from the /debug argument or from a DEBUG key in the ini file next to the executable.
        /// It gates most detailed log lines and the copy of the log that AddLog writes to disk.
        /// </summary>
        public bool Debug = false;
        DateTime dataLog = DateTime.Now.Date;
        /// <summary>
        /// Port of the socket server for client stations. It is 7272 by default and replaced by the
        /// database column PORTA_BRIVEVAN unless a /porta argument is present. It is also part of
        /// the debug log file name, so instances on different ports write to separate files.
        /// </summary>
        public int portaComandos = 7272;
        /// <summary>
        /// Counts access inquiries so that OnInquireAccess can clear the Firebird connection pools
        /// periodically. With the reset rule there, the pools are cleared on the 11th inquiry, the
        /// 22nd, and so on.
        /// </summary>
        public int TotalAcesso = 0;
        int[] acaoEvento = new int[8] { 3, 3, 3, 3, 3, 3, 3, 3 };
        /// <summary>
        /// Terminals of the current session, in CODTERMINAL order, with communication ids 1..n.
        /// IniciarComunicacao fills it and Desconectar empties it. GetEquipamento and
        /// GetEquipamentoById search it linearly and return the first match.
        /// </summary>
        public List<Equipamento> ListaEquipamentos = new List<Equipamento>();

        /// <summary>
        /// Controls created and laid out by InitializeComponent in the designer part of this class.
        /// lvTerminais and toolStripStatusLabelRRD are public while the rest stay private.
        /// </summary>
        private Panel panel1;
        private Button btnInciar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ColumnHeader chTerminal;
        private ColumnHeader chDescricao;
        private ImageList imageList1;
        private ColumnHeader chModelo;
        private ColumnHeader chLocalizacao;
        private ColumnHeader chIP;
        private Button btnParar;
        private RichTextBox rtlog;
        private Panel panel2;
        private System.Windows.Forms.Label label1;
        public ListView lvTerminais;
        private NotifyIcon notifyIcon1;
        public ToolStripStatusLabel toolStripStatusLabelRRD;
        private System.Windows.Forms.Timer timer1;
        private Button button1;
        private Button button3;
        private Button button2;

        /// <summary>
        /// Builds the controls first, then captures the UI context, then attaches one handler to
        /// each provider event. The provider is a process-wide singleton, so these handlers stay
        /// attached until the process ends in FrmMain_Closed.
        /// </summary>
        public FrmMainBrivevan()
        {
            InitializeComponent();
            // Captured after InitializeComponent on the UI thread. By then Windows Forms has
            // installed its own synchronization context, so Post calls made through _context run
            // on this thread.
            _context = SynchronizationContext.Current;

            CommunicationProvider.Instance.ConnectCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnConnectCompleted);
            CommunicationProvider.Instance.ConnectionStatusChanged += new EventHandler<CommunicationCompletedEventArgs>(OnConnectionStatusChanged);
            CommunicationProvider.Instance.DisconnectCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnDisconnectCompleted);
            CommunicationProvider.Instance.CollectRecord += new EventHandler<CommunicationCompletedEventArgs>(OnCollectRecord);
            CommunicationProvider.Instance.InquireAccess += new EventHandler<CommunicationCompletedEventArgs>(OnInquireAccess);
            CommunicationProvider.Instance.InquireStatusCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnInquireStatusCompleted);
            CommunicationProvider.Instance.AllowAnAccessCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnAllowAnAccessCompleted);
            CommunicationProvider.Instance.AccessResponseCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnAccessResponseCompleted);
            CommunicationProvider.Instance.RequestListOfFingerprintsCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnRequestListOfFingerprintsCompleted);
            CommunicationProvider.Instance.SendFingerprintCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnSendFingerprintCompleted);
            CommunicationProvider.Instance.RemoveFingerprintCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnRemoveFingerprintCompleted);
            CommunicationProvider.Instance.AddCredentialListCompleted += new EventHandler<CommunicationListCompletedEventArgs>(OnAddCredentialListCompleted);
            CommunicationProvider.Instance.AddCredentialListProgressChanged += new EventHandler<CommunicationListProgressChangedEventArgs>(OnAddCredentialListProgressChanged);
            CommunicationProvider.Instance.AddCredentialExtendedListProgressChanged += new EventHandler<CommunicationListProgressChangedEventArgs>(OnAddCredentialExtendedListProgressChanged);
            CommunicationProvider.Instance.ClearCredentialProgrammingCompleted += new EventHandler<CommunicationCompletedEventArgs>(OnClearCredentialProgrammingCompleted);
            CommunicationProvider.Instance.RemoveCredentialListCompleted += new EventHandler<CommunicationListCompletedEventArgs>(OnRemoveCredentialListCompleted);
            CommunicationProvider.Instance.RemoveCredentialListProgressChanged += new EventHandler<CommunicationListProgressChangedEventArgs>(OnRemoveCredentialListProgressChanged);
            CommunicationProvider.Instance.EndAccess += new EventHandler<CommunicationCompletedEventArgs>(OnEndAccess);
            // The extended variants of end-of-access and credential-list progress go to the same
            // logic as their plain counterparts, through small forwarding handlers.
            CommunicationProvider.Instance.EndAccessExtended += new EventHandler<CommunicationCompletedEventArgs>(OnEndAccessExtended);
        }
         
        /// <summary>
        /// Finishes an access that OnInquireAccess started on the same terminal. It maps the
        /// terminal's end event to a log text and an error text, sets the direction or the blocked
        /// state in ter.vDadosAcesso, and writes the history row with origin "T". The data it
        /// writes is whatever the last inquiry on that terminal left in vDadosAcesso.
        /// </summary>
        private void OnEndAccess(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                string msgErro = "";
                Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
                EndAccessData result = (EndAccessData)e.MessageData;
                string msgRetorno = string.Empty;
                // Chooses only the texts. Event types not listed here leave both msgRetorno and
                // msgErro empty, and the history row is then written with no error text.
                if (result.EndAccessEventType == AccessEventType.RegisteredEvent)
                {
                    msgRetorno = string.Format("ID: {0} - Acesso concluído", e.CommunicationId);
                }
                else if (result.EndAccessEventType == AccessEventType.TimedOutEvent)
                {
                    msgRetorno = string.Format("ID: {0} - Acesso não concluído", e.CommunicationId);
                    msgErro = "Acesso não concluído";
                }
                else if (result.EndAccessEventType == AccessEventType.RegisteredInput)
                {
                    msgRetorno = string.Format("ID: {0} - Entrada registrada", e.CommunicationId);
                }
                else if (result.EndAccessEventType == AccessEventType.RegisteredOutput)
                {
                    msgRetorno = string.Format("ID: {0} - Saída registrada", e.CommunicationId);
                }
                else if (result.EndAccessEventType == AccessEventType.InvalidPasswordEvent)
                {
                    msgRetorno = string.Format("ID: {0} - Senha inválida", e.CommunicationId);
                    msgErro = "Senha inválida";
                }
                else if (result.EndAccessEventType == AccessEventType.FingerprintDoesNotMatchEvent)
                {
                    msgRetorno = string.Format("ID: {0} - Digital não confere", e.CommunicationId);
                    msgErro = "Digital não confere";
                }
                else if (result.EndAccessEventType == AccessEventType.FingerprintModuleFailureEvent)
                {
                    msgRetorno = string.Format("ID: {0} - Falha no módulo", e.CommunicationId);
                    msgErro = "Falha no módulo";
                }
                // Each event opens its own connection. The finally block closes it even when
                // GravaHistorico throws.
                FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection,this);
                try
                {
                    // A registered input or output replaces the direction that OnInquireAccess
                    // chose, so the history records the way the person actually turned.
                    // RegisteredEvent keeps the inquiry's direction unchanged.
                    if (result.EndAccessEventType == AccessEventType.RegisteredInput)
                    {
                        ter.vDadosAcesso.SentidoDedutivo = "E";
                        ter.vDadosAcesso.Sentido = "E";
                    }
                    else if (result.EndAccessEventType == AccessEventType.RegisteredOutput)
                    {
                        ter.vDadosAcesso.SentidoDedutivo = "S";
                        ter.vDadosAcesso.Sentido = "S";
                    }
                    else if (result.EndAccessEventType == AccessEventType.RegisteredEvent)
                    {
                    }
                    else if (result.EndAccessEventType == AccessEventType.TimedOutEvent)
                    {
                        ter.vDadosAcesso.Estado = "B";
                        ter.vDadosAcesso.resultado = 54;
                    }
                    else
                    {
                        ter.vDadosAcesso.Estado = "B";
                        ter.vDadosAcesso.resultado = 99;
                    }
                    // Origin "T" is also used for blocked inquiries in OnInquireAccess. Offline
                    // records from OnCollectRecord use "C".
                    ter.GravaHistorico(ter.vDadosAcesso, "T", ref conn, msgErro);
                }
                catch(Exception ex)
                {
                    if (Debug) AddLog("OnEndAccess " + ex.Message);
                }
                finally
                {
                    Ixveren.Functions.FinalizeConn(ref conn);
                }
                if (Debug) AddLog("OnEndAccess " + msgRetorno);
            }
            else
            {
                
                // Provider errors are logged whether or not Debug is set. The success path logs
                // only in Debug.
                AddLog(e.Error.Message);
            }

        }
        private void OnEndAccessExtended(object sender, CommunicationCompletedEventArgs e)
        {
            OnEndAccess(sender,e);
        }
        /// <summary>
        /// Reports progress while a credential list is being removed. It refreshes the terminal's
        /// ultimoPacote time and broadcasts a counter to the stations. For example, Index 0 and
        /// Count 3 give "Credencial 1 de 3 processada.", and with an error the text becomes
        /// "Credencial 1 de 3 não processada."
        /// </summary>
        private void OnRemoveCredentialListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (ter != null)
            {
                ter.ultimoPacote = DateTime.Now;
            }
            string isError = (e.Error != null ? "não " : "");
            string msg = string.Format("11;Terminal: {0} - Credencial {1} de {2} {3}processada.", e.HardwareId, e.Index + 1, e.Count, isError);
            ServidorEstacoes.SendMessageToAllClients(msg);
        }

        /// <summary>
        /// Result of clearing the card programming on a terminal. RespostaBio on the terminal
        /// receives "OK" or "ERRO", and the stations receive a success, error or exception text. A
        /// missing terminal only skips the RespostaBio update.
        /// </summary>
        private void OnClearCredentialProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (e.Error == null)
            {
                string msg = string.Empty;
                ResultData result = (ResultData)e.MessageData;
                if (result.Status == ResultStatusType.Success)
                {
                    msg = string.Format("11;Terminal: {0} - Limpa programação de cartões - Sucesso", e.HardwareId);
                    if (ter != null) ter.RespostaBio = "OK";
                }
                else
                {
                    msg = string.Format("11;Terminal: {0} - Limpa programação de cartões - Erro", e.HardwareId);
                    if (ter != null) ter.RespostaBio =  "ERRO";
                }
                ServidorEstacoes.SendMessageToAllClients(msg);
            }
            else
            {
                this.AddLog(e.Error.Message);
                if (ter != null) ter.RespostaBio = "ERRO";
                this.ServidorEstacoes.SendMessageToAllClients("11;OnClearCredentialProgrammingCompleted " + e.Error.Message);
            }

        }

        /// <summary>
        /// Completion of a credential-list removal. RespostaBio is set to "OK" before the error
        /// check, so an error also leaves "OK". Only the broadcast text tells cancelled, success
        /// and error apart.
        /// </summary>
        private void OnRemoveCredentialListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (ter != null) { ter.RespostaBio = "OK"; }
            if (e.Error == null)
            {
                string msg = string.Empty;
                if (e.Cancelled)
                {
                    msg = string.Format("11;Terminal: {0} - Comando exclui lista de credenciais - Cancelado", e.HardwareId);
                }
                else
                {
                    msg = string.Format("11;Terminal: {0} - Comando exclui lista de credenciais - Sucesso", e.HardwareId);
                }
                ServidorEstacoes.SendMessageToAllClients(msg);
                
            }
            else
            {
                this.AddLog(e.Error.Message);
                ServidorEstacoes.SendMessageToAllClients("11;OnRemoveCredentialListCompleted " + e.Error.Message);
            }
        }

        /// <summary>
        /// Progress of a credential-list upload, formatted like the removal progress above. The
        /// broadcast goes out before the terminal lookup, so the stations see it even for an
        /// unknown communication id.
        /// </summary>
        private void OnAddCredentialListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            string isError = (e.Error != null ? "não " : "");
            string msg = string.Format("11;Terminal: {0} - Credencial {1} de {2} {3}processada.", e.HardwareId, e.Index + 1, e.Count, isError);
            ServidorEstacoes.SendMessageToAllClients(msg);
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (ter != null)
            {
                ter.ultimoPacote = DateTime.Now;
            }
        }
        private void OnAddCredentialExtendedListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            this.OnAddCredentialListProgressChanged(sender, e);
        }

        /// <summary>
        /// Completion of a credential-list upload. It follows the same pattern as the removal:
        /// RespostaBio is "OK" in all cases, and the broadcast text distinguishes cancelled,
        /// success and error.
        /// </summary>
        private void OnAddCredentialListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (ter != null) { ter.RespostaBio = "OK"; }
            if (e.Error == null)
            {
                string msg = string.Empty;
                if (e.Cancelled)
                {
                    msg = string.Format("11;Terminal: {0} - Comando inclui lista de credenciais - Cancelado", e.HardwareId);
                }
                else
                {
                    msg = string.Format("11;Terminal: {0} - Comando inclui lista de credenciais - Sucesso", e.HardwareId);
                }
                ServidorEstacoes.SendMessageToAllClients(msg);
                
            }
            else
            {
                this.AddLog(e.Error.Message);
                ServidorEstacoes.SendMessageToAllClients("OnAddCredentialListCompleted " + e.Error.Message);
            }
        }

        /// <summary>
        /// Stores the outcome of removing one fingerprint in the terminal's RespostaBio and
        /// broadcasts nothing. On a provider error the text is the fixed prefix followed by the
        /// error message.
        /// </summary>
        private void OnRemoveFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Equipamento ter = GetEquipamentoById(e.CommunicationId);
            string msgDigital = "Erro ao excluir digital ";
            if (e.Error == null)
            {
                ResultData result = (ResultData)e.MessageData;
                if (result.Status == ResultStatusType.Success)
                {
                    msgDigital = string.Format("digital excluída com sucesso", e.CommunicationId);
                }
                else
                {
                    msgDigital = string.Format("erro ao excluir digital", e.CommunicationId);
                }
            }
            else
            {
                msgDigital += e.Error.Message;
            }
            if (ter != null)
            {
                ter.RespostaBio = msgDigital;
            }

        }

        /// <summary>
        /// Stores the outcome of sending one fingerprint in RespostaBio. A
        /// DuplicatedFingerprintData reply reports the credential the fingerprint already belongs
        /// to. Any other reply is read as ResultData and only its Status is checked.
        /// </summary>
        private void OnSendFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Equipamento ter = GetEquipamentoById(e.CommunicationId);
            string msgDigital = "Erro ao enviar digital ";
            if (e.Error == null)
            {
                if (e.MessageData is JaltaRen.Communication.Messages.DuplicatedFingerprintData)
                {
                    JaltaRen.Communication.Messages.DuplicatedFingerprintData result = (JaltaRen.Communication.Messages.DuplicatedFingerprintData)e.MessageData;
                    msgDigital = string.Format("ID: {0} - Digital já associda à credencial {1}", e.CommunicationId, result.Code);
                }
                else
                {
                    ResultData result = (ResultData)e.MessageData;
                    if (result.Status == ResultStatusType.Success)
                    {
                        msgDigital = "Digital enviada com sucesso!";
                    }
                    else
                    {
                        msgDigital = "Erro ao enviar digital.";
                    }

                }
            }
            else
            {
                msgDigital += e.Error.Message; ;
            }
            if (ter != null)
            {
                ter.RespostaBio = msgDigital;
            }
        }

        /// <summary>
        /// Handles one fingerprint packet that the terminal returns for a fingerprint download. It
        /// finds the pedestrian by badge, inserts or updates that pedestrian's template in
        /// DIGITAIS, marks the pedestrian as having fingerprints, and then acknowledges the packet
        /// with ConfirmAnswerToTheBiometrics. The acknowledgement is skipped when the badge is
        /// unknown or an exception occurs. It is still sent when the template is empty.
        /// </summary>
        private void OnRequestListOfFingerprintsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Equipamento ter = GetEquipamentoById(e.CommunicationId);
            string crachanovo = "";
            if (e.Error == null && ter != null)
            {
                string msg = string.Empty;
                // Null message data means the terminal holds no fingerprints at all. A ResultData
                // reply, handled at the bottom, means no new fingerprint or an error.
                if (e.MessageData == null)
                {
                    msg = string.Format("11;Não há nenhuma digital cadastrada", e.CommunicationId);
                    ServidorEstacoes.SendMessageToAllClients(msg);
                }
                else
                {
                    // Protocol name that decides the packet counters in the confirmation below. It
                    // is fixed here rather than read from the terminal.
                    string tipoProtocolo = ProtocolTypeEnum.BioPointII.ToString();

                    if (e.MessageData is FingerprintData)
                    {
                        bool respoder = true;
                        FingerprintData result = (FingerprintData)e.MessageData;
                        // Badges arrive zero-padded. For example, "0000000000001234" becomes
                        // "1234" before the pedestrian lookup. A code made only of zeros becomes
                        // an empty string.
                        crachanovo = result.Code.TrimStart('0');
                        FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection,this);
                        try
                        {
                            ServidorEstacoes.SendMessageToAllClients("11;" + result.Counter + "/" + result.TotalOfPackets + "Cracha: " + crachanovo + " -  digital recebida.");
                            string nome = "";
                            int codigoPedestre = ter.GetCodPedestreFromCracha(crachanovo, out nome, ref conn);
                            // Code 0 from GetCodPedestreFromCracha is treated as unknown or
                            // disabled. It sets respoder to false, so this packet gets no
                            // confirmation.
                            if (codigoPedestre == 0)
                            {
                                ServidorEstacoes.SendMessageToAllClients("11;Crachá: " + crachanovo + " não habilitado/cadastrado");
                                respoder = false;
                            }
                            else if (result.Template == "" || result.Template == null)
                            {
                                ServidorEstacoes.SendMessageToAllClients("11;Cracha: " + crachanovo + " -  digital inválida.");
                            }
                            else
                            {
                                int idDigital = 0;
                                // Looks for an existing DIGITAIS row whose CODIGO equals the
                                // pedestrian code and that already has a template. When found,
                                // that row is updated. Otherwise a row is inserted with CODIGO and
                                // CODPEDESTRE both set to the pedestrian code and CODDEDO 0.
                                FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODIGO FROM DIGITAIS WHERE CODIGO = " + codigoPedestre.ToString() + " AND DIGITAL_MD5705 IS NOT NULL", true);
                                if (dr != null && dr.HasRows)
                                {
                                    idDigital = Ixveren.Functions.StrToIntDef(dr["CODIGO"].ToString(), 0);
                                    Ixveren.Functions.CloseReader(ref dr);
                                }
                                FbCommand cmdInsert = new FbCommand();
                                cmdInsert.Connection = conn;
                                cmdInsert.CommandType = System.Data.CommandType.Text;
                                if (idDigital <= 0)
                                {
                                    cmdInsert.CommandText = @"INSERT INTO DIGITAIS (CODIGO, CODPEDESTRE, CODDEDO, DIGITAL_MD5705) " +
                                                             "VALUES (@CODIGO, @CODPEDESTRE, @CODDEDO, @DIGITAL_MD5705);";
                                    int iCodigo = codigoPedestre;
                                    cmdInsert.Parameters.Add("@CODIGO", FbDbType.Integer);
                                    cmdInsert.Parameters["@CODIGO"].Value = iCodigo;
                                    cmdInsert.Parameters.Add("@CODPEDESTRE", FbDbType.Integer);
                                    cmdInsert.Parameters["@CODPEDESTRE"].Value = codigoPedestre;
                                    cmdInsert.Parameters.Add("@CODDEDO", FbDbType.Integer);
                                    cmdInsert.Parameters["@CODDEDO"].Value = 0;
                                }
                                else
                                {
                                    cmdInsert.CommandText = "UPDATE DIGITAIS SET DIGITAL_MD5705 = @DIGITAL_MD5705 WHERE CODIGO = " + idDigital + ";";

                                }
                                // The template parameter is added after the branch, so both the
                                // INSERT and the UPDATE text bind @DIGITAL_MD5705 to the received
                                // template.
                                cmdInsert.Parameters.Add("@DIGITAL_MD5705", FbDbType.Text);
                                cmdInsert.Parameters["@DIGITAL_MD5705"].Value = result.Template;
                                cmdInsert.ExecuteNonQuery();
                                string sql = "";
                                // Flags the pedestrian as having fingerprints once the template is
                                // written. The code is an int, so concatenating it into the SQL
                                // gives a plain number.
                                sql = "update pedestres set impressoes_digitais = 'S' where codigo = " + codigoPedestre.ToString();
                                Ixveren.Functions.ExecuteUpdate(ref conn, sql);
                                ServidorEstacoes.SendMessageToAllClients("11;Cracha: " + crachanovo + " -  digital gravada.");
                            }
                        }
                        catch (Exception ex1)
                        {
                            // Any failure during lookup or write broadcasts a generic error for
                            // the terminal and clears respoder, so the packet is not confirmed.
                            ServidorEstacoes.SendMessageToAllClients("11;Erro ao Importar digitais no terminal " + e.CommunicationId.ToString());
                            if (Debug) AddLog("OnRequestListOfFingerprintsCompleted " + ex1.ToString());
                            respoder = false;
                        }
                        finally
                        {
                            Ixveren.Functions.FinalizeConn(ref conn);
                        }

                        if (respoder)
                        {
                            ConfirmAnswerToTheBiometricsData cmdBioConfirm = new ConfirmAnswerToTheBiometricsData();
                            // With tipoProtocolo fixed above, these names differ, and the
                            // confirmation goes out without packet counters. The counters are
                            // copied only when the protocol name equals Dyn_BioPointI.
                            if (tipoProtocolo == ProtocolTypeEnum.Dyn_BioPointI.ToString())
                            {
                                cmdBioConfirm.TotalOfPackets = result.TotalOfPackets;
                                cmdBioConfirm.NumberOfThePacket = result.NumberOfThePacket;
                                cmdBioConfirm.Counter = result.Counter;
                            }
                            CommunicationProvider.Instance.ConfirmAnswerToTheBiometrics(e.CommunicationId, e.HardwareId, cmdBioConfirm, e.ControlData);
                        }
                    }
                    else
                    {
                        // Data that is not a FingerprintData is read as ResultData. Success means
                        // the terminal has no new fingerprints, and any other status is reported
                        // as an error.
                        ResultData result = (ResultData)e.MessageData;
                        if (result.Status == ResultStatusType.Success)
                        {
                            msg = string.Format("11;Não há nenhuma nova digital cadastrada.", e.CommunicationId);
                            ServidorEstacoes.SendMessageToAllClients(msg);
                        }
                        else
                        {
                            msg = string.Format("11;Comando solicita lista digital - Erro", e.CommunicationId);
                            ServidorEstacoes.SendMessageToAllClients(msg);
                        }
                    }
                }
            }
            else
            {
                // Reached either on a provider error or when the terminal is not in
                // ListaEquipamentos. An unknown terminal is reported as "não cadastrado" even if
                // an error is also present.
                string msg = "";
                if (ter != null) msg = "11;" + e.Error.Message;
                else msg = "11;Equipamento " + e.CommunicationId.ToString() + " não cadastrado.";
                ServidorEstacoes.SendMessageToAllClients(msg);
            }
        }

        /// <summary>
        /// Only writes a console line. Access responses change no state here.
        /// </summary>
        private void OnAccessResponseCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            System.Console.WriteLine("OnAccessResponseCompleted");
        }

        /// <summary>
        /// Outcome of a single access release sent to a terminal. Both success and failure are
        /// logged only when Debug is on.
        /// </summary>
        private void OnAllowAnAccessCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                string msg = string.Empty;
                ResultData result = (ResultData)e.MessageData;
                if (result.Status == ResultStatusType.Success)
                {
                    msg = string.Format("ID: {0} - Comando libera um acesso - Sucesso", e.HardwareId);
                }
                else
                {
                    msg = string.Format("ID: {0} - Comando libera um acesso - Erro", e.HardwareId);
                }
                if (Debug) AddLog(msg);
            }
            else
            {
                if (Debug) AddLog("OnAllowAnAccessCompleted " + e.Error.Message);
            }
        }

        /// <summary>
        /// Logs a communication exception with the class name and message under a fixed prefix.
        /// </summary>
        private void MostraExcecao(string nomeClasse, string mensagem)
        {
            AddLog("Ocorreu uma exceção no comunicador: " + nomeClasse + " " + mensagem);
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits followed by a space. For example, {0x0A,
        /// 0xFF} gives "0A FF ", with a trailing space. The capacity is only an initial size, and
        /// the builder grows past it.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:X2} ", b);
            return hex.ToString();
        }
        /// <summary>
        /// Maps status codes 0 to 4 to display texts. Any other value yields "Inválido".
        /// </summary>
        private string RetornaStatus(int status)
        {
            switch (status)
            {
                case 0:
                    return "Falha verificação biometria";
                case 1:
                    return "Girou Entrada";
                case 2:
                    return "Girou Saída";
                case 3:
                    return "Não girou";
                case 4:
                    return "Desistiu do acesso/Cancelado";
                default:
                    return "Inválido";
            }
        }

        /// <summary>
        /// Disables a badge after its limit. It finds the pedestrian by the current access badge,
        /// with quotes doubled for the SQL literal. If DESCRACHA_APOS_LIMITE is "S", it runs
        /// SP_DESABILITA_CRACHA with a fixed user name and the badge. Exceptions are swallowed, so
        /// a failure leaves the badge active without any log entry.
        /// </summary>
        private void ChecaDesabilitarCracha(ref FbConnection conn, Equipamento ter)
        {
            try
            {
                FbDataReader drc = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODIGO, DESCRACHA_APOS_LIMITE FROM PEDESTRES WHERE CRACHA = '" + ter.vDadosAcesso.Cracha.Replace("'", "''") + "'", true);
                if (drc != null && drc.HasRows)
                {
                    // Fields are read before any Read call. This depends on ExecuteQuery
                    // positioning the reader on its first row when its last argument is true, the
                    // same pattern MontaLista uses.
                    if (drc["DESCRACHA_APOS_LIMITE"].ToString() == "S")
                    {
                        FbCommand cmd = null;
                        cmd = new FbCommand();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;

                        cmd.CommandText = "SP_DESABILITA_CRACHA"; ;

                        cmd.Parameters.Add("@NOMEUSUARIO", FbDbType.VarChar, 50);
                        cmd.Parameters["@NOMEUSUARIO"].Value = "Termcontrol";
                        cmd.Parameters.Add("@CRACHA", FbDbType.VarChar, 16);
                        cmd.Parameters["@CRACHA"].Value = ter.vDadosAcesso.Cracha;
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        cmd = null;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Text for the action codes that OnInquireAccess sends to terminals: 0 blocks, 1 allows
        /// entry, 2 allows exit, and 3 allows both. Any other value yields "Inválido".
        /// </summary>
        private string RetornaAcaoAcesso(int acao)
        {
            switch (acao)
            {
                case 1:
                    return "Liberado Entrada";
                case 0:
                    return "Acesso Bloqueado";
                case 2:
                    return "Liberado Saída";
                case 3:
                    return "Liberado Entrada/Saída";
                default:
                    return "Inválido";
            }
        }
        /// <summary>
        /// Sends one message to a controller on 127.0.0.1. The port is portacontrolador, or 8377
        /// when that setting does not parse. The text goes out as "165;" plus s plus a carriage
        /// return, and only if the socket connected. A new socket is opened and closed per call,
        /// and all errors are ignored.
        /// </summary>
        public void EnviaMonitoracaoAcesso(string s)
        {
            try
            {
                
                ClientSkt skt = new ClientSkt(Ixveren.Functions.StrToIntDef(vConfigGerais.portacontrolador, 8377), "127.0.0.1");
                if (skt.Conectado) skt.SendMsg("165;" + s + "\r");
                skt.Disconnect();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Maps a software name to a one-letter flag with exact, case-sensitive comparison. Three
        /// of the recognized names share "F", and any other string, including a different letter
        /// case, yields an empty string.
        /// </summary>
        public string GetFlagSoftware(string s)
        {
            if (s == "REFCONTROL")
                return "R";
            else if (s == "ICONTROL")
                return "I";
            else if (s == "IFITNESS")
                return "F";
            else if (s == "ICLUBE")
                return "F";
            else if (s == "SCHOOL")
                return "F";
            else return "";
        }

        /// <summary>
        /// Shows a terminal's status, requested through the Status button. It builds a multi-line
        /// text from StatusResponseData and posts a message box to the UI thread through _context.
        /// Provider errors are shown the same way.
        /// </summary>
        private void OnInquireStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                string msg = string.Empty;
                string on = string.Empty;
                string tipoProtocolo = ProtocolTypeEnum.BioPointII.ToString();
                // tipoProtocolo is fixed above, so the outer check, which excludes two protocol
                // names, and the inner check, which accepts three, both pass. The ResultData error
                // branch is not taken with this value.
                if ((tipoProtocolo != ProtocolTypeEnum.Dyn_BioAccessM.ToString()) && (tipoProtocolo != ProtocolTypeEnum.Osdp.ToString())
                    )
                {
                    StatusResponseData result = (StatusResponseData)e.MessageData;
                    msg = string.Format("ID: {0} - Comando solicita status - Sucesso", e.HardwareId);
                    if ((tipoProtocolo == ProtocolTypeEnum.Dyn_PointNet.ToString()) || (tipoProtocolo == ProtocolTypeEnum.Dyn_BioPointI.ToString()) ||
                        (tipoProtocolo == ProtocolTypeEnum.BioPointII.ToString()))
                    {
                        string protocolo = tipoProtocolo.ToString();
                        string direcaoGiro = (result.EntranceDirectionType == EntranceDirectionTypeEnum.Clockwise) ? "horário" : "anti-horário";
                        string ativado = (result.Activated) ? "terminal ativado" : "terminal desativado";
                        string acessoControlado = (result.ControlledAccess) ? "sim" : "não";
                        // The firmware version is read as at least four characters. For example,
                        // "0103" is shown as "01.03". A shorter string makes Substring throw
                        // inside the handler.
                        on =
                            "Status " + protocolo + "\n\n" +
                            "Quantidade de registros = " + result.RecordCount.ToString() + "\n\n" +
                            "Tamanho do buffer de registros = " + result.RecordBufferSize.ToString() + "\n\n" +
                            "Quantidade de cartões na lista = " + result.CredentialCount.ToString() + "\n\n" +
                            "Tamanho da lista de cartões = " + result.CredentialListSize.ToString() + "\n\n" +
                            "Quantidade de dígitos = " + result.MaxDigitCount.ToString() + "\n\n" +
                            "Data e hora = " + result.CurrentDateTime.ToString() + "\n\n" +
                            "Tipo de acionamento = " + ActuationTypeNameHelper.GetSpecificType(result.Actuation) + "\n\n" +
                            "Verificador do cartão = " + CheckerTypeNameHelper.GetSpecificType(result.Checker) + "\n\n" +
                            "Sentido de giro da catraca = " + direcaoGiro + "\n\n" +
                            "Ativação = " + ativado + "\n\n" +
                            "Acesso controlado = " + acessoControlado + "\n\n" + "Versão do Firmware = " + result.FirmwareVersion.Substring(0, 2) + "." + result.FirmwareVersion.Substring(2, 2);


                    }
                    _context.Post(new SendOrPostCallback(OpenMessageBox), on);
                }
                else
                {
                    msg = string.Format("ID: {0} - Comando solicita status - Erro", e.CommunicationId);
                }
            }
            else
            {
                _context.Post(new SendOrPostCallback(OpenMessageBox), e.Error.Message);
            }


        }

        private void OpenMessageBox(object state)
        {
            MessageBox.Show((string)state);
        }

        /// <summary>
        /// Builds a two-line display message for the terminal, used only when
        /// vConfigGerais.iFitness is set. It tries the expiry message first and falls back to the
        /// exam message. A non-empty result is padded to 32 characters and split into r.linha1 and
        /// r.linha2. For example, "Plano vence em 3 dias" gives "Plano vence em 3" and " dias"
        /// followed by 11 spaces.
        /// </summary>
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

        /// <summary>
        /// Answers a terminal's online access inquiry. It normalizes the badge, chooses a
        /// direction, lets Equipamento.ProcessaAcesso decide, and replies with
        /// ResponderSolicitacaoAcesso. Blocked accesses are written to history here, while released
        /// ones wait for OnEndAccess. The terminal is found by HardwareId, which IniciarComunicacao
        /// sets to the terminal code.
        /// </summary>
        private void OnInquireAccess(object sender, CommunicationCompletedEventArgs e)
        {
            try
            {
                Equipamento ter = GetEquipamento(e.HardwareId);
                string credencial = "";
                if (e.Error == null && ter != null)
                {
                    // Counts inquiries and clears every Firebird connection pool when the counter
                    // reaches 10. Counting happens before the Monitorando check, so inquiries that
                    // go unanswered also advance it.
                    if (TotalAcesso >= 10)
                    {
                        TotalAcesso = 0;
                        try
                        {
                            FbConnection.ClearAllPools();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        TotalAcesso++;
                    }
                    // Once communication is stopped, inquiries still count but get no reply at
                    // all.
                    if (!Monitorando) return;
                    int iResult = 0;
                    InquireAccessData result = new InquireAccessData();
                    string msg = string.Empty;
                    
                    // Alphanumeric codes keep only their digits. For example, "AB-0123x4" becomes
                    // "01234". The inquiry fields are then copied into a plain InquireAccessData
                    // so the rest of the method handles both forms the same way.
                    if (e.MessageData is InquireAccessWithCodeAlphanumericData)
                    {
                        InquireAccessWithCodeAlphanumericData resultAlphanumericAccessAuthorization = (InquireAccessWithCodeAlphanumericData)e.MessageData;

                        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[^\d]");
                        string code = regex.Replace(resultAlphanumericAccessAuthorization.CodeAlphanumeric, "");
                        result.Code = code;
                        result.AccessInquiryType = resultAlphanumericAccessAuthorization.AccessInquiryType;
                        result.AccessDirectionType = resultAlphanumericAccessAuthorization.AccessDirectionType;
                        result.DateAndTime = resultAlphanumericAccessAuthorization.DateAndTime;
                        result.Function = resultAlphanumericAccessAuthorization.Function;

                        msg = string.Format("                  Cred. Resp.: Nº {1}", e.CommunicationId, result.Code);
                        AddLog(msg);
                        msg = string.Format("ID: {0} - Consulta Credencial Alfanumérica Nº {1}", e.CommunicationId, resultAlphanumericAccessAuthorization.CodeAlphanumeric);
                        AddLog(msg);
                        credencial = result.Code;
                    }
                    else
                    {
                        result = (InquireAccessData)e.MessageData;
                        msg = string.Format("ID: {0} - Consulta credencial Nº {1}", e.CommunicationId, result.Code);
                        credencial = result.Code;
                    }
                    // One connection per inquiry, closed in the finally block below.
                    FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection,this);

                    Ixveren.RespostaCatraca r = new Ixveren.RespostaCatraca();
                    try
                    {
                        // Access state lives on the Equipamento, not in this call. OnEndAccess
                        // later reads the same vDadosAcesso, so a new inquiry on the same terminal
                        // replaces the data of the previous one.
                        ter.LimpaDadosAcesso();
                        // Badges are stored left-padded to 16 digits. For example, "1234" becomes
                        // "0000000000001234", the same form OnCollectRecord builds with PadLeft
                        // before its lookups.
                        ter.vDadosAcesso.Cracha = Ixveren.Functions.LPad(credencial, 16, '0');
                        ter.vDadosAcesso.DataHora = DateTime.Now;
                        ter.vDadosAcesso.inCanalLeitor = (int)result.AccessInquiryType;

                        // Terminals configured as "E" or "A" record entry, and "S" records exit.
                        // Any other setting, "I" for example, takes the direction the terminal
                        // reported, converted by ComandoAcoes.RetornaOperacao.
                        if (ter.vDadosTerminal.SentidoOperacao == "E" ||
                            ter.vDadosTerminal.SentidoOperacao == "A")
                        {
                            ter.vDadosAcesso.Sentido = "E";
                        }
                        else if (ter.vDadosTerminal.SentidoOperacao == "S")
                        {
                            ter.vDadosAcesso.Sentido = "S";
                        }
                        else
                        {
                            ter.vDadosAcesso.Sentido = ComandoAcoes.RetornaOperacao(result.AccessDirectionType);
                        }

                        int acao = 0;
                        string msgRetoro = "";
                        // ProcessaAcesso decides the access. It fills r, including libera_acesso
                        // and the display lines, and outputs acao. iResult is always 0 here.
                        int codPedestre = ter.ProcessaAcesso(ref conn, ref r, out msgRetoro, out acao, iResult);
                        if (r.libera_acesso)
                        {
                            // A released access on a turnstile set to "I" is answered with action
                            // 3, which allows both directions, whatever ProcessaAcesso returned.
                            if (ter.vDadosTerminal.SentidoOperacao == "I" && ter.vDadosTerminal.Catraca)
                            {
                                acao = 3;
                            }
                            ter.vDadosAcesso.Estado = "L";
                            // The personalized message replaces the display lines only for deduced
                            // entry or "I". Exits keep the lines that ProcessaAcesso set.
                            if (ter.vDadosAcesso.SentidoDedutivo == "E" || ter.vDadosAcesso.SentidoDedutivo == "I")
							{
								getMensagemPersonalizada(r, ter, ref conn);
							}
							
                        }
                        else
                        {
                            // A block always sends action 0 with Estado "B".
                            acao = 0;
                            ter.vDadosAcesso.Estado = "B";
                        }
                        if(Debug) AddLog("ResponderSolicitacaoAcesso ação: " + acao.ToString() + "Terminal: " + ter.vDadosTerminal.Codigo.ToString() + "Msg: "+r.linha1);
						ter.ResponderSolicitacaoAcesso(e, acao, r.linha1,result.Code);
                        // Only blocked accesses are written to history at this point. Released
                        // ones are recorded when the terminal reports the end of the access in
                        // OnEndAccess.
                        if (!r.libera_acesso)
                        {
                            ter.GravaHistorico(ter.vDadosAcesso, "T", ref conn);
                        }
                    }
                    catch (Exception ex)
                    {
						// Any exception still answers the terminal, with action 0 and a fixed
						// error line, so the request is closed as a block.
						if(Debug) AddLog("ResponderSolicitacaoAcesso ação: " + 0.ToString() + "Terminal: " + ter.vDadosTerminal.Codigo.ToString() + "Msg:  ERRO NO ACESSO ENTE NOVAMENTE");
						ter.ResponderSolicitacaoAcesso(e, 0, "ERRO NO ACESSO",result.Code);
                        if (Debug) AddLog("Erro ao tratar solicitação de acesso: " + ex.ToString());
                    }
                    finally
                    {
                        r = null;
						Ixveren.Functions.FinalizeConn(ref conn);
                    }
                }
                else
                {
                    // Covers an unknown hardware id and a provider error. The unknown-terminal
                    // message is checked first.
                    if(ter == null) AddLog("Equipamento " + e.HardwareId.ToString() + " não cadastrado.");
                    else AddLog(e.Error.Message);
                }
            }
            catch (Exception ex)
            {
                if(Debug) AddLog("OnInquireAccess " + ex.Message);
            }
        }

        /// <summary>
        /// Stores a block of offline records collected from a terminal. Only registered events,
        /// inputs and outputs are stored. Each record is matched to a pedestrian by padded badge
        /// and skipped if history already has a row for that pedestrian at the same time; the rest
        /// are written with origin "C". The block is confirmed to the terminal only if the whole
        /// loop finishes without an exception.
        /// </summary>
        private void OnCollectRecord(object sender, CommunicationCompletedEventArgs e)
        {
            try
            {
                CollectRecordData result = (CollectRecordData)e.MessageData;
                Equipamento ter = GetEquipamento(e.HardwareId);
                if (ter != null)
                {
                    FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
                    try
                    {
                        foreach (RecordVO item in result.Records)
                        {
                            if (item.AccessEvent == AccessEventType.RegisteredEvent ||
                                item.AccessEvent == AccessEventType.RegisteredOutput ||
                                item.AccessEvent == AccessEventType.RegisteredInput)
                            {
                                DadosAcesso dados = new DadosAcesso();
                                dados.DataHora = item.AccessDateTime;
                                // An empty code keeps the Cracha default of a new DadosAcesso,
                                // which is then padded to 16 characters like a real badge.
                                if (!string.IsNullOrEmpty(item.Code))
                                {
                                    dados.Cracha = item.Code;
                                }
                                dados.Cracha = dados.Cracha.PadLeft(16, '0');
                                
                                dados.outCanalLeitor = 0;
                                // A plain registered event takes the terminal's configured
                                // SentidoOperacao. Registered inputs and outputs set "E" or "S"
                                // directly.
                                if(item.AccessEvent == AccessEventType.RegisteredEvent)
                                {
                                    dados.Sentido = ter.vDadosTerminal.SentidoOperacao;
                                }
                                else if(item.AccessEvent == AccessEventType.RegisteredInput)
                                {
                                    dados.Sentido = "E";
                                }
                                else if(item.AccessEvent == AccessEventType.RegisteredOutput)
                                {
                                    dados.Sentido = "S";
                                }

                                dados.Estado = "L";
                                dados.LiberadoMestre = "N";
                                string sql = "";
                                // The first query reads real company data. The other query returns
                                // fixed values 0 and 'P' under the same aliases, so the later
                                // dr["tipo"] read works for both configurations.
                                if (vConfigGerais.iControl)
                                {
                                    sql = "SELECT CODIGO, EMPRESA, MATRICULA, LOCAL_A_VISITAR, TIPO FROM PEDESTRES WHERE CRACHA = '" + dados.Cracha.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    sql = "SELECT CODIGO, 0 AS EMPRESA, 0 AS LOCAL_A_VISITAR, 'P' AS TIPO FROM PEDESTRES WHERE CRACHA = '" + dados.Cracha.Replace("'", "''") + "'";
                                }
                                
                                FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, sql, true);

                                if (dr != null && dr.HasRows)
                                {
                                    if (dr["CODIGO"].ToString() != "")
                                    {
                                        dados.CodigoPedestre = Ixveren.Functions.StrToIntDef(dr["CODIGO"].ToString(), 0);
                                        dados.Tipo_Pedestre = dr["tipo"].ToString();

                                        if (vConfigGerais.iControl)
                                        {
                                            dados.CodEmpresa = Ixveren.Functions.StrToIntDef(dr["EMPRESA"].ToString(), 0);
                                        }
                                        bool recebeu = false;

                                        // Duplicate check. If history already has a row for this
                                        // pedestrian at exactly this date and time with a
                                        // non-empty acesso, the record is not written again. A
                                        // block that is sent a second time therefore adds no
                                        // duplicate rows.
                                        FbDataReader drh = Ixveren.Functions.ExecuteQuery(ref conn, "select acesso, datahora, cracha from historico where pedestre = " + dr["codigo"].ToString() + " and datahora = " + Ixveren.Functions.DataHoraToSQL(dados.DataHora), true);
                                        if (drh != null && drh.HasRows)
                                        {
                                            if (drh["acesso"].ToString() != "") recebeu = true;
                                            Ixveren.Functions.CloseReader(ref drh);
                                        }

                                        if (!recebeu && dados.CodigoPedestre > 0)
                                        {
                                            if (vConfigGerais.iControl)
                                            {
                                                // Meal terminals, chosen by the Software column or
                                                // by controla_refeitorio "S", ask
                                                // SP_RETORNA_REFEITORIO_REFEICAO for the meal table.
                                                // It is called with the pedestrian, the time as
                                                // HH:mm:ss (for example '12:05:30') and the terminal
                                                // code. If the procedure returns nothing, Tabela
                                                // stays 0.
                                                if ((ter.vDadosTerminal.Software == "RefControl") || ter.vDadosTerminal.controla_refeitorio == "S")
                                                {
                                                    sql = "SELECT CODTERMINAL, CODREFEITORIO FROM TERMINAIS WHERE CODTERMINAL = '" + ter.vDadosTerminal.Codigo.ToString() + "'";
                                                    FbDataReader drt = Ixveren.Functions.ExecuteQuery(ref conn, sql, true);
                                                    dados.Tabela = 0;
                                                    FbDataReader drrp = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT OUTRESULTADO FROM SP_RETORNA_REFEITORIO_REFEICAO(" + dados.CodigoPedestre.ToString() + ", '" + dados.DataHora.ToString("HH:mm:ss") + "', " + drt["CODTERMINAL"].ToString()
                                                        + ")", true);
                                                    if (drrp != null && drrp.HasRows)
                                                    {
                                                        dados.Tabela = Ixveren.Functions.StrToIntDef(drrp["OUTRESULTADO"].ToString(), 0);
                                                        Ixveren.Functions.CloseReader(ref drrp);
                                                        Ixveren.Functions.CloseReader(ref drt);
                                                    }
                                                    drrp = null;
                                                    drt = null;
                                                }
                                            }
                                            ter.GravaHistorico(dados, "C", ref conn);
                                        }
                                    }
                                    Ixveren.Functions.CloseReader(ref dr);
                                }
                                else
                                {
                                    // An unknown badge is still recorded, as released, with
                                    // pedestrian 0, type "P" and resultado 1.
                                    dados.CodigoPedestre = 0;
                                    dados.Tipo_Pedestre = "P";
                                    dados.Estado = "L";
                                    dados.LiberadoMestre = "N";
                                    dados.resultado = 1;
                                    ter.GravaHistorico(dados, "C", ref conn);
                                }
                                dados = null;
                            }
                        }
                        // The confirmation carries the block number received. It is sent even when
                        // every record was skipped or filtered out, as long as no exception
                        // occurred.
                        ConfirmCollectRecordData msgConfComando = new ConfirmCollectRecordData();
                        msgConfComando.BlockNumber = result.BlockNumber;
                        CommunicationProvider.Instance.ConfirmCollectRecord(e.CommunicationId, e.HardwareId, msgConfComando, e.ControlData);
                    }
                    catch (Exception ex)
                    {
                        if (Debug) AddLog(ex.ToString());
                    }
                    if (conn != null)
                    {
                        Ixveren.Functions.FinalizeConn(ref conn);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Debug) AddLog(ex.ToString());
            }
        }

        /// <summary>
        /// After a successful connection, sets the terminal clock to the current PC time with no
        /// daylight-saving window, addressing the terminal by its code.
        /// </summary>
        private void OnConnectCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            string msg = string.Empty;
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (e.Error == null)
            {
                msg = string.Format("OnConnectCompleted ID: {0} - Conectado com sucesso", e.CommunicationId);
                if (ter != null)
                {
                    SetDateTimeDSTData changeTime = new JaltaRen.Communication.Messages.SetDateTimeDSTData();
                    changeTime.CurrentDate = System.DateTime.Now;
                    changeTime.DstDateBegin = null;
                    changeTime.DstDateEnd = null;
                    CommunicationProvider.Instance.SetDateTimeDST(e.CommunicationId,
                        ter.vDadosTerminal.Codigo, changeTime);

                }
            }
            else
            {
                msg = string.Format("OnConnectCompleted ID: {0} - Erro ao conectar com o equipamento", e.CommunicationId);

            }
            AddLog(msg);
        }

        /// <summary>
        /// UserState carries the link state as a boolean, and null converts to false. The handler
        /// updates the list icon, notifies the controller, and sets ter.connectado, which
        /// timer1_Tick and several socket commands read.
        /// </summary>
        public void OnConnectionStatusChanged(object sender, CommunicationCompletedEventArgs e)
        {
            string msg = string.Empty;
            Equipamento ter = this.GetEquipamentoById(e.CommunicationId);
            if (Convert.ToBoolean(e.UserState))
            {
                msg = string.Format("OnConnectionStatusChanged ID: {0} - Status: Comunicando com o equipamento", e.CommunicationId);
                if (ter != null)
                {
                    AtualizaLista(true, ter.vDadosTerminal.Codigo.ToString());
                    ter.connectado = true;
                }
            }
            else
            {
                if(ter != null)
                {
                    AtualizaLista(false, ter.vDadosTerminal.Codigo.ToString());
                    ter.connectado = false;
                }
                msg = string.Format("OnConnectionStatusChanged ID: {0} - Status: Sem comunicação com o equipamento", e.CommunicationId);
            }

            AddLog(msg);
        }

        /// <summary>
        /// Only logs the result of a disconnect. Terminal flags and icons are updated elsewhere.
        /// </summary>
        public void OnDisconnectCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            string msg = string.Empty;
            if (e.Error == null)
            {
                msg = string.Format("OnDisconnectCompleted ID: {0} - Desconectado com sucesso", e.CommunicationId);

            }
            else
            {
                msg = string.Format("OnDisconnectCompleted ID: {0} - Erro ao desconectar com o equipamento", e.CommunicationId);

            }
            AddLog(msg);
        }

        /// <summary>
        /// Fills the list view with the terminals in operation that match Constantes.FiltroTer,
        /// ordered by code. Every row starts with image 1, the offline icon, until
        /// OnConnectionStatusChanged reports the link. It uses a do-while because the reader is
        /// read before its first Read call.
        /// </summary>
        private void MontaLista()
        {
            lvTerminais.Items.Clear();
            FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection,this);
            FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODTERMINAL, DESCRICAO, ENDERECOIP, MODELOTERMINAL, LOCALIZACAO FROM TERMINAIS T WHERE (EMOPERACAO = 'S')  AND " + Constantes.FiltroTer + " ORDER BY CODTERMINAL", true);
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
                    item.ImageIndex = 1;
                    lvTerminais.Items.Add(item);
                }
                while (dr.Read());
                Ixveren.Functions.CloseReader(ref dr);
            }
            Ixveren.Functions.FinalizeConn(ref conn);
        }
        /// <summary>
        /// When the window is minimized, shows the tray balloon for 500 ms and hides the form. In
        /// any other state it does nothing.
        /// </summary>
        public void MinimizeToTray()
        {
            try
            {
                if (FormWindowState.Minimized == this.WindowState)
                {
                    notifyIcon1.Visible = true;
                    notifyIcon1.ShowBalloonTip(500);
                    this.Hide();
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Click handler of the Iniciar button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            IniciarComunicacao();
        }

        /// <summary>
        /// Clears Monitorando, stops the socket server, then kills the current process. Desconectar
        /// is not called, so terminal connections end with the process.
        /// </summary>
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
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void btnParar_Click(object sender, EventArgs e)
        {
            Desconectar();
        }

        /// <summary>
        /// Appends a timestamped line to the log box from any thread. Off the UI thread it
        /// re-queues itself with BeginInvoke and returns at once. With Debug on, the same line is
        /// appended to a daily file in Logs next to the executable, named "MonitorBrivevan" plus
        /// the date as yyyy_MM_dd, an underscore, the command port and ".txt". Errors go only to
        /// the console.
        /// </summary>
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

                            string sArquivo = dir + "MonitorBrivevan" + DateTime.Now.Date.ToString("yyyy_MM_dd") + "_" + this.portaComandos.ToString() + ".txt";

                            if (!File.Exists(sArquivo))
                            {
                                FileStream fs = File.Create(sArquivo);
                                fs.Close();
                            }
                            using (StreamWriter sw = File.AppendText(sArquivo))
                            {
                                sw.Write(msg);
                            }
                        }
                        catch(Exception ex) { Console.WriteLine(ex.Message); }
                    }

                }

            }
            catch(Exception ex) { Console.WriteLine(ex.Message);}
        }


        /// <summary>
        /// Startup sequence. It sets the titles, tries real-time process priority and ignores a
        /// failure, and handles /min. It then reads the debug flags and the product flags, loads
        /// the settings, fills the list, starts the socket server, and starts communication if
        /// automatic polling is set.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            statusStrip1.Items[0].Text = "Versão: " + Constantes.VersaoSistema;
            toolStripStatusLabelRRD.Text = "";
            this.Text = "Módulo de Comunicação com os Equipamentos BRIVEVAN BIOPOINT II" ;
            notifyIcon1.BalloonTipTitle = "Monitor BRIVEVAN";
            notifyIcon1.BalloonTipText = this.Text;
            try { 
                System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.RealTime; }
                catch { }
            if (Ixveren.Functions.GetidxParam("/min") > 0)
            {
                this.WindowState = FormWindowState.Minimized;
                this.MinimizeToTray();
            }
            vConfigBanco = new ConfigBanco();
            vConfigGerais = new ConfigGerais();
            
            Debug = Ixveren.Functions.GetidxParam("/debug") > 0;
            if (!Debug)
            {
                try
                {
                    string ininame = Ixveren.Functions.getExePath() + "Termcontrol.ini";
                    IniFile iniFile = new IniFile(ininame);
                    string sDebug = iniFile.IniReadValue("DEBUG", "DEBUG_MONITORDIMEP");
                    if (sDebug == "1")
                    {
                        Debug = true;
                    }
                }
                catch
                {

                }
            }
            // Product flags come from the database file name in the uppercased connection string.
            // SetConfigs chooses its columns by iControl, so these flags must be set before it
            // runs.
            string v = vConfigBanco.StringConnection.ToUpper();
            vConfigGerais.iControl = v.Contains("DBACESSO.FDB");
            vConfigGerais.iClube = v.Contains("DBICLUBE.FDB");
            vConfigGerais.iFitness = v.Contains("DBIFITNESS.FDB");
            try
            {
                if (!System.IO.Directory.Exists(Functions.getExePath() + "\\MonitorBrivevan")) System.IO.Directory.CreateDirectory(Functions.getExePath() + "\\MonitorBrivevan");
            }
            catch { AddLog("Erro ao criar diretório: " + Functions.getExePath() + "\\MonitorBrivevan"); }
            FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, this);
            this.SetConfigs(ref conn);
            MontaLista();
            // The server is created after SetConfigs because that call can change portaComandos.
            // Its handlers are attached before Host and StartLisenClients, so no message arrives
            // before they are in place.
            ServidorEstacoes = new SocketMgr.SocketManager(1024, portaComandos);
            ServidorEstacoes.ClientConnected += new SocketMgr.ClientC(OnClientConnect);
            ServidorEstacoes.ReceivedMessage += new SocketMgr.ReceivedM(onGetText);
            ServidorEstacoes.Host();
            ServidorEstacoes.StartLisenClients();

            Ixveren.Functions.FinalizeConn(ref conn);
            if (this.vConfigGerais.pooling_automatico)
            {
                this.IniciarComunicacao();
            }
        }
        /// <summary>
        /// Logs the remote endpoint of each station that connects.
        /// </summary>
        public void OnClientConnect(System.Net.Sockets.TcpClient Client)
        {
            this.AddLog("Cliente conectado: " + Client.Client.RemoteEndPoint.ToString() + Environment.NewLine);
        }

        /// <summary>
        /// Handles a station command made of ';'-separated fields whose first field is a numeric
        /// code. Commands that touch terminals are mostly queued to the UI thread with BeginInvoke.
        /// The list-sending and terminal-release commands run directly on the calling thread.
        /// </summary>
        public void onGetText(string Message, System.Net.Sockets.TcpClient FromClient)
        {
            System.Console.WriteLine(Message);
            string[] strMsgRecebida = Message.Split(';');
            if (strMsgRecebida.Length > 0)
            {
                int comando = Ixveren.Functions.StrToIntDef(strMsgRecebida[0], -1);
                // Answers a status request by notifying the controller of every terminal's online
                // or offline state. The if/else chain below is separate, so this code is also
                // compared there.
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
                if ((comando == Constantes.skt_ATUALIZA_CONFIG) || (comando == Constantes.skt_COLETA) ||
                    (comando == Constantes.skt_MGR_BIO) || (comando == Constantes.skt_COLETA_RECUPERAR))
                {
                }
                else if (comando == Constantes.skt_INICIA_POOLING)
                {
                    // Starts or stops communication on the UI thread, and only when the matching
                    // button is enabled. A repeated command therefore does nothing.
                    if (!this.Monitorando)
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            if (this.btnInciar.Enabled) IniciarComunicacao();
                        }));
                    }
                }
                else if (comando == Constantes.skt_FINALIZA_POOLING)
                {
                    if (this.Monitorando)
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            if (this.btnParar.Enabled) Desconectar();
                        }));
                    }
                }
                else if (comando == Constantes.skt_RECEBE_DIGITAIS)
                {
                    // Field 1 is the terminal code. RecebeDigitais starts the download, and each
                    // returned fingerprint arrives in OnRequestListOfFingerprintsCompleted.
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (!this.Monitorando)
                        {
                            ServidorEstacoes.SendMessageToAllClients("11;A Comunicação com os terminais está parada."); 
                        }
                        else
                        {
                            int iTerminal = Ixveren.Functions.StrToIntDef(strMsgRecebida[1], 0);
                            Equipamento ter = GetEquipamento(iTerminal);
                            if (ter != null)
                            {
                                ServidorEstacoes.SendMessageToAllClients("11;Socilitação das digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                                ter.RecebeDigitais();
                            }
                        }
                    }));
                }
                else if (comando == Constantes.skt_ENVIA_DIGITAIS)
                {
                    // Field 1 is the terminal code, where 0 means all terminals, and field 2 is
                    // passed to EnviarDigitais. When field 2 is 0, after the calls every changed
                    // row that has a template is reset to ALTERADO 'N'.
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (!this.Monitorando)
                        {
                            ServidorEstacoes.SendMessageToAllClients("11;A Comunicação com os terminais está parada.");
                        }
                        else
                        {
                            int iTerminal = Ixveren.Functions.StrToIntDef(strMsgRecebida[1], 0);
                            int iTodosAlterados = Ixveren.Functions.StrToIntDef(strMsgRecebida[2], 0);
                            foreach (Equipamento ter in ListaEquipamentos)
                            {
                                if (ter.vDadosTerminal.Codigo == iTerminal || iTerminal == 0)
                                {
                                    ServidorEstacoes.SendMessageToAllClients("11;Socilitação das digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                                    ter.EnviarDigitais(TipoEnvioDigitais.Alteradas, iTodosAlterados);
                                }
                            }
                            if (iTodosAlterados == 0)
                            {
                                FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection,this);
                                try
                                {
                                    string sql = "UPDATE DIGITAIS SET ALTERADO = 'N' WHERE ALTERADO = 'S' AND DIGITAL_MD5705 IS NOT NULL";
                                    Ixveren.Functions.ExecuteUpdate(ref conn, sql);
                                }
                                catch
                                {

                                }
                                finally
                                {
                                    Ixveren.Functions.FinalizeConn(ref conn);
                                }

                            }
                        }
                    }));
                }
                else if (comando == Constantes.skt_REMOVE_DIGITAL_INATIVOS)
                {
                    // Field 1 is the terminal code, where 0 means all terminals. For each matching
                    // terminal it collects the badges of inactive pedestrians linked through
                    // TERMINAIS_PEDESTRES and asks the terminal to remove their fingerprints. One
                    // connection serves all terminals, and an error broadcasts its message.
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (!this.Monitorando)
                        {
                            ServidorEstacoes.SendMessageToAllClients("11;A Comunicação com os terminais está parada.");
                        }
                        else
                        {
                            int iTerminal = Ixveren.Functions.StrToIntDef(strMsgRecebida[1], 0);
                            List<string> cards = new List<string>();
                            FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
                            try
                            {
                                foreach (Equipamento ter in ListaEquipamentos)
                                {
                                    if (ter.vDadosTerminal.Codigo == iTerminal || iTerminal == 0)
                                    {
                                        string sqlPedestres = "SELECT DISTINCT P.CODIGO, P.CRACHA "
                                              + "FROM PEDESTRES P INNER JOIN TERMINAIS_PEDESTRES TP ON P.CODIGO = TP.CODPEDESTRE "
                                              + "WHERE TP.CODTERMINAL = " + ter.vDadosTerminal.Codigo.ToString()
                                              + " AND P.CRACHA IS NOT NULL AND P.ATIVO = 'N'";

                                        cards.Clear();
                                        FbDataReader drp = Ixveren.Functions.ExecuteQuery(ref conn, sqlPedestres, true);
                                        if (drp != null)
                                        {
                                            do
                                            {
                                                cards.Add(drp["CRACHA"].ToString());
                                            } while (drp.Read());
                                            Ixveren.Functions.CloseReader(ref drp);
                                        }

                                        ServidorEstacoes.SendMessageToAllClients("11;Excluir digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                                        if (cards.Count > 0)
                                            ter.RemoveDigitais(cards);
                                        else
                                            ServidorEstacoes.SendMessageToAllClients("11;Nenhuma digital para excluir no terminal " + ter.vDadosTerminal.Codigo.ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ServidorEstacoes.SendMessageToAllClients("11;Ocorreu um erro ao excluir digitais inativas  " + ex.Message);
                            }
                            finally
                            {
                                Ixveren.Functions.FinalizeConn(ref conn);
                            }
                        }
                    }));
                    
                }
                else if (comando == Constantes.skt_REMOVE_DIGITAL)
                {
                    // Field 1 is the terminal code (0 for all) and field 2 a single badge, whose
                    // fingerprint is removed from each matching terminal.
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        if (!this.Monitorando)
                        {
                            ServidorEstacoes.SendMessageToAllClients("11;A Comunicação com os terminais está parada.");
                        }
                        else
                        {
                            int iTerminal = Ixveren.Functions.StrToIntDef(strMsgRecebida[1], 0);
                            string cardID = strMsgRecebida[2];
                            foreach (Equipamento ter in ListaEquipamentos)
                            {
                                if (ter.vDadosTerminal.Codigo == iTerminal || iTerminal == 0)
                                {
                                    ServidorEstacoes.SendMessageToAllClients("11;Excluir digitais no terminal " + ter.vDadosTerminal.Codigo.ToString());
                                    List<string> cards = new List<string>();
                                    cards.Add(cardID);
                                    ter.RemoveDigitais(cards);
                                }
                            }
                        }
                    }));
                }
                else if (comando == Constantes.skt_ENVIARLISTAOFF)
                {
                    // Fields: 1 is "S" to clear before updating, 2 is a comma list of terminal
                    // codes or "0" for all, and 3 is "S" to delete the whole list. Only connected
                    // terminals are touched. For example, "<code>;N;2,5;N" updates terminals 2 and
                    // 5 without clearing. Missing fields raise an exception that is logged.
                    try
                    {
                        if (this.Monitorando)
                        {
                            bool apagar = (strMsgRecebida[1] == "S");
                            string terminais = strMsgRecebida[2];
                            string[] listaTerminais = terminais.Split(',');
                            bool excluir = (strMsgRecebida[3] == "S");
                            foreach (Equipamento ter in ListaEquipamentos)
                            {
                                if (ter.connectado &&
                                    (Array.IndexOf(listaTerminais, ter.vDadosTerminal.Codigo.ToString()) >= 0 || terminais == "0"))
                                {
                                    if (excluir)
                                    {
                                        ServidorEstacoes.SendMessageToAllClients("11;Excluindo lista cadastral no equipamento " + ter.vDadosTerminal.Codigo.ToString());
                                        ter.ExcluirListaCadastral(true);
                                    }
                                    else
                                    {
                                        ServidorEstacoes.SendMessageToAllClients("11;Atualizando lista cadastral no equipamento " + ter.vDadosTerminal.Codigo.ToString());
                                        ter.AtualizaListaCadastral(apagar);
                                    }
                                }
                            }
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
                    finally
                    {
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
                    string sTipoLiberacao = "N";
                    if (strMsgRecebida.Length > 6)
                    {
                        sTipoLiberacao = strMsgRecebida[6];
                    }
                    if (sentido != "S" && sentido != "E" && sentido != "I")
                    {
                        sentido = "E";
                    }
                    Equipamento equipamento = GetEquipamento(ter);
                    if (equipamento != null)
                    {
                        equipamento.LiberaTerminal(crachaEntrada, sentido, Ixveren.Functions.StrToIntDef(tipoPedestre, 0), operadorLogado, sTipoLiberacao);
                    }
                }
            }
        }
        /// <summary>
        /// Stops all communication. The timer is disabled first so it cannot reconnect a terminal
        /// while the list is being emptied. Each terminal is disconnected and removed, and the
        /// provider and the list are cleared. Errors are logged only in Debug. The icon reset and
        /// the button states after the try block run even when it fails.
        /// </summary>
        private void Desconectar()
        {
            try
            {
                this.timer1.Enabled = false;
                Monitorando = false;
                btnParar.Enabled = false;
                foreach (Equipamento ter in ListaEquipamentos)
                {
                    CommunicationProvider.Instance.Disconnect(ter.config.Id);
                    CommunicationProvider.Instance.RemoveCommunication(ter.config.Id);
                    AtualizaLista(false, ter.vDadosTerminal.Codigo.ToString());
                }
                CommunicationProvider.Instance.Clear();
                ListaEquipamentos.Clear();
            }
            catch (Exception ex) { if (Debug) AddLog(ex.ToString()); }
            // "0" matches every row, so all terminals are shown offline and the controller is
            // notified for each.
            AtualizaLista(false, "0");
            btnParar.Enabled = false;
            btnInciar.Enabled = true;
        }
        /// <summary>
        /// Loads the general settings from the first row of configuracoesgerais. The alert columns
        /// differ between the two product layouts, chosen by vConfigGerais.iControl, which must be
        /// set before this call.
        /// </summary>
        public void SetConfigs(ref FbConnection conn)
        {
            string sAuxCamposAlerta = "";
            if (!vConfigGerais.iControl)
            {
                sAuxCamposAlerta = "MSGINADIMPLENCIA, " +
                    "ALERTADIASVENCIMENTO, "
                    + "MSGALERTAVENCIMENTO, "
                    + "ALERTAR_DATA_COMPLETA, "
                    + "DIAS_EXAME, ";
            }
            else
            {
                sAuxCamposAlerta = "MENSAGEM_BLOQ_NAO_GRATA, ";
            }
            FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "select CODIGO, " + sAuxCamposAlerta + " PRODUTO, EXIBE_MONITOR_ANTES_GIRO, HAB_MENSAGEM_GERAL, DTINICIO, DTFIM, LINHA1, LINHA2, " +
                " CRACHAMESTRE, SINCRONIZARELOGIOTERMINAL, VERIFICA_COLETA_MEGA, NUMSERIE, LICENCA, PORTACONTROLADOR, IPCONTROLADOR, TEMPOAGUARDOTERMINAL, PING_ANTES_COM," +
                "VERIFYIMAGEQUALITY, POOLING_AUTOMATICO, PORTA_BRIVEVAN from configuracoesgerais", true);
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
                    // The block message is padded to 32 characters and split into two 16-character
                    // display lines. An empty column leaves both lines unchanged.
                    string s = dr["MENSAGEM_BLOQ_NAO_GRATA"].ToString();
                    if (!string.IsNullOrEmpty(s))
                    {
                        s = s.PadRight(32, ' ');
                        vConfigGerais.msgNaoGrataL1 = s.Substring(0, 16);
                        vConfigGerais.msgNaoGrataL2 = s.Substring(16, 16);
                    }

                }
                vConfigGerais.produto = dr["produto"].ToString();
                vConfigGerais.exibe_monitor_antes_giro = dr["exibe_monitor_antes_giro"].ToString();
                vConfigGerais.sincronizarelogioterminal = dr["sincronizarelogioterminal"].ToString();
                vConfigGerais.verifica_coleta_mega = dr["verifica_coleta_mega"].ToString();
                vConfigGerais.numserie = dr["numserie"].ToString();
                vConfigGerais.licenca = dr["licenca"].ToString();
                vConfigGerais.portacontrolador = dr["portacontrolador"].ToString();
                vConfigGerais.ipcontrolador = dr["ipcontrolador"].ToString();
                // The wait time defaults to 10 and is raised to at least 5, so 3 becomes 5. Image
                // quality defaults to 5, and any value of 0 or less, or 10 or more, becomes 5,
                // which keeps it within 1 to 9.
                vConfigGerais.tempoaguardoterminal = Ixveren.Functions.StrToIntDef(dr["tempoaguardoterminal"].ToString(), 10);
                vConfigGerais.verifyimagequality = Ixveren.Functions.StrToIntDef(dr["verifyimagequality"].ToString(), 5);
                if (vConfigGerais.verifyimagequality <= 0 || vConfigGerais.verifyimagequality >= 10)
                {
                    vConfigGerais.verifyimagequality = 5;
                }
                if (vConfigGerais.tempoaguardoterminal < 5) { vConfigGerais.tempoaguardoterminal = 5; }
                vConfigGerais.ping_antes_com = dr["ping_antes_com"].ToString();
                vConfigGerais.hab_mensagem_geral = dr["HAB_MENSAGEM_GERAL"].ToString();
                vConfigGerais.dtinicio = Ixveren.Functions.StrToDate(dr["dtinicio"].ToString());
                vConfigGerais.dtfim = Ixveren.Functions.StrToDate(dr["dtfim"].ToString());
                vConfigGerais.linha1 = dr["linha1"].ToString();
                vConfigGerais.linha2 = dr["linha2"].ToString();
                vConfigGerais.crachamestre = dr["CRACHAMESTRE"].ToString();
                vConfigGerais.pooling_automatico = dr["POOLING_AUTOMATICO"].ToString() == "S";
                // The database port applies only when no /porta argument is present. An empty or
                // invalid column gives 7272.
                if (Ixveren.Functions.GetidxParam("/porta") <= 0)
                {
                    portaComandos = Ixveren.Functions.StrToIntDef(dr["PORTA_BRIVEVAN"].ToString(), 7272);
                }
                Ixveren.Functions.CloseReader(ref dr);
            }
        }
        /// <summary>
        /// Starts or restarts communication. The disabled start button prevents re-entry while
        /// running. Desconectar clears any earlier session first and re-enables the button, which
        /// is why it is disabled again right after. The method reloads settings and terminals,
        /// builds one provider configuration per terminal with ids 1..n, then adds and connects
        /// each one once the reader is closed.
        /// </summary>
        public void IniciarComunicacao()
        {
            if (!this.btnInciar.Enabled)
            {
                return;
            }
            Desconectar();
            Monitorando = true;
            btnInciar.Enabled = false;
            btnParar.Enabled = false;
            MontaLista();
            AddLog("Comunicação iniciada");
            FbConnection conn = Funcoes.NewFBConnection(this.vConfigBanco.StringConnection, this);
            SetConfigs(ref conn);
            ListaEquipamentos.Clear();
            // The last argument is false here, and the while loop calls Read before the first row,
            // unlike the readers opened with true elsewhere.
            FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT T.DESCRICAO, T.CODTERMINAL, T.SOFTWARE, T.ENDERECOIP, T.PORTA_TCPIP, T.CONTROLA_REFEITORIO, T.MODELOTERMINAL, T.SENTIDO_OPERACAO, T.ACESSO_DEDUTIVO, T.LOCALIZACAO, HAB_HOSTREMOTO, HOSTREMOTO FROM TERMINAIS T WHERE (T.EMOPERACAO = 'S')  AND " + Constantes.FiltroTer + " ORDER BY T.CODTERMINAL", false);
            if (dr != null)
            {
                int idComunitacao = 0;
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
                    // The port is fixed rather than read from PORTA_TCPIP. Catraca is true only
                    // for the exact model text, which enables the two-way rule in OnInquireAccess.
                    ter.vDadosTerminal.PortaTCP = 5151;
                    ter.vDadosTerminal.index = -1;
                    ter.vDadosTerminal.controla_refeitorio = dr["CONTROLA_REFEITORIO"].ToString();
                    ter.vDadosTerminal.Catraca = ter.vDadosTerminal.ModeloTerminal == "Catraca BioPoint II";
                    // Assigns consecutive ids starting at 1. GetEquipamentoById maps provider
                    // events back to terminals through this value.
                    ter.config.Id = idComunitacao = ++idComunitacao;
                    ter.config.Host = ter.vDadosTerminal.IP;
                    ter.config.CommunicationTimeout = 35000;
                    ter.config.HardwareType = (ProtocolTypeEnum)Enum.Parse(typeof(ProtocolTypeEnum), ProtocolTypeEnum.BioPointII.ToString());
                    // A verifica_coleta_mega setting of "S" selects the PacketSize message type.
                    // Any other value selects StandardSize.
                    if (vConfigGerais.verifica_coleta_mega == "S")
                    {
                        ter.config.DefaultMessageType = DefaultMessageType.PacketSize;
                    }
                    else
                    {
                        ter.config.DefaultMessageType = DefaultMessageType.StandardSize;
                    }
                    ter.config.NetworkType = CommunicationTypeEnum.Tcp;
                    ter.config.OperationTimeout = 10000;
                    // Hardware id and address are both the terminal code, so the HardwareId in
                    // provider events can be looked up with GetEquipamento.
                    ter.hardwareConfig.Id = ter.vDadosTerminal.Codigo;
                    ter.hardwareConfig.Address = ter.vDadosTerminal.Codigo;
                    ter.config.HardwareConfigs.Add(ter.hardwareConfig);
                    ListaEquipamentos.Add(ter);
                    // Keeps the window responsive while terminals are read. It also lets queued UI
                    // messages, such as BeginInvoke'd log lines, run in the middle of this loop.
                    Application.DoEvents();
                }
                Ixveren.Functions.CloseReader(ref dr);
                Ixveren.Functions.FinalizeConn(ref conn);
                foreach (Equipamento ter in ListaEquipamentos)
                {
                    bool idtercontroller = CommunicationProvider.Instance.AddCommunication(ter.config);
                    CommunicationProvider.Instance.Connect(ter.config.Id);
                }
            }
            
            btnInciar.Enabled = false;
            btnParar.Enabled = true;
            Monitorando = true;
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Shows the description that Funcoes returns for an error code in an error message box.
        /// </summary>
        private void ExibeMensagemErro(int codigoErro)
        {
            MessageBox.Show(Funcoes.getDescErro(codigoErro),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ExibeTexto(string texto)
        {
            this.AddLog(texto);
        }

        /// <summary>
        /// Sets the online icon (0) or offline icon (1) for the matching rows and notifies the
        /// controller with TER_ONLINE or TER_OFFLINE per row. It can be called from any thread and
        /// re-queues itself on the UI thread. "0" matches all rows, and a non-numeric value parses
        /// to 0 and only matches a terminal coded 0. Exceptions end the loop silently.
        /// </summary>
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
                            Convert.ToInt32(vItem.Text) == Ixveren.Functions.StrToIntDef(numeroTerminal,0))
                        {
                            if (status)
                            {
                                vItem.ImageIndex = 0;
                            }
                            else
                            {
                                vItem.ImageIndex = 1;
                            }
                            if (!status)
                                Funcoes.EnviaMsgTermControl(Constantes.TER_OFFLINE, Convert.ToInt32(vItem.Text), 0);
                            else
                                Funcoes.EnviaMsgTermControl(Constantes.TER_ONLINE, Convert.ToInt32(vItem.Text), 0);
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch
            {


            }

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Finds a terminal by its code (CODTERMINAL). It returns the first match, or null when
        /// there is none.
        /// </summary>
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

        /// <summary>
        /// Finds a terminal by the provider communication id assigned in IniciarComunicacao. It
        /// returns the first match, or null.
        /// </summary>
        public Equipamento GetEquipamentoById(int communitacionID)
        {
            foreach (Equipamento eq in ListaEquipamentos)
            {
                if (eq.config.Id == communitacionID)
                {
                    return eq;
                }
            }
            return null;
        }

        /// <summary>
        /// The list fills the form, so resizing the form triggers this handler. A minimize then
        /// sends the window to the tray.
        /// </summary>
        private void lvTerminais_Resize(object sender, EventArgs e)
        {
            this.MinimizeToTray();
        }

        /// <summary>
        /// Clicking the tray icon shows the form and restores it to normal size.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Repeats the /min handling once the form has been shown for the first time.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            if (Ixveren.Functions.GetidxParam("/min") > 0)
            {
                this.WindowState = FormWindowState.Minimized;
                this.MinimizeToTray();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs every 10000 ms, the interval set in the designer. Each terminal not marked
        /// connected is disconnected, paused for one second and connected again. The pause runs on
        /// the UI thread, so n offline terminals hold the UI for about n seconds per tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Monitorando)
            {
                foreach (Equipamento ter in ListaEquipamentos)
                {
                    if (!ter.connectado)
                    {
                        CommunicationProvider.Instance.Disconnect(ter.config.Id);
                        System.Threading.Thread.Sleep(1000);
                        CommunicationProvider.Instance.Connect(ter.config.Id);
                        System.Console.WriteLine("Reconectado!");

                    }
                }
            }
        }

        /// <summary>
        /// Status button. It reads the terminal code from the selected row and asks the provider
        /// for that terminal's status, which comes back in OnInquireStatusCompleted. With no
        /// selection the code stays 0, so after the prompt the lookup finds no terminal unless one
        /// is coded 0.
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)
        {
            int t = 0;
            if (lvTerminais.SelectedItems.Count > 0)
            {
                ListViewItem vItem = lvTerminais.SelectedItems[0];
                int.TryParse(vItem.SubItems[0].Text, out t);
            }
            else
            {
                MessageBox.Show("Escolha o equipamento.");
            }
            if (!Monitorando && t > 0)
            {
                MessageBox.Show("Para executar esta operação o equipamento deve estar on-line.");
            }
            else
            {
                Equipamento eq = GetEquipamento(t);
                if (eq != null)
                {
                    CommunicationProvider.Instance.InquireStatus(eq.config.Id, eq.vDadosTerminal.Codigo);
                }

            }
        }

        /// <summary>
        /// Handler of a hidden button. It releases terminal 1 for entry with badge "1", pedestrian
        /// type 0, operator "S" and release type "N".
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            Equipamento ter = GetEquipamento(1);
            if (ter != null)
            {
                ter.LiberaTerminal("1", "E", Ixveren.Functions.StrToIntDef("0", 0), "S", "N");

            }
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
        }

        delegate void ExibeTextoDelegate(string texto);
    }
}
