/*
 * Drives one access-control terminal through a communication provider and a Firebird database.
 * ProcessaAcesso checks an access by calling a stored procedure and fills the shared vDadosAcesso;
 * GravaHistorico records an access through another procedure, and LiberaTerminal chains the two
 * for a manual release. Fingerprint, credential-list and clear commands go to the terminal by
 * communication and hardware ids. After each command the code polls RespostaBio, which is set
 * outside these methods when the terminal replies. Progress goes to connected stations as "11;"
 * messages, and releases go to the form as "10;" lines.
 */
using FirebirdSql.Data.FirebirdClient;
using Ixveren;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MonitorBrivevan
{
    public class Equipamento
    {
        /// <summary>
        /// Holds the access being processed. LimpaDadosAcesso resets it and LiberaTerminal fills
        /// the request fields. ProcessaAcesso then overwrites them with the procedure's outputs,
        /// and the object may be passed on to GravaHistorico. Overlapping calls on one instance
        /// share this object.
        /// </summary>
        public DadosAcesso vDadosAcesso;
        public DadosTerminal vDadosTerminal;
        private ConfigBanco vConfigBanco;
        private FrmMainBrivevan frm;
        private ConfigGerais vConfigGerais;
        private string oArquivoLista;
        private string oFolderArquivos;
        /// <summary>
        /// Resets vDadosAcesso before a new access. resultado becomes 99, the same "no answer"
        /// value ProcessaAcesso starts from. The type becomes "P", the deduced direction "E" and
        /// the state "B". Every code and reader channel becomes 0, and the time is set to now.
        /// </summary>
        public void LimpaDadosAcesso()
        {
            vDadosAcesso.resultado = 99;
            vDadosAcesso.Cracha = "";
            vDadosAcesso.Nome = "";
            vDadosAcesso.outNome = "";
            vDadosAcesso.Tipo_Pedestre = "P";
            vDadosAcesso.Sentido = "";
            vDadosAcesso.Tipo_Acesso = "Acesso";
            vDadosAcesso.SentidoDedutivo = "E";
            vDadosAcesso.LiberadoMestre = "N";
            vDadosAcesso.Estado = "B";
            vDadosAcesso.CodigoPedestre = 0;
            vDadosAcesso.CodEmpresa = 0;
            vDadosAcesso.Local_Visita = 0;
            vDadosAcesso.CodVeiculo = 0;
            vDadosAcesso.outCanalLeitor = 0;
            vDadosAcesso.inCanalLeitor = 0;
            vDadosAcesso.Tabela = 0;
            vDadosAcesso.Reter = false;
            vDadosAcesso.DataHora = DateTime.Now;
        }

        public bool connectado = false;
        private bool debug = false;

        public HardwareConfig hardwareConfig = new HardwareConfig();
        public CommunicationConfig config = new CommunicationConfig();
        
        public FbConnection ColetaConnection = null;
        /// <summary>
        /// Time of the last packet seen. esperaRespostaLista sets it when it starts and measures
        /// its five-second limit from it.
        /// </summary>
        public DateTime ultimoPacote;
        /// <summary>
        /// Reply slot shared with whatever handles terminal answers. Each command clears it, sends,
        /// and then polls it until it is non-empty or the wait ends; an empty string means no reply
        /// yet.
        /// </summary>
        public string RespostaBio = "";

        /// <summary>
        /// Keeps the shared configuration and form, and copies the form's Debug flag once, so later
        /// changes to the flag are not seen here. It also makes sure a folder exists under the
        /// executable path, named ZKSoftware followed by the command port, for example
        /// ZKSoftware\3\ for port 3.
        /// </summary>
        public Equipamento(ConfigBanco pConfigBanco, ConfigGerais pConfigGerais, FrmMainBrivevan pfr)
        {
            vDadosAcesso = new DadosAcesso();
            vDadosTerminal = new DadosTerminal();
            vConfigGerais = pConfigGerais;
            vConfigBanco = pConfigBanco;
            frm = pfr;
            debug = pfr.Debug;
            oFolderArquivos = Functions.getExePath() + "ZKSoftware" + @"\" + Convert.ToString(pfr.portaComandos) + @"\";
            if (!Directory.Exists(oFolderArquivos))
            {
                Directory.CreateDirectory(oFolderArquivos);
            }
        }

        /// <summary>
        /// Removes fingerprints one badge at a time. Each request waits up to about 5.1 s (51
        /// sleeps of 100 ms) for RespostaBio and then broadcasts a progress line such as "11;2/5 -
        /// Crachá 0001234 terminal 3 &lt;reply&gt;". An empty list sends nothing.
        /// </summary>
        public void RemoveDigitais(List<string> crachas)
        {
            int atual = 0;
            foreach (string cracha in crachas)
            {
                atual++;
                RemoveFingerprintData dados = new RemoveFingerprintData();
                // Leading zeros are stripped, so badge "0000001234" is sent as "1234"; a badge
                // made only of zeros becomes an empty code.
                dados.Code = cracha.TrimStart(new char[] { '0' });
                dados.DocumentNumber = dados.Code;
                // RespostaBio is filled elsewhere when the terminal answers; it is cleared before
                // each request so an older reply does not end this wait.
                RespostaBio = "";
                CommunicationProvider.Instance.RemoveFingerprint(config.Id, hardwareConfig.Id, dados);
                int tempoMax = 5000;
                int tempo = 0;
                while (tempo <= tempoMax)
                {
                    Thread.Sleep(100);
                    tempo += 100;
                    if (RespostaBio != "") break;
                }
                // On timeout the slot gets a fixed text so the progress line still reports
                // something.
                if (RespostaBio == "") RespostaBio = "Sem resposta do equipamento.";
                frm.ServidorEstacoes.SendMessageToAllClients("11;" + atual.ToString() + "/" + crachas.Count.ToString() + " - Crachá " + cracha + " terminal " + vDadosTerminal.Codigo.ToString() + " " + RespostaBio);
            }
        }

        /// <summary>
        /// Sends stored MD5705 templates for active pedestrians linked to this terminal. A positive
        /// codPedestre limits the send to that pedestrian and takes precedence over tipo; otherwise
        /// Alteradas limits it to rows marked ALTERADO = 'S'. Errors are broadcast to the stations
        /// instead of thrown. The connection is finalized and the completion message is sent even
        /// after an error.
        /// </summary>
        public void EnviarDigitais(TipoEnvioDigitais tipo, int codPedestre)
        {
            FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            try
            {
                try
                {
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Enviando digitais para o terminal " + vDadosTerminal.Codigo.ToString());
                    // The LEFT JOIN combined with the DIGITAL_MD5705 IS NOT NULL filter keeps only
                    // pedestrians that have a template, and DISTINCT drops repeated rows.
                    string cSQL = "SELECT DISTINCT P.CODIGO AS CODPEDESTRE, P.CRACHA, D.DIGITAL_MD5705 FROM PEDESTRES P LEFT JOIN DIGITAIS D ON D.CODPEDESTRE = P.CODIGO INNER JOIN TERMINAIS_PEDESTRES TP ON P.CODIGO = TP.CODPEDESTRE WHERE TP.CODTERMINAL = " + vDadosTerminal.Codigo.ToString() + " AND P.CRACHA IS NOT NULL AND D.DIGITAL_MD5705 IS NOT NULL AND P.ATIVO = 'S'";
                    if (codPedestre > 0)
                    {
                        cSQL += " AND D.CODPEDESTRE = " + codPedestre.ToString();
                    }
                    else if (tipo == TipoEnvioDigitais.Alteradas)
                    {
                        cSQL += " AND D.ALTERADO = 'S'";
                    }
                    cSQL += " ORDER BY P.CRACHA";
                    FbDataReader rs = Functions.ExecuteQuery(ref conn, cSQL, false);
                    if (rs != null)
                    {
                        DataTable tabela = new DataTable();
                        // Rows are loaded into a DataTable so the total is known before sending
                        // and progress can show atual/total.
                        tabela.Load(rs);
                        int total = tabela.Rows.Count;
                        frm.ServidorEstacoes.SendMessageToAllClients("11;Enviando " + total.ToString() + " digitais para o terminal " + vDadosTerminal.Codigo.ToString());
                        int atual = 0;
                        foreach (DataRow linha in tabela.Rows)
                        {
                            atual++;
                            string cracha = linha["CRACHA"].ToString();
                            // Only badges that parse as a positive long are sent, and the parsed
                            // number drops leading zeros, so "0000000000001234" goes out as
                            // "1234". Skipped rows still count in atual and total, so progress can
                            // jump, for example from 2/10 to 4/10.
                            long codigo = 0;
                            if (long.TryParse(cracha, out codigo) && codigo > 0)
                            {
                                SendFingerprintData dados = new SendFingerprintData();
                                dados.Code = codigo.ToString();
                                dados.Template = linha["DIGITAL_MD5705"].ToString();
                                dados.DefaultFingerprintType = FingerprintTypeEnum.MD5705;
                                dados.DocumentNumber = codigo.ToString();
                                // Cleared before the send so that a reply to the previous badge
                                // cannot end this wait.
                                RespostaBio = "";
                                CommunicationProvider.Instance.SendFingerprint(config.Id, hardwareConfig.Id, dados);
                                int tempoMax = 5000;
                                int tempo = 0;
                                while (tempo <= tempoMax)
                                {
                                    Thread.Sleep(100);
                                    tempo += 100;
                                    if (RespostaBio != "") break;
                                }
                                if (RespostaBio == "") RespostaBio = "Sem resposta do equipamento.";
                                frm.ServidorEstacoes.SendMessageToAllClients("11;" + atual.ToString() + "/" + total.ToString() + " - Crachá " + cracha + " terminal " + vDadosTerminal.Codigo.ToString() + " " + RespostaBio);
                            }
                        }
                        Functions.CloseReader(ref rs);
                    }
                    else
                    {
                        frm.ServidorEstacoes.SendMessageToAllClients("11;Nenhuma digital a ser enviada para o terminal " + vDadosTerminal.Codigo.ToString());
                    }
                }
                catch (Exception ex)
                {
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao enviar digitais para o terminal " + vDadosTerminal.Codigo.ToString() + " " + ex.Message);
                }
            }
            finally
            {
                Functions.FinalizeConn(ref conn);
            }
            frm.ServidorEstacoes.SendMessageToAllClients("11;Envio de digitais concluído no terminal " + vDadosTerminal.Codigo.ToString());
        }

        /// <summary>
        /// Only asks the terminal for its fingerprint list, for all credential and fingerprint
        /// states. The call does not wait, and nothing in this method reads the answer.
        /// </summary>
        public void RecebeDigitais()
        {
            frm.ServidorEstacoes.SendMessageToAllClients("11;Recebendo digitais no terminal " + vDadosTerminal.Codigo.ToString());
            RequestListOfFingerprintsData dados = new RequestListOfFingerprintsData();
            dados.CredencialStatusEnum = CredencialStatusTypeEnum.All;
            dados.FingerprintStatusType = FingerprintStatusType.All;
            CommunicationProvider.Instance.RequestListOfFingerprints(config.Id, hardwareConfig.Id, dados);
        }

        /// <summary>
        /// Writes one access into HISTORICO through SP_INSERE_HISTORICO and returns the jaltaren
        /// number, or 0 if no insert succeeded. Makes at most two attempts.
        /// </summary>
        public int GravaHistorico(DadosAcesso a, string Origem, ref FbConnection conn, string customMsg = "",bool VerRepetido = false)
        {
            int insert_recno = 0;
            // tentaMax counts attempts. Success sets it to 3, which ends the loop. A failure
            // raises it to 2, and the second pass replaces the connection before retrying, so the
            // caller's conn may come back as a new object. A second failure makes it 3, and the
            // method returns 0.
            int tentaMax = 1;
            do
            {
                try
                {
                    FbCommand cmd = null;
                    try
                    {
                        // When VerRepetido is set and a row for the same pedestrian and timestamp
                        // has a non-zero ACESSO, that number is returned and nothing is inserted.
                        // A match with ACESSO 0, no match, or an error in this lookup (which is
                        // only logged) all go on to the insert.
                        if (VerRepetido)
                        {
                            string cSQL = "SELECT COALESCE(ACESSO,0) as ACESSO FROM HISTORICO WHERE  PEDESTRE = @PEDESTRE AND DATAHORA = @DATAHORA";
                            FbCommand qry = null;
                            qry = new FbCommand();
                            qry.Connection = conn;
                            qry.CommandText = cSQL;
                            qry.Parameters.Add("@PEDESTRE", FbDbType.Integer);
                            qry.Parameters["@PEDESTRE"].Value = a.CodigoPedestre;
                            qry.Parameters.Add("@DATAHORA", FbDbType.TimeStamp);
                            qry.Parameters["@DATAHORA"].Value = a.DataHora;

                            FbDataReader rsTemp = null;
                            rsTemp = qry.ExecuteReader();
                            if (rsTemp != null && rsTemp.HasRows)
                            {
                                bool temp = rsTemp.Read();
                                if (temp)
                                {
                                    int ret = Ixveren.Functions.StrToIntDef(rsTemp["ACESSO"].ToString(), 0);
                                    Functions.CloseReader(ref rsTemp);
                                    if (ret != 0)
                                    {
                                        Functions.CloseReader(ref rsTemp);
                                        qry.Dispose(); qry = null;
                                        return ret;
                                    }
                                }
                            }
                            Functions.CloseReader(ref rsTemp);
                            qry.Dispose(); qry = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (debug) frm.AddLog("Erro ao gravar histórico, tentativa:" + tentaMax.ToString() + " " + ex.ToString());
                    }

                    // Runs only on the second pass: the failed connection is finalized and a new
                    // one opened, and the ref parameter hands it back to the caller.
                    if (tentaMax > 1)
                    {
                        Functions.FinalizeConn(ref conn);
                        conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
                    }
                    cmd = null;
                    cmd = new FbCommand();
                    cmd.Connection = conn;
                    try
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "SP_INSERE_HISTORICO";
                        cmd.Parameters.Add("@IN_DATAHORA", FbDbType.TimeStamp);
                        cmd.Parameters["@IN_DATAHORA"].Value = a.DataHora;
                        cmd.Parameters.Add("@IN_CRACHA", FbDbType.VarChar, 16);
                        cmd.Parameters["@IN_CRACHA"].Value = Functions.CortaString(a.Cracha, 16);
                        cmd.Parameters.Add("@IN_SENTIDO", FbDbType.VarChar, 1);
                        cmd.Parameters["@IN_SENTIDO"].Value = Functions.CortaString(a.Sentido, 1);
                        cmd.Parameters.Add("@IN_CODHORARIO", FbDbType.SmallInt);
                        cmd.Parameters["@IN_CODHORARIO"].Value = a.Tabela;
                        cmd.Parameters.Add("@IN_TERMINAL", FbDbType.SmallInt);
                        cmd.Parameters["@IN_TERMINAL"].Value = vDadosTerminal.Codigo;
                        cmd.Parameters.Add("@IN_ESTADO", FbDbType.VarChar, 1);
                        cmd.Parameters["@IN_ESTADO"].Value = Functions.CortaString(a.Estado, 1);
                        cmd.Parameters.Add("@IN_MSGERRO", FbDbType.VarChar, 50);
                        if (customMsg != "")
                        {
                            cmd.Parameters["@IN_MSGERRO"].Value = Functions.CortaString(customMsg, 50);
                        }
                        else
                        {
                            cmd.Parameters["@IN_MSGERRO"].Value = Functions.CortaString(Functions.DescreveErro(a.resultado), 50);
                        }
                        // Result 58 overrides both customMsg and the described error with the two
                        // configured lines, joined without the 50-character cut applied to the
                        // other texts.
                        if (a.resultado == 58)
                        {
                            cmd.Parameters["@IN_MSGERRO"].Value = vConfigGerais.msgNaoGrataL1 + vConfigGerais.msgNaoGrataL2;
                        }
                        cmd.Parameters.Add("@IN_CODPEDESTRE", FbDbType.Integer);
                        cmd.Parameters["@IN_CODPEDESTRE"].Value = a.CodigoPedestre;
                        cmd.Parameters.Add("@IN_EMPPEDESTRE", FbDbType.Integer);
                        cmd.Parameters["@IN_EMPPEDESTRE"].Value = a.CodEmpresa;
                        cmd.Parameters.Add("@IN_LOCAL_VISITA", FbDbType.Integer);
                        cmd.Parameters["@IN_LOCAL_VISITA"].Value = a.Local_Visita;
                        cmd.Parameters.Add("@IN_TIPOPEDESTRE", FbDbType.VarChar, 1);
                        // An empty pedestrian type is written back into the caller's object as
                        // "P", the same default LimpaDadosAcesso sets.
                        if (a.Tipo_Pedestre == "") a.Tipo_Pedestre = "P";
                        cmd.Parameters["@IN_TIPOPEDESTRE"].Value = Functions.CortaString(a.Tipo_Pedestre, 1);
                        cmd.Parameters.Add("@IN_TIPOACESSO", FbDbType.VarChar, 6);
                        // The access type sent is always "Acesso"; a.Tipo_Acesso is not used.
                        cmd.Parameters["@IN_TIPOACESSO"].Value = "Acesso";
                        cmd.Parameters.Add("@IN_TABELA", FbDbType.Integer);
                        cmd.Parameters["@IN_TABELA"].Value = a.Tabela;
                        cmd.Parameters.Add("@IN_ORIGEM", FbDbType.Char, 1);
                        cmd.Parameters["@IN_ORIGEM"].Value = Functions.CortaString(Origem, 1);
                        cmd.Parameters.Add("@IN_NUMLEITOR", FbDbType.SmallInt);
                        cmd.Parameters["@IN_NUMLEITOR"].Value = a.outCanalLeitor;
                        cmd.Parameters.Add("@IN_CODVEICULO", FbDbType.Integer);
                        cmd.Parameters["@IN_CODVEICULO"].Value = a.CodVeiculo;
                        cmd.Parameters.Add("@IN_LIBERADO_MESTRE", FbDbType.Char, 1);
                        cmd.Parameters["@IN_LIBERADO_MESTRE"].Value = Functions.CortaString(a.LiberadoMestre, 1);
                        cmd.Parameters.Add("@OUTNUMACESSO", FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        try
                        {
                            // tentaMax is set before the output is read. A failure while reading
                            // it is then swallowed below and cannot trigger a second insert of a
                            // row already written.
                            tentaMax = 3;
                            insert_recno = Functions.StrToIntDef(cmd.Parameters["@OUTNUMACESSO"].Value.ToString(), 0);
                            // For origin "T" the new access number and the result are also passed
                            // to Funcoes.InformaMonitor.
                            if (Origem == "T")
                            {
                                Funcoes.InformaMonitor(insert_recno, a.resultado);
                            }
                        }
                        catch { };
                    }
                    finally
                    {
                        cmd.Dispose(); cmd = null;
                    }
                }
                catch (Exception ex)
                {
                    // The first failure is not logged, because tentaMax is still 1 then. Only the
                    // second failure is logged, and only when debug is on.
                    if (tentaMax > 1 && debug) frm.AddLog("Erro ao gravar histórico, tentativa:" + tentaMax.ToString() + " " + ex.ToString());
                    tentaMax++;
                }
            }
            while (tentaMax <= 2);
            return insert_recno;
        }

        /// <summary>
        /// Processa o acesso no banco de dados
        /// </summary>
        public int ProcessaAcesso(ref FbConnection conn, ref RespostaCatraca r, out string descsentido, out int setido_giro, int codigoBloqueio)
        {
            // 99 means "no answer". It survives when both procedure attempts fail or when the
            // procedure itself returns 99, and in either case it stops the outputs from being
            // copied below.
            int resultado = 99;
            descsentido = "";
            setido_giro = 0;
            // One command serves both attempts; its parameters are cleared and added again on each try.
            FbCommand cmdReleaseAccess = new FbCommand();
            try
            {
                // On success tentaMax becomes 3 and the increment makes it 4. A failure replaces
                // the connection and leaves 2 for one retry. A second failure exits with 3 and
                // resultado still 99. The replaced connection reaches the caller through ref.
                int tentaMax = 1;
                do
                {
                    try
                    {
                        cmdReleaseAccess.Connection = conn;
                        // The command is reused across attempts, so clearing the parameters keeps
                        // a retry from adding each one twice.
                        cmdReleaseAccess.Parameters.Clear();
                        cmdReleaseAccess.CommandType = CommandType.StoredProcedure;
                        cmdReleaseAccess.CommandText = "SP_LIBERA_ACESSO_PEDESTRE";
                        cmdReleaseAccess.Parameters.Add("@INCRACHA", FbDbType.VarChar, 16);
                        cmdReleaseAccess.Parameters["@INCRACHA"].Value = vDadosAcesso.Cracha; ;
                        cmdReleaseAccess.Parameters.Add("@INSENTIDO", FbDbType.Char, 1);
                        cmdReleaseAccess.Parameters["@INSENTIDO"].Value = vDadosAcesso.Sentido;
                        cmdReleaseAccess.Parameters.Add("@INHORARIOPASSAGEM", FbDbType.TimeStamp);
                        cmdReleaseAccess.Parameters["@INHORARIOPASSAGEM"].Value = vDadosAcesso.DataHora;
                        cmdReleaseAccess.Parameters.Add("@INCODTERMINAL", FbDbType.SmallInt);
                        cmdReleaseAccess.Parameters["@INCODTERMINAL"].Value = vDadosTerminal.Codigo;
                        cmdReleaseAccess.Parameters.Add("@INSENHADIGITADA", FbDbType.VarChar, 6);
                        cmdReleaseAccess.Parameters["@INSENHADIGITADA"].Value = "";
                        cmdReleaseAccess.Parameters.Add("@INAGUARDANDOSENHA", FbDbType.Char, 1);
                        cmdReleaseAccess.Parameters["@INAGUARDANDOSENHA"].Value = "N";
                        cmdReleaseAccess.Parameters.Add("@INRETEU", FbDbType.Char, 1);
                        cmdReleaseAccess.Parameters["@INRETEU"].Value = "N";
                        cmdReleaseAccess.Parameters.Add("@INCANALLEITOR", FbDbType.SmallInt);
                        cmdReleaseAccess.Parameters["@INCANALLEITOR"].Value = vDadosAcesso.inCanalLeitor;
                        cmdReleaseAccess.Parameters.Add("@CODPEDESTRE", FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@NOMEPEDESTRE", FbDbType.VarChar, 40).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@EMPPEDESTRE", FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@LOCAL_VISITA", FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@TIPO_PEDESTRE", FbDbType.VarChar, 1).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@TIPO_ACESSO", FbDbType.VarChar, 6).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@TABELA", FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@RESULTADO", FbDbType.SmallInt).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@OUTSENTIDO", FbDbType.VarChar, 1).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@OUT_CODVEICULO", FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.Parameters.Add("@LIBERADO_MESTRE", FbDbType.VarChar, 1).Direction = System.Data.ParameterDirection.Output;
                        cmdReleaseAccess.ExecuteNonQuery();
                        resultado = Functions.StrToIntDef(cmdReleaseAccess.Parameters["@RESULTADO"].Value.ToString(), 99);
                        tentaMax = 3;
                    }
                    catch
                    {
                        Ixveren.Functions.FinalizeConn(ref conn);
                        conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
                    }
                    tentaMax++;
                } while (tentaMax <= 2);

                // A caller-supplied block code replaces only a granted access (0); refusals keep
                // the procedure's own code.
                if (codigoBloqueio > 0 && resultado == 0) resultado = codigoBloqueio;

                // Outputs are copied only when the procedure answered. Otherwise the fields keep
                // what LimpaDadosAcesso or the caller left in them.
                if (resultado != 99 && cmdReleaseAccess != null)
                {
                    vDadosAcesso.CodigoPedestre = Functions.StrToIntDef(cmdReleaseAccess.Parameters["@CODPEDESTRE"].Value.ToString(), 0);
                    vDadosAcesso.Nome = cmdReleaseAccess.Parameters["@NOMEPEDESTRE"].Value.ToString();
                    vDadosAcesso.CodEmpresa = Functions.StrToIntDef(cmdReleaseAccess.Parameters["@EMPPEDESTRE"].Value.ToString(), 0);
                    vDadosAcesso.Local_Visita = Functions.StrToIntDef(cmdReleaseAccess.Parameters["@LOCAL_VISITA"].Value.ToString(), 0);
                    vDadosAcesso.Tipo_Pedestre = cmdReleaseAccess.Parameters["@TIPO_PEDESTRE"].Value.ToString();
                    vDadosAcesso.Tipo_Acesso = cmdReleaseAccess.Parameters["@TIPO_ACESSO"].Value.ToString();
                    vDadosAcesso.Tabela = Functions.StrToIntDef(cmdReleaseAccess.Parameters["@TABELA"].Value.ToString(), 0);
                    vDadosAcesso.SentidoDedutivo = cmdReleaseAccess.Parameters["@OUTSENTIDO"].Value.ToString();
                    vDadosAcesso.CodVeiculo = Functions.StrToIntDef(cmdReleaseAccess.Parameters["@OUT_CODVEICULO"].Value.ToString(), 0);
                    vDadosAcesso.LiberadoMestre = cmdReleaseAccess.Parameters["@LIBERADO_MESTRE"].Value.ToString();
                }

                vDadosAcesso.resultado = resultado;
                // With iFitness, the badge on record for the pedestrian replaces the one that was
                // read. An empty lookup result leaves the badge unchanged.
                if (vConfigGerais.iFitness)
                {
                    string c_cracha = RetornaCrachaPedestre(vDadosAcesso.CodigoPedestre, ref conn);
                    if (c_cracha != "" && vDadosAcesso.Cracha != c_cracha) vDadosAcesso.Cracha = c_cracha;
                }
                // The deduced direction sets both the display text and setido_giro. "E" gives
                // "ENTRADA " and 1, "S" gives "SAIDA " and 2, and anything else gives "ACESSO "
                // and 3; ResponderSolicitacaoAcesso reads these same 1/2/3 codes.
                if (vDadosAcesso.SentidoDedutivo == "E")
                {
                    descsentido = "ENTRADA";
                    setido_giro = 1;
                }
                else if (vDadosAcesso.SentidoDedutivo == "S")
                {
                    descsentido = "SAIDA";
                    setido_giro = 2;
                }
                else
                {
                    descsentido = "ACESSO";
                    setido_giro = 3;
                }
                descsentido += " ";
                // Sentido is overwritten with the deduced direction, so a later GravaHistorico on
                // this object records the procedure's direction, not the requested one.
                vDadosAcesso.Sentido = vDadosAcesso.SentidoDedutivo;
                Functions.ResultadotoString(resultado, vDadosAcesso.Nome, descsentido, vDadosAcesso.Cracha, vConfigGerais.msginadimplencia, ref r);
                if (vConfigGerais.iClube && r.linha1 == "ALUNO") r.linha1 = "SOCIO";
                if (resultado == 58)
                {
                    r.linha1 = vConfigGerais.msgNaoGrataL1 + " " + vConfigGerais.msgNaoGrataL2;
                }
                return resultado;
            }
            catch (Exception ex)
            {
                // Errors in the later steps are logged only in debug mode, and the result reached
                // so far is returned.
                if (debug) frm.AddLog("Erro ao processar acesso: " + ex.ToString());
                return resultado;
            }
            finally
            {
                // The command is disposed on every path. The connection is not disposed here
                // because it belongs to the caller.
                cmdReleaseAccess.Dispose();
                cmdReleaseAccess = null;
            }
        }

        /// <summary>
        /// Looks up a pedestrian by badge after LPad(cracha, 16, '0'), doubling quotes before the
        /// value enters the SQL text. When no row is found it returns 0 and an empty name;
        /// otherwise only the first row is read.
        /// </summary>
        public int GetCodPedestreFromCracha(string cracha, out string nome, ref FbConnection conn)
        {
            cracha = Ixveren.Functions.LPad(cracha, 16, '0');
            nome = "";
            string cSQL = "SELECT CODIGO, NOME FROM PEDESTRES WHERE CRACHA = '" + cracha.Replace("'", "''") + "'";
            FbDataReader rs = Functions.ExecuteQuery(ref conn, cSQL, true);
            if (rs != null && rs.HasRows)
            {
                nome = rs["nome"].ToString();
                int cod_pedestre = Functions.StrToIntDef(rs["codigo"].ToString(), 0);
                Functions.CloseReader(ref rs);
                return cod_pedestre;
            }
            else return 0;
        }

        public string getCampoDigital()
        {
            return "";
        }
        /// <summary>
        /// Retorna mensagem temporária no display da catraca
        /// </summary>
        public string RetornaMensagem(string cracha, ref FbConnection conn)
        {
            // ret collects up to two display lines, each centered to 16 characters, giving one
            // text for a two-line display. A personal message valid today, from datainicio to
            // datafim, comes first, and only the first matching row is used.
            string ret = "";
            string c_msg = null;
            try
            {
                string cSQL = "select m.linha1, m.linha2, p.cracha from mensagem_pedestre mp inner join mensagens m on (mp.codmensagem = m.codmensagem) inner join pedestres p on (mp.codpedestre = p.codigo) where p.cracha = '" + (cracha ?? "").Replace("'", "''") + "' and current_date between mp.datainicio and mp.datafim";
                FbDataReader rsm = Ixveren.Functions.ExecuteQuery(ref conn, cSQL, true);
                if (rsm != null && rsm.HasRows)
                {
                    c_msg = Functions.NullToString(rsm["linha1"]);
                    if (c_msg.Trim() != "")
                        ret = Functions.Centraliza(c_msg, 16);

                    c_msg = Functions.NullToString(rsm["linha2"]);
                    if (c_msg.Trim() != "")
                        ret += Functions.Centraliza(c_msg, 16);
                }

                Functions.CloseReader(ref rsm);
                // The general message is only a fallback. It is used when no personal line was
                // built, it is enabled with "S", both dates are set, and today falls between them
                // inclusive.
                if (ret == "" && vConfigGerais.hab_mensagem_geral == "S" && vConfigGerais.dtinicio != DateTime.MinValue && vConfigGerais.dtfim != DateTime.MinValue)
                {
                    if ((DateTime.Now.Date >= vConfigGerais.dtinicio) && (DateTime.Now.Date <= vConfigGerais.dtfim))
                    {
                        c_msg = vConfigGerais.linha1;
                        if (c_msg.Trim() != "")
                            ret = Functions.Centraliza(c_msg, 16);

                        c_msg = vConfigGerais.linha2;
                        if (c_msg.Trim() != "")
                            ret += Functions.Centraliza(c_msg, 16);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only in debug mode, and whatever was built so far is returned.
                if (debug) frm.AddLog(ex.ToString());
            }
            return ret;
        }


        /// <summary>
        /// Warns when the medical exam or the physical evaluation of the first row for the badge
        /// expires between today and dias_exame days ahead; 0 days gives the "VENCE HOJE" text. a
        /// keeps the exam's day count, or 1000 when there was no exam warning, so the evaluation
        /// text replaces the exam text only when it expires sooner. Non-empty text is padded with
        /// RPad to 32 to fill both display lines.
        /// </summary>
        public string RetornaMensagemExame(string cracha, ref FbConnection conn)
        {
            string ret = "";
            int dias = vConfigGerais.dias_exame;
            int a = 1000;
            try
            {
                string cSQL = "select CODIGO, VENCIMENTO_EXAME_MEDICO, VENCIMENTO_AVALIACAO from pedestres where cracha = '" + (cracha ?? "").Replace("'", "''") + "'";
                FbDataReader rsm = Ixveren.Functions.ExecuteQuery(ref conn, cSQL, true);
                if (rsm != null && rsm.HasRows)
                {
                    //verifica exame medico
                    if ((rsm["VENCIMENTO_EXAME_MEDICO"].ToString() != "") && (Functions.StrToDate(rsm["VENCIMENTO_EXAME_MEDICO"].ToString()) <= DateTime.Now.Date.AddDays(dias)) && (Functions.StrToDate(rsm["VENCIMENTO_EXAME_MEDICO"].ToString()) >= DateTime.Now.Date))
                    {
                        dias = Functions.DiasEntre(Functions.StrToDate(rsm["VENCIMENTO_EXAME_MEDICO"].ToString()), DateTime.Now.Date);
                        a = dias;
                        if (dias > 0) ret = "EX. MED. VENCE " + dias.ToString() + " DIAS"; else ret = "EX. MED. VENCE HOJE";
                    }
                    //veroverifica avaliação fisica
                    if ((rsm["VENCIMENTO_AVALIACAO"].ToString() != "") && (Functions.StrToDate(rsm["VENCIMENTO_AVALIACAO"].ToString()) <= DateTime.Now.Date.AddDays(dias)) && (Functions.StrToDate(rsm["VENCIMENTO_AVALIACAO"].ToString()) >= DateTime.Now.Date))
                    {
                        dias = Functions.DiasEntre(Functions.StrToDate(rsm["VENCIMENTO_AVALIACAO"].ToString()), DateTime.Now.Date);
                        if (dias < a)
                        {
                            if (dias > 0) ret = "AV. F. VENCE EM " + dias.ToString() + " DIAS"; else ret = "AV. F. VENCE HOJE";
                        }
                    }
                    Functions.CloseReader(ref rsm);
                }
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
            }
            if (ret.Trim() != "")
                return Functions.RPad(ret, 32, ' ');
            else
                return ret;
        }
        /// <summary>
        /// Retorna mensagem de alerta de vencimento
        /// </summary>
        public string RetornaMensagemVencimento(int codpedestre, ref FbConnection conn)
        {
            try
            {
                int dias = 0;
                int a = 0;
                a = vConfigGerais.alertadiasvencimento;
                string c_ret = "";
                // A limit of zero or less turns the alert off before any query runs.
                if (a <= 0) return "";
                string c_dias = "";
                string cSQL = "SELECT PROX_VENCIMENTO FROM SP_PROX_VENCIMENTO(" + codpedestre + ")";
                FbDataReader rsm = Ixveren.Functions.ExecuteQuery(ref conn, cSQL, true);
                if (rsm != null && rsm.HasRows)
                {
                    DateTime dtvenc = Functions.StrToDate(rsm[0].ToString());
                    Functions.CloseReader(ref rsm);
                    // With alertar_data_completa set to "S" and a valid date, the due date is
                    // shown in full in dd/MM/yy form and the day count is skipped.
                    if (vConfigGerais.alertar_data_completa == "S")
                    {
                        if (dtvenc != DateTime.MinValue) return "MENSA. VENCE " + dtvenc.ToString("dd/MM/yy");
                    }
                    DateTime hoje = DateTime.Now;
                    dias = Functions.DiasEntre(dtvenc, hoje);
                    // Only 1 to alertadiasvencimento days produce text. With a limit of 5, 3 days
                    // give "03 DIAS" and 1 day gives "01 DIA ", whose trailing space keeps the
                    // width; 0 days or more than 5 give an empty string.
                    if ((dias <= a) && (dias > 0))
                    {
                        if (dias == 1) c_dias = dias.ToString("00") + " DIA "; else c_dias = dias.ToString("00") + " DIAS";
                    }
                    else
                    {
                        dias = 0;
                    }
                    if (dias > 0)
                    {
                        c_ret = vConfigGerais.msgalertavencimento;
                        // XX in the configured text stands for the day count, so "VENCE EM XX"
                        // becomes "VENCE EM 03 DIAS"; a text without XX is returned as it is.
                        if (c_ret.Contains("XX"))
                        {
                            c_ret = c_ret.Replace("XX", c_dias);
                            return c_ret;
                        }
                        else return c_ret;
                    }
                    else
                        return "";
                }
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
                return "";
            }
            // Reached when the procedure returns no row.
            return "";
        }
        /// <summary>
        /// Retorna crachá do pedestre pelo código do pedestre.
        /// </summary>
        public string RetornaCrachaPedestre(int Codigo, ref FbConnection conn)
        {
            // Codes of zero or less skip the query. An error or a missing row gives an empty
            // string, which ProcessaAcesso treats as "keep the current badge".
            if (Codigo <= 0) return "";
            try
            {
                string cSQL = "SELECT CODIGO, CRACHA FROM PEDESTRES WHERE CODIGO = " + Codigo.ToString();
                FbDataReader rsm = Ixveren.Functions.ExecuteQuery(ref conn, cSQL, true);
                if (rsm != null && rsm.HasRows)
                {
                    string ret = rsm["cracha"].ToString();
                    Functions.CloseReader(ref rsm);
                    return ret;
                }
            }
            catch { }
            return "";

        }

        /// <summary>
        /// Clears every credential programmed on the terminal. With aguardar it polls RespostaBio
        /// every 100 ms for about 5.1 s and sets a fixed no-reply text on timeout, so RespostaBio
        /// is non-empty afterwards either way. Without aguardar it returns right after sending.
        /// Errors are logged even when debug is off.
        /// </summary>
        public void ExcluirListaCadastral(bool aguardar)
        {
            try
            {
                ClearCredentialProgrammingData dados = new ClearCredentialProgrammingData();
                RespostaBio = "";
                CommunicationProvider.Instance.ClearCredentialProgramming(config.Id, hardwareConfig.Id, dados);
                if (aguardar)
                {
                    int tempoMax = 5000;
                    int tempo = 0;
                    while (tempo <= tempoMax)
                    {
                        Thread.Sleep(100);
                        tempo += 100;
                        if (RespostaBio != "") break;
                    }
                    if (RespostaBio == "") RespostaBio = "Sem resposta do equipamento.";
                }
            }
            catch (Exception ex)
            {
                frm.AddLog("ExcluirListaCadastral " + ex.Message);
            }
        }

        /// <summary>
        /// tempo is reset on every pass, so the 5000 ms count never ends the loop. The loop ends
        /// when RespostaBio becomes non-empty or when five seconds have passed since ultimoPacote.
        /// ultimoPacote is set to now at the start, and any update to it during the wait pushes the
        /// limit out. A timeout leaves RespostaBio empty.
        /// </summary>
        private void esperaRespostaLista()
        {
            int tempoMax = 5000;
            int tempo = 0;
            RespostaBio = "";
            ultimoPacote = DateTime.Now;
            while (tempo <= tempoMax)
            {
                Thread.Sleep(100);
                tempo += 100;
                if (RespostaBio != "") return;
                if ((DateTime.Now - ultimoPacote).TotalSeconds >= 5) return;
                tempo = 0;
            }
        }

        /// <summary>
        /// Manual release of a badge, using its own connection. liberaSemCritica "S" forces a
        /// release whatever the database answered. Reader channel 99 marks a facial release and 5
        /// any other.
        /// </summary>
        public void LiberaTerminal(string vCracha, string sentido, int refeicao, string liberaSemCritica, string liberacao_facial)
        {
            FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            try
            {
                LimpaDadosAcesso();
                vDadosAcesso.Cracha = vCracha;
                vDadosAcesso.DataHora = DateTime.Now;
                if (liberacao_facial == "S") vDadosAcesso.inCanalLeitor = 99; else vDadosAcesso.inCanalLeitor = 5;
                vDadosAcesso.Sentido = sentido;

                Ixveren.RespostaCatraca r = new Ixveren.RespostaCatraca();

                int codigo_bloqueio = 0;
                string DescSentido = "";
                int resultado = ProcessaAcesso(ref conn, ref r, out DescSentido, out codigo_bloqueio, 0);
                if (liberaSemCritica == "S")
                {
                    resultado = 0;
                }
                if (resultado == 0)
                {
                    AllowAnAccessData dados = new AllowAnAccessData();
                    dados.Code = vCracha.TrimStart(new char[] { '0' });//Codigo

                    // The terminal direction follows the requested sentido, not the one
                    // ProcessaAcesso deduced.
                    if (sentido == "E")
                    {
                        dados.AccessDirectionType = AccessDirectionType.In;
                    }
                    else if (sentido == "S")
                    {
                        dados.AccessDirectionType = AccessDirectionType.Out;
                    }
                    else
                    {
                        dados.AccessDirectionType = AccessDirectionType.InEnvOut;
                    }
                    CommunicationProvider.Instance.AllowAnAccess(config.Id, hardwareConfig.Id, dados);

                    try
                    {
                        // For terminal 3, result 0, pedestrian 15 and no vehicle, the line is
                        // "10;03;<flag>;<badge>;-;L;<date time>;00;15;0;". Errors while building
                        // or sending it are ignored, so the release already sent stands.
                        frm.EnviaMonitoracaoAcesso("10;" + Functions.LPad(vDadosTerminal.Codigo.ToString(), 2, '0') + ";" + frm.GetFlagSoftware(vDadosTerminal.Software.ToUpper()) + ";" + vDadosAcesso.Cracha + ";-;L;" + vDadosAcesso.DataHora.ToString("dd/MM/yyyy HH:mm") + ";" + Functions.LPad(vDadosAcesso.resultado.ToString(), 2, '0') + ";" + vDadosAcesso.CodigoPedestre.ToString() + ";" + vDadosAcesso.CodVeiculo.ToString() + ";");
                    }
                    catch { }
                }
                else
                {
                    // In this method only a refused access is written to history, with origin "T".
                    GravaHistorico(vDadosAcesso, "T", ref conn, "",false);
                }
            }
            catch (Exception ex)
            {
               
                if (debug) frm.AddLog(ex.ToString());
            }
            finally
            {
                Functions.FinalizeConn(ref conn);
            }
        }
        #region trecho do monitor C
        /// <summary>
        /// Scans the array comparing keys with case-sensitive string equality; a null array gives
        /// false.
        /// </summary>
        public bool keyExists(KeyValuePair<String, String>[] l, String v)
        {
            if (l != null)
            {
                foreach (KeyValuePair<String, String> i in l)
                {
                    if (i.Key.ToString() == v)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Answers a terminal's access inquiry. sentido uses ProcessaAcesso's codes: 1, 2 and 3 for
        /// in, out and either way, while 0 refuses with a block beep and any other non-zero value
        /// authorizes with an undefined direction. The message is centered to 20 characters. The
        /// answer goes back with the inquiry's ids and control data, in the extended form when the
        /// inquiry was extended.
        /// </summary>
        public void ResponderSolicitacaoAcesso(CommunicationCompletedEventArgs e, int sentido, string msg, string code)
        {
            AccessResponseData dados = new AccessResponseData();
            switch (sentido)
            {
                default:
                    dados.AccessDirectionType = AccessDirectionType.Undefined;
                    break;
                case 1:
                    dados.AccessDirectionType = AccessDirectionType.In;
                    break;
                case 2:
                    dados.AccessDirectionType = AccessDirectionType.Out;
                    break;
                case 3:
                    dados.AccessDirectionType = AccessDirectionType.InEnvOut;
                    break;
            }

            if (sentido != 0)
            {
                dados.AccessResponseType = AccessResponseType.Authorize;
                dados.MessageToDisplay = Ixveren.Functions.Centraliza(msg, 20);
                dados.BeepType = BeepType.BeepLink;
                dados.Code = code;
                dados.Password = "";
            }
            else
            {
                dados.AccessResponseType = AccessResponseType.DoNotAuthorize;
                dados.MessageToDisplay = Ixveren.Functions.Centraliza(msg, 20);
                dados.BeepType = BeepType.Block;
                dados.Code = code;
            }

            if (e.MessageData is InquireAccessExtendedData)
            {
                CommunicationProvider.Instance.AccessResponseExtended(e.CommunicationId, e.HardwareId, new AccessResponseExtendedData(dados), e.ControlData);
            }
            else
            {
                CommunicationProvider.Instance.AccessResponse(e.CommunicationId, e.HardwareId, dados, e.ControlData);
            }
        }

        /// <summary>
        /// Sends the credential list of pedestrians enabled for this terminal. With soAlterados it
        /// sends only rows changed since the terminal's last saved update; otherwise it clears the
        /// terminal first and sends every row. When no update time is stored yet, soAlterados sends
        /// every row without clearing.
        /// </summary>
        public void AtualizaListaCadastral(bool soAlterados)
        {
            FbConnection ConnLista = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            try
            {
                string ultumaAtu = "";
                string cSQL = "";
                // The time is taken before the query, so changes made while the list is being sent
                // are picked up by the next incremental run.
                DateTime dtatualizacao = DateTime.Now;
                if (soAlterados)
                {
                    cSQL = "SELECT CODTERMINAL, ULTIMA_ATUALIZACAO FROM TBCONTROLE_LISTA WHERE CODTERMINAL = " + vDadosTerminal.Codigo.ToString();
                    FbDataReader rsm = Ixveren.Functions.ExecuteQuery(ref ConnLista, cSQL, true);
                    if (rsm != null && rsm.HasRows)
                    {
                        // Seconds are written as 00, so the cut-off starts at the whole minute and
                        // the ">=" filter may resend rows from that minute rather than miss them.
                        ultumaAtu = rsm.GetDateTime(1).ToString("yyyy-MM-dd HH:mm:00");
                    }
                }
                else
                {
                    ExcluirListaCadastral(true);
                }
                string parteDois = "";
                // With iControl the query also reads BLOQUEADO, which is used below to exclude
                // blocked pedestrians.
                if (!vConfigGerais.iControl) parteDois = ""; else parteDois = "p.PERMITE_BARRAS, p.PERMITE_BIOMETRIA, p.BLOQUEADO, ";
                cSQL = "select distinct p.cracha, p.nome, p.PERMITE_TECLADO_MEGAZ, " + parteDois + " p.DATA_INICIO_BLOQUEIO, p.DATA_FIM_BLOQUEIO, p.senha, tp.codterminal from pedestres p inner join crachas c on p.cracha = c.cracha left join terminais_pedestres tp on p.codigo = tp.codpedestre and tp.codterminal = " + vDadosTerminal.Codigo.ToString() + " where c.status = 'H' and tp.codterminal = " + vDadosTerminal.Codigo.ToString() + " and p.tipo <> 'V' ";
                if (ultumaAtu != "")
                {
                    cSQL += " and ultima_alteracao >= '" + ultumaAtu + "'";
                }
                FbDataReader dr = Ixveren.Functions.ExecuteQuery(ref ConnLista, cSQL, true);
                var adds = new List<CredentialVO>();
                var removes = new List<CredentialVO>();
                if (dr != null && dr.HasRows)
                {
                    // The loop reads the current row before calling Read, as the other calls with
                    // true in this class do. An error on one row is logged in debug and skips only
                    // that row.
                    do
                    {
                        try
                        {
                            bool inclui = true;
                            if (vConfigGerais.iControl) inclui = (dr["bloqueado"].ToString() != "S");
                            //verifica se esta no período de bloqueio
                            if ((DateTime.Now.Date >= Ixveren.Functions.StrToDate(dr["DATA_INICIO_BLOQUEIO"].ToString()) && (DateTime.Now.Date <= Ixveren.Functions.StrToDate(dr["DATA_FIM_BLOQUEIO"].ToString()))))
                                inclui = false;
                            string cracha = dr["cracha"].ToString();
                            // The code sent to the terminal is the badge left-padded with spaces
                            // to 48 characters, while the password is the raw badge. A badge that
                            // is empty, not numeric or 0 goes to the removal list and is reported
                            // to the stations.
                            string cracha24 = dr["cracha"].ToString().PadLeft(48);
                            if (String.IsNullOrWhiteSpace(cracha))
                            {
                                cracha = "0";
                            }
                            long valorCracha;
                            if (String.IsNullOrWhiteSpace(cracha24) || !long.TryParse(cracha, out valorCracha) || valorCracha == 0)
                            {
                                inclui = false;
                                frm.ServidorEstacoes.SendMessageToAllClients("11;Crachá ou senha inválida para o pedestre: " + dr["nome"].ToString() + "(" + dr["cracha"].ToString() + ")");
                            }
                            var credentialVO = new CredentialVO();
                            credentialVO.Code = cracha24;
                            credentialVO.Password = cracha;
                            credentialVO.DateTimeValidBegin = null;
                            credentialVO.DateTimeValidEnd = null;
                            if (inclui)
                            {
                                adds.Add(credentialVO);
                            }else{
                                removes.Add(credentialVO);
                            }

                        }
                        catch (Exception ex)
                        {

                            if (debug) frm.AddLog(ex.ToString());

                        }
                    } while (dr.Read());
                    Ixveren.Functions.CloseReader(ref dr);
                }
                if (adds.Count > 0)
                {
                    CommunicationProvider.Instance.AddCredentialList(config.Id, hardwareConfig.Id, adds);
                    esperaRespostaLista();
                }
                if (removes.Count > 0)
                {
                    CommunicationProvider.Instance.RemoveCredentialList(config.Id, hardwareConfig.Id, removes);
                    esperaRespostaLista();
                }
                
                // Each esperaRespostaLista clears RespostaBio, so only the last list sent decides.
                // A timeout on the removal list leaves it empty, the time is not saved, and the
                // next incremental run sends those rows again. When no list was sent, the value
                // left by ExcluirListaCadastral or by earlier calls decides.
                if (RespostaBio != "")//se o envio funcionou salva ultima atualização
                {
                    // "update or insert" keeps a single row per terminal.
                    cSQL = "update or insert into tbcontrole_lista (codterminal, ultima_atualizacao) values (" + vDadosTerminal.Codigo.ToString() + ", '" + dtatualizacao.ToString("yyyy-MM-dd HH:mm:00") + "');";
                    Ixveren.Functions.ExecuteUpdate(ref ConnLista, cSQL);
                }
                frm.ServidorEstacoes.SendMessageToAllClients("11;Envio de lista concluído no terminal " + vDadosTerminal.Codigo.ToString());
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
            }
            finally
            {
                Functions.FinalizeConn(ref ConnLista);
            }
        }

        #endregion
    }
}
