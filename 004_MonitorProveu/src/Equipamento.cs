/*
 * Connects one access-control terminal, reached through the Proveu communicator, to a Firebird
 * database. Live accesses are checked by a stored procedure, optionally by GymPass and TotalPass,
 * then shown on the terminal as two 16-character display lines, and passages are written to
 * HISTORICO. Fingerprint templates move both ways: from the terminal into DIGITAIS, and from
 * DIGITAIS back to the terminal either user by user through the biometric-management calls or as a
 * binary file. Terminal settings, the user list and that binary file are written into a per-port
 * folder that AtualizaConfiguracoes hands to the device, and collected access logs are read back
 * and replayed into the history. vDadosAcesso holds the access being processed and is shared by
 * LimpaDadosAcesso, LiberaTerminal and ProcessaAcesso, so overlapping calls on one instance would
 * mix their data.
 */
using Ixveren;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Proveu.Comunicador;
namespace MonitorProveu
{
    /// <summary>
    /// Stands for one terminal. The index in vDadosTerminal picks its entry in
    /// com.ListaEquipamentos, and Codigo keys its rows in the TERMINAIS, TERMINAIS_PROVEU and
    /// TERMINAIS_PEDESTRES tables.
    /// </summary>
    public class Equipamento
    {
        /// <summary>
        /// The access currently being processed. LiberaTerminal resets it with LimpaDadosAcesso and
        /// fills the badge, time and direction. ProcessaAcesso then copies the stored procedure's
        /// outputs into it and reads it back when building the display lines.
        /// </summary>
        public DadosAcesso vDadosAcesso;
        /// <summary>
        /// Terminal identity used throughout: Codigo goes into queries and status messages, index
        /// selects the device in the communicator, and ModeloTerminal chooses between the two
        /// fingerprint transfer paths.
        /// </summary>
        public DadosTerminal vDadosTerminal;
        ConfigBanco vConfigBanco;
        FrmMain frm;
        ConfigGerais vConfigGerais;
        public bool connectado = false;
        /// <summary>
        /// File paths fixed by the constructor. The user list, the configuration INI and the
        /// fingerprint file to send all live in the per-port folder, so terminals on different
        /// ports never overwrite each other's files. The exported-fingerprints file sits at the
        /// executable root.
        /// </summary>
        string oArquivoLista;
        string oArquivoDigitais;
        string oDigitasEnviar;
        string oArquivoConfig;
        string oFolderArquivos;
        /// <summary>
        /// Copied once from the form at construction. When it is true, caught exceptions are
        /// written to the form log; when it is false, most of them are swallowed without a trace.
        /// </summary>
        bool debug = false;
        /// <summary>
        /// Puts the shared access record back to neutral defaults before a new access is processed:
        /// no badge, pedestrian type P, blocked state B, deduced direction E, all codes zero and
        /// the current time.
        /// </summary>
        public void LimpaDadosAcesso()
        {
            // 99 is also the value ProcessaAcesso keeps when the stored procedure never answers,
            // so a cleared record and an unanswered access look the same.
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

        /// <summary>
        /// Keeps the database and general settings plus the main form, which supplies the debug
        /// flag, the port number, the logger and the client broadcast server. It also prepares the
        /// folder where this terminal's files are written.
        /// </summary>
        public Equipamento(ConfigBanco pConfigBanco, ConfigGerais pConfigGerais, FrmMain pfr)
        {
            vDadosAcesso = new DadosAcesso();
            vDadosTerminal = new DadosTerminal();
            vConfigGerais = pConfigGerais;
            vConfigBanco = pConfigBanco;
            frm = pfr;
            debug = pfr.Debug;
            // Folder layout is <exe path>Proveu\<command port>\. It is created when missing so the
            // later file writes and deletes do not fail on a fresh install.
            oFolderArquivos = Ixveren.Functions.getExePath() + "Proveu\\" + frm.portaComandos.ToString() + "\\";
            if (!System.IO.Directory.Exists(oFolderArquivos))
            {
                System.IO.Directory.CreateDirectory(oFolderArquivos);
            }
            oArquivoLista = oFolderArquivos + "Usuarios.prv";
            // Unlike the other three files, this one is not inside the per-port folder, so every
            // terminal that exports fingerprints shares the same path.
            oArquivoDigitais = Ixveren.Functions.getExePath() + "DigitaisExportadas.bin";
            oDigitasEnviar = oFolderArquivos + "Digitais.bin";
            oArquivoConfig = oFolderArquivos + "Configuracao.ini";

        }
        /// <summary>
        /// Looks up a pedestrian by badge and returns its CODIGO, with the name through the out
        /// parameter. It returns 0 when the query fails or finds no row. The connection is passed
        /// by ref so the helper can hand back a replaced connection.
        /// </summary>
        public int GetCodPedestreFromCracha(string cracha, out string nome, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            // Badges are stored with 16 digits, so a badge such as "12345" read from a terminal or
            // file becomes "0000000000012345" before the comparison.
            cracha = Ixveren.Functions.LPad(cracha, 16, '0');
            nome = "";
            FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODIGO, NOME FROM PEDESTRES WHERE CRACHA = " + QuotedStr(cracha));
            if (reader != null)
            {
                if (reader.HasRows)
                {
                    // Columns are read right after HasRows with no Read call here, so the values
                    // come from the first matching row only.
                    nome = reader["nome"].ToString();
                    int r = Ixveren.Functions.StrToIntDef(reader["codigo"].ToString(), 0);
                    Ixveren.Functions.CloseReader(ref reader);
                    return r;
                }
                else { return 0; }
            }
            else { return 0; }
        }
        /// <summary>
        /// Picks the DIGITAIS column that holds templates for this terminal's model: CAMA_PROVEU
        /// when the model name contains "Tupã", DIGITAL_VIRDI for any other model.
        /// </summary>
        public string getCampoDigital()
        {
            if(vDadosTerminal.ModeloTerminal.Contains("Tupã"))
            {
                return "CAMA_PROVEU";
            }
            else
            {
                return "DIGITAL_VIRDI";
            }
        }
        /// <summary>
        /// Reads a fingerprint export file and stores each template as a new DIGITAIS row in the
        /// DIGITAL_VIRDI column. The new row codes are collected and handed to frm.AddDigitalRRD at
        /// the end. The handoff also runs after an error, with whatever rows were saved before it.
        /// </summary>
        public void ImportaDigitaisBin(string binFile)
        {
            // Collects the CODIGO of every DIGITAIS row inserted during this import.
            List<int> lst = new List<int>();
            FirebirdSql.Data.FirebirdClient.FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            BinaryReader reader = null;
            try
            {
                FileStream file = new FileStream(binFile, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(file);
                // Each record is a little-endian Int32 badge, one byte with the template count and
                // an Int16 template size, followed by count × size bytes. Two 800-byte templates
                // give 4 + 1 + 2 + 1600 = 1607 bytes. This is the same layout GeraArquivoDigitais
                // writes.
                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    int cracha = reader.ReadInt32();
                    // The count is read as a byte and the size as a 16-bit value, so one record
                    // can carry at most 255 templates.
                    int qtdTemplates = reader.ReadByte();
                    int tamanho = reader.ReadInt16();
                    // le bytes da digital
                    byte[] dados = reader.ReadBytes(qtdTemplates * tamanho);

                    frm.ServidorEstacoes.SendMessageToAllClients("11;Cracha: " + Ixveren.Functions.LPad(cracha.ToString(), 10, '0') + " - " + qtdTemplates + " digital(is) recebida(s)");
                    string nome = "";
                    // An unknown badge is only reported to the clients. Its bytes have already
                    // been read, so the loop still moves on to the next record correctly.
                    int codPedestre = GetCodPedestreFromCracha(cracha.ToString(), out nome, ref conn);
                    if (codPedestre == 0)
                    {
                        frm.ServidorEstacoes.SendMessageToAllClients("11;Crachá: " + Ixveren.Functions.LPad(cracha.ToString(), 10, '0') + " não habilitado/cadastrado");
                    }
                    else
                    {
                        
                        // Cuts the flat block into separate templates of tamanho bytes each, in
                        // file order.
                        List<byte[]> templates = new List<byte[]>();
                        int posAtual = 0;
                        for (int i = 1; i <= qtdTemplates; i++)
                        {
                            byte[] t = new byte[tamanho];
                            for (int j = 0; j < tamanho; j++)
                            {
                                t[j] = dados[posAtual];
                                posAtual++;
                            }
                            templates.Add(t);
                        }
                        // Finger slot search state shared across this badge's templates. The first
                        // template starts looking at slot 6, and each later one starts just after
                        // the slot used before.
                        int ultPosicao = 5;
                        for (int i = 0; i < templates.Count; i++)
                        {
                            // The recognition helper turns the raw template into the string form
                            // saved in DIGITAL_VIRDI. A blank result is reported, and that
                            // template is skipped.
                            string fir = frm.reconhecimentoRemoto.TemplateToFir(templates[i]);
                            if (fir.Trim() == "")
                            {
                                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao converter digital do pedestre: " + Ixveren.Functions.LPad(cracha.ToString(), 10, '0'));
                            }
                            else
                            {
                                // data reader //
                                int pos = -1;
                                // j walks candidate finger slots. pos stays -1 until a free slot
                                // takes the template, and that ends the do-while.
                                int j = ultPosicao + 1;
                                do
                                {
                                    // A slot counts as taken only when it already has a
                                    // DIGITAL_VIRDI value. A row with only CAMA_PROVEU filled
                                    // leaves the slot free for this column.
                                    FirebirdSql.Data.FirebirdClient.FbDataReader reader1 = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODIGO FROM DIGITAIS WHERE CODPEDESTRE = " + codPedestre + " AND DIGITAL_VIRDI IS NOT NULL AND CODDEDO = " + j);
                                    if (reader1 != null && reader1.HasRows)
                                    {
                                        j++;
                                        Ixveren.Functions.CloseReader(ref reader1);
                                    }
                                    else
                                    {
                                        ultPosicao = j;
                                        pos = j;
                                        FirebirdSql.Data.FirebirdClient.FbCommand querySAVE = new FirebirdSql.Data.FirebirdClient.FbCommand();
                                        querySAVE.Connection = conn;
                                        querySAVE.CommandType = System.Data.CommandType.Text;
                                        querySAVE.CommandText = "INSERT INTO DIGITAIS (CODIGO, CODPEDESTRE, CODDEDO, DIGITAL_VIRDI) VALUES (@CODIGO, @CODPEDESTRE, @CODDEDO, @DIGITAL_VIRDI);";
                                        querySAVE.Parameters.Add("@CODIGO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                                        // The new row code is the table's current maximum plus
                                        // one, as computed by the helper, so it is read right
                                        // before each insert.
                                        int codDigital = Ixveren.Functions.IncrementaFromMax(ref conn, "DIGITAIS", "CODIGO");
                                        querySAVE.Parameters["@CODIGO"].Value = codDigital;

                                        querySAVE.Parameters.Add("@CODPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                                        querySAVE.Parameters["@CODPEDESTRE"].Value = codPedestre;

                                        querySAVE.Parameters.Add("@CODDEDO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                                        querySAVE.Parameters["@CODDEDO"].Value = j;

                                        querySAVE.Parameters.Add("@DIGITAL_VIRDI", FirebirdSql.Data.FirebirdClient.FbDbType.Text);
                                        querySAVE.Parameters["@DIGITAL_VIRDI"].Value = fir;
                                        querySAVE.ExecuteNonQuery();
                                        lst.Add(codDigital);
                                    }
                                    // After slot 9 the search goes back to slot 0.
                                    if (j>9)
                                    {
                                        j = 0;
                                    } 
                                    if(j<0)
                                    {
                                        j = 0;
                                    }
                                    // Reaching slot 5 stops the search with pos still -1. The
                                    // template is then dropped without an insert and without a
                                    // message.
                                    if (j == 5)
                                    {
                                        break;
                                    }
                                } while (pos == -1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or database error ends the whole file import. The clients get a generic
                // error naming the terminal, and the details are logged only in debug mode.
                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao Importar digitais no terminal " + vDadosTerminal.Codigo.ToString());
                if (debug) frm.AddLog(ex.ToString());
            }
            finally
            {
                // The reader and the connection are released whether or not the import finished.
                if(reader != null) reader.Close();
                Ixveren.Functions.FinalizeConn(ref conn);
            }
            // Runs after the finally block, so it also gets the codes saved before an error.
            frm.AddDigitalRRD(lst);
        }
        /// <summary>
        /// Pulls fingerprints from the terminal into DIGITAIS. Returns false only on the early
        /// exits of the "Tupã" path. Progress and errors go to all connected clients, and Apagar
        /// asks for device templates to be removed once all of them are safely in the database.
        /// </summary>
        public bool ReceberDigitais(Comunicador com, bool Apagar)
        {
            frm.ServidorEstacoes.SendMessageToAllClients("11;Terminal " + vDadosTerminal.Codigo.ToString() + " encontrado, recebendo digitais...");
            Thread.Sleep(2);
            // "Tupã" models exchange templates user by user as strings stored in CAMA_PROVEU.
            // Other models export one binary file that ImportaDigitaisBin reads.
            if (vDadosTerminal.ModeloTerminal.Contains("Tupã"))
            {
                // Biometric management must be active for the list, read and delete calls below.
                // The early-return branches that follow also deactivate it.
                int ret = com.ListaEquipamentos[vDadosTerminal.index].AtivarGerencimentoBiometrico();
                if (ret != 0)
                {
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao ativar gerenciamento biométrico no terminal "
                        + vDadosTerminal.Codigo.ToString() + " Erro: " + ret.ToString());
                    com.ListaEquipamentos[vDadosTerminal.index].DesativarGerencimentoBiometrico();
                    return false;
                }
                // lista de crachas cadastrados no equipamento
                KeyValuePair<string, string>[] lVer;
                ret = com.ListaEquipamentos[vDadosTerminal.index].ListarUsuariosBiometria(out lVer);
                // Result code 132 is answered with the "no fingerprints on terminal" message and
                // returns false before the count line is sent.
                if (ret == 132)
                {
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Sem digitais no terminal " + vDadosTerminal.Codigo.ToString());
                    com.ListaEquipamentos[vDadosTerminal.index].DesativarGerencimentoBiometrico();
                    return false;
                }
                frm.ServidorEstacoes.SendMessageToAllClients("11;Terminal " + vDadosTerminal.Codigo.ToString() + ", " + lVer.Count().ToString() + " crachá(s) encontrado(s).");
                // Any other nonzero code from the listing stops the process. Code 135 gets its own
                // message, and every other code gets a generic one.
                if (ret != 0)
                {
                    if (ret == 135)
                        frm.ServidorEstacoes.SendMessageToAllClients("11;Modo gerenciamento biométrico não ativado no terminal " 
                            + vDadosTerminal.Codigo.ToString() + " Erro: " + ret.ToString());
                    else
                        frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao receber lista de usuários no terminal "
                            + vDadosTerminal.Codigo.ToString() + " Erro: " + ret.ToString());
                    com.ListaEquipamentos[vDadosTerminal.index].DesativarGerencimentoBiometrico();
                    return false;
                }
                List<int> lst = new List<int>();
                lst.Clear();
                if (lVer.Count() > 0)
                {
                    FirebirdSql.Data.FirebirdClient.FbConnection conn = null;
                    try
                    {
                        // One connection serves all badges. The finally block releases it even
                        // when a badge throws outside the inner handlers.
                        conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
                        foreach (KeyValuePair<string, string> entry in lVer)
                        {
                            // Errors for one badge are caught here, so a bad entry is reported and
                            // the loop continues with the next badge.
                            try //prevenir erro de template sem valor no equipememnto
                            {
                                string nome = "";
                                // Device keys have no leading zeros, and GetCodPedestreFromCracha
                                // pads them back to 16 digits for the lookup.
                                int codPedestre = GetCodPedestreFromCracha(entry.Key.ToString(), out nome, ref conn);
                                if (codPedestre > 0)
                                {
                                    string[] templates;
                                    // ret is kept and checked after the templates are processed,
                                    // so a nonzero read code is reported even when some templates
                                    // came back.
                                    ret = com.ListaEquipamentos[vDadosTerminal.index].LerTemplatesUsuario(entry.Key.ToString(), out templates);
                                    if (templates != null)
                                    {
                                        int tRecebidos = 0;
                                        int tExistentes = 0;
                                        foreach (string key in templates)
                                        {
                                            int indexDedo = -1;

                                            // Re-run for each template so rows inserted for
                                            // earlier templates of the same badge count as used
                                            // slots and as duplicates.
                                            FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODIGO, CODDEDO, CAMA_PROVEU FROM DIGITAIS WHERE CODPEDESTRE = " + codPedestre + " AND CAMA_PROVEU IS NOT NULL ORDER BY CODDEDO", false);
                                            bool existe = false;
                                            List<int> digitDedo = new List<int>();
                                            if (reader != null)
                                            {
                                                if (reader.HasRows)
                                                {
                                                    while (reader.Read())
                                                    {
                                                        digitDedo.Add(Ixveren.Functions.StrToIntDef(reader["CODDEDO"].ToString(), -1));
                                                        // A template is treated as already stored only on an
                                                        // exact string match with an existing CAMA_PROVEU
                                                        // value for this pedestrian.
                                                        if (reader["CAMA_PROVEU"].ToString() == key)
                                                        {
                                                            existe = true;
                                                        }
                                                    }
                                                    Ixveren.Functions.CloseReader(ref reader);
                                                }
                                            }
                                            // New templates take the lowest finger slot from 0 to
                                            // 9 that has no CAMA_PROVEU row. With used slots 0, 1
                                            // and 3, the template goes into slot 2.
                                            if (!existe)
                                            {
                                                // verificar a primeira digital livre para o pedestre
                                                for (int i = 0; i <= 9; i++)
                                                {
                                                    if (digitDedo.IndexOf(i) == -1)
                                                    {
                                                        indexDedo = i;
                                                        break;
                                                    }
                                                }
                                                // When all ten slots are taken, indexDedo stays -1
                                                // and the template is neither saved nor counted,
                                                // which also blocks deletion from the device below.
                                                if (indexDedo > -1)
                                                {

                                                    try
                                                    {
                                                        FirebirdSql.Data.FirebirdClient.FbCommand pSave = new FirebirdSql.Data.FirebirdClient.FbCommand();
                                                        pSave.Connection = conn;
                                                        pSave.CommandType = System.Data.CommandType.Text;
                                                        pSave.CommandText = "INSERT INTO DIGITAIS (CODIGO, CODPEDESTRE, CODDEDO, CAMA_PROVEU) VALUES (@CODIGO, @CODPEDESTRE, @CODDEDO, @CAMA_PROVEU);";
                                                        pSave.Parameters.Add("@CODIGO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                                                        // Fetched just before the insert so each row gets
                                                        // the next code after the current maximum.
                                                        int codDigital = Ixveren.Functions.IncrementaFromMax(ref conn, "DIGITAIS", "CODIGO");
                                                        pSave.Parameters["@CODIGO"].Value = codDigital;

                                                        pSave.Parameters.Add("@CODPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                                                        pSave.Parameters["@CODPEDESTRE"].Value = codPedestre;

                                                        pSave.Parameters.Add("@CODDEDO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                                                        pSave.Parameters["@CODDEDO"].Value = indexDedo;

                                                        pSave.Parameters.Add("@CAMA_PROVEU", FirebirdSql.Data.FirebirdClient.FbDbType.Text);
                                                        pSave.Parameters["@CAMA_PROVEU"].Value = key;

                                                        pSave.ExecuteNonQuery();
                                                        tRecebidos++;
                                                        lst.Add(codDigital);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // A failed insert is only logged in debug mode.
                                                        // tRecebidos is not increased, so the device copy is
                                                        // kept.
                                                        if (debug) frm.AddLog("Erro ao salvar digital: Crachá: " + entry.Key.ToString() + " " + ex.Message);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Templates already in the database count the same
                                                // as newly saved ones toward the deletion check.
                                                tExistentes++;
                                            }

                                        }
                                        frm.ServidorEstacoes.SendMessageToAllClients("11;" + (tRecebidos + tExistentes).ToString() + " digitais gravadas para o crachá " + entry.Key.ToString());
                                        // Device templates are removed only when every template
                                        // read is now in DIGITAIS. For example, 3 templates with 2
                                        // saved and 1 already present gives 2 + 1 = 3, so deletion
                                        // runs, while one failed insert keeps them all on the
                                        // device.
                                        if (Apagar && tRecebidos + tExistentes == templates.Count())
                                        {
                                            int excluir = com.ListaEquipamentos[vDadosTerminal.index].ExcluirTemplatesUsuario(entry.Key.ToString());
                                            if (excluir == 0)
                                            {
                                                frm.ServidorEstacoes.SendMessageToAllClients("11;Digitais do crachá " + entry.Key.ToString() + " removidas do equipamento.");
                                            }
                                            else
                                            {
                                                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao excluir digitais do crachá " + entry.Key.ToString() + " Erro: " + excluir.ToString());
                                            }
                                        }
                                    }
                                    // Reports the code LerTemplatesUsuario returned for this
                                    // badge. Code 135 adds a note that the management mode is off.
                                    if (ret != 0)
                                    {
                                        string msgDeg = " ";
                                        if (ret == 135)
                                            msgDeg = " Modo de degerenciamento desativado. ";
                                        frm.ServidorEstacoes.SendMessageToAllClients("11;Erro no terminal " + vDadosTerminal.Codigo.ToString() + msgDeg + "Ocorreu o Erro Cod.: " +  ret.ToString());
                                    }
                                }
                                else
                                {
                                    frm.ServidorEstacoes.SendMessageToAllClients("11;Crachá não cadastrado no sistema " + entry.Key.ToString());
                                }
                            }
                            catch (Exception e)
                            {
                                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao receber digital do crachá " + entry.Key.ToString() + " no terminal " + vDadosTerminal.Codigo.ToString() + " Erro: " + e.Message);
                            }
                        }
                    }
                    finally
                    {
                        Ixveren.Functions.FinalizeConn(ref conn);
                    }
                }
                // Ends biometric management once all badges are done. The new row codes are passed
                // to the form only when at least one template was saved.
                ret = com.ListaEquipamentos[vDadosTerminal.index].DesativarGerencimentoBiometrico();
                if (lst != null && lst.Count > 0)
                {
                    frm.AddDigitalRRD(lst);
                }
                lst = null;
                frm.ServidorEstacoes.SendMessageToAllClients("11;Processo concluído no terminal " + vDadosTerminal.Codigo.ToString());
                return true;
            }
            else
            {
                // The previous export file is deleted first, so an export that fails cannot leave
                // an old file to be imported. A failed delete is ignored.
                try 
                {
                    if(File.Exists(oArquivoDigitais)) File.Delete(oArquivoDigitais);
                }
                catch 
                { 
                }
                // On success the terminal has written the file at oArquivoDigitais, which
                // ImportaDigitaisBin reads at once in this same call.
                int ret = com.ListaEquipamentos[vDadosTerminal.index].ExportarDigitais(false);
                if (ret == 0)
                {
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Importação das digitais iniciada.");
                    ImportaDigitaisBin(oArquivoDigitais);
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Importação das digitais concluído.");
                }
                else
                {
                    // This path returns true even when the export fails. Only the "Tupã" path
                    // reports failure to the caller.
                    frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao exportar as digitais, verifique se o equipamento está configurado como RRD.");
                }
                return true;
            }
        }
        /// <summary>
        /// Replays a collected access log into HISTORICO with origin "C". Only authorized passages
        /// of known pedestrians are recorded. The count of records written is logged at the end,
        /// and a missing file does nothing.
        /// </summary>
        public void ImportaColeta(string sFile, bool exibeFormulario, bool checaRepetido)
        {
            if (File.Exists(sFile))
            {
                int totalColetado = 0;
                string s;
                DadosAcesso dadosAcessoColeta = new DadosAcesso();
                // One connection and one DadosAcesso instance are reused for every line of the
                // file.
                FirebirdSql.Data.FirebirdClient.FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);

                // Opened in append mode. Every raw line is copied here before it is parsed, so a
                // line that later fails parsing or the database step is still kept.
                StreamWriter writerOffLine = new StreamWriter(Ixveren.Functions.getExePath() + "AcessosProveuOff.txt", true);
                StreamReader reader = new StreamReader(sFile);
                while ((s = reader.ReadLine()) != null)
                {
                    // jogar tudo que está sendo coletado para o arquivo offline para evitar perder registro //
                    try
                    {
                        writerOffLine.WriteLine(s);
                    }
                    catch { }

                    try
                    {
                        // Semicolon-separated fields: 0 badge, 1 date, 2 time, 4 turnstile flag, 5
                        // reader channel, 6 direction, 7 authorization flag. Field 3 is not read.
                        // A short line throws here and is skipped by the catch below.
                        string[] v = s.Split(Convert.ToChar(";"));
                        dadosAcessoColeta.Cracha = v[0];
                        dadosAcessoColeta.DataHora = Ixveren.Functions.StrToDate(v[1] + " " + v[2]);
                        string cGirotting = v[4];
                        dadosAcessoColeta.outCanalLeitor = Ixveren.Functions.StrToIntDef(v[5], 0);
                        dadosAcessoColeta.Sentido = v[6];
                        // Any direction other than E or S is recorded as an entry.
                        if (dadosAcessoColeta.Sentido != "E" && dadosAcessoColeta.Sentido != "S") dadosAcessoColeta.Sentido = "E";
                        string cAutorizado = v[7];
                        dadosAcessoColeta.Estado = "L";
                        dadosAcessoColeta.LiberadoMestre = "N";
                        // Only lines where both the authorization flag and the turnstile flag are
                        // "0" go on. All other lines stay only in the offline file.
                        if (cAutorizado == "0" && cGirotting == "0") // acesso autorizado, gravar dados coletados
                        {
                            string sSQL = "";
                            // With iControl the company comes from the table. Otherwise the query
                            // returns constant columns, so the company stays as the record holds
                            // it and the pedestrian type is P.
                            if (vConfigGerais.iControl)
                            {
                                sSQL = "SELECT CODIGO, EMPRESA, MATRICULA, LOCAL_A_VISITAR, TIPO FROM PEDESTRES WHERE CRACHA = " + QuotedStr(dadosAcessoColeta.Cracha);
                            }
                            else
                            {
                                sSQL = "SELECT CODIGO, 0 AS EMPRESA, 0 AS LOCAL_A_VISITAR, 'P' AS TIPO FROM PEDESTRES WHERE CRACHA = " + QuotedStr(dadosAcessoColeta.Cracha);
                            }
                            FirebirdSql.Data.FirebirdClient.FbDataReader pReader = Ixveren.Functions.ExecuteQuery(ref conn, sSQL);
                            if (pReader != null)
                            {
                                if (pReader.HasRows)
                                {
                                    if (pReader["CODIGO"].ToString() != "")
                                    {
                                        dadosAcessoColeta.CodigoPedestre = Ixveren.Functions.StrToIntDef(pReader["CODIGO"].ToString(), 0);
                                        dadosAcessoColeta.Tipo_Pedestre = pReader["tipo"].ToString();
                                        if (vConfigGerais.iControl)
                                        {
                                            dadosAcessoColeta.CodEmpresa = Ixveren.Functions.StrToIntDef(pReader["EMPRESA"].ToString(), 0);
                                        }
                                        // caso checaRepetido = true, então gravar somente se não achar acesso identificao 
                                        // pelo código do pedestre e data + hora do acesso coletado
                                        bool ignorarReg = false;
                                        // When checaRepetido is set, a history row with the same
                                        // pedestrian and the exact same timestamp means this line
                                        // was already imported, so it is skipped. ColetaDados
                                        // passes false.
                                        if (checaRepetido)
                                        {
                                            FirebirdSql.Data.FirebirdClient.FbDataReader readerVerifica = Ixveren.Functions.ExecuteQuery(ref conn, 
                                                "select acesso, datahora, cracha from historico where pedestre = " + pReader["codigo"].ToString() + " and datahora = " + Ixveren.Functions.DataHoraToSQL(dadosAcessoColeta.DataHora));
                                            if (readerVerifica != null)
                                            {
                                                if (readerVerifica.HasRows)
                                                {
                                                    if (readerVerifica["acesso"].ToString() != "")
                                                        ignorarReg = true;
                                                    Ixveren.Functions.CloseReader(ref readerVerifica);
                                                }
                                            }
                                        }
                                        if (!ignorarReg && dadosAcessoColeta.CodigoPedestre > 0)
                                        {
                                            if (vConfigGerais.iControl)
                                            {
                                                // Cafeteria terminals also get a meal code in Tabela
                                                // from SP_RETORNA_REFEITORIO_REFEICAO. It is called
                                                // with the pedestrian, the time of day only and the
                                                // terminal code read from TERMINAIS.
                                                if (vDadosTerminal.Software == "RefControl" || vDadosTerminal.controla_refeitorio == "S")
                                                {
                                                    sSQL = "SELECT CODTERMINAL, CODREFEITORIO FROM TERMINAIS WHERE CODTERMINAL = '" + vDadosTerminal.Codigo.ToString() + "'";
                                                    FirebirdSql.Data.FirebirdClient.FbDataReader rRefeitorio = Ixveren.Functions.ExecuteQuery(ref conn, sSQL);
                                                    dadosAcessoColeta.Tabela = 0;

                                                    FirebirdSql.Data.FirebirdClient.FbDataReader readerCumpre = Ixveren.Functions.ExecuteQuery(ref conn,
                                                        "SELECT OUTRESULTADO FROM SP_RETORNA_REFEITORIO_REFEICAO(" + dadosAcessoColeta.CodigoPedestre.ToString() + ", '" + dadosAcessoColeta.DataHora.ToString("HH:mm:ss") + "', " + rRefeitorio["CODTERMINAL"].ToString() + ")");
                                                    if (readerCumpre != null)
                                                    {
                                                        if (readerCumpre.HasRows)
                                                        {
                                                            dadosAcessoColeta.Tabela = Ixveren.Functions.StrToIntDef(readerCumpre["OUTRESULTADO"].ToString(), 0);
                                                            Ixveren.Functions.CloseReader(ref readerCumpre);
                                                            Ixveren.Functions.CloseReader(ref rRefeitorio);
                                                        }
                                                    }
                                                    readerCumpre = null;
                                                    rRefeitorio = null;
                                                }
                                            }
                                            // Only a positive access number from GravaHistorico
                                            // counts as collected.
                                            if (GravaHistorico(dadosAcessoColeta, "C", ref conn) > 0) totalColetado++;
                                        }
                                    }
                                    Ixveren.Functions.CloseReader(ref pReader);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Per-line errors are logged only in debug mode, and processing goes on
                        // with the next line.
                        if (debug) frm.AddLog(ex.ToString());
                    }
                }
                reader.Close();
                writerOffLine.Close();
                Ixveren.Functions.FinalizeConn(ref conn);
                frm.AddLog(totalColetado.ToString() + " registro(s) coletado(s) para o terminal " + vDadosTerminal.Codigo.ToString());
            }
        }
        /// <summary>
        /// Asks the terminal to write its stored passages to Proveu\Coleta.prv under the executable
        /// folder, then imports them without the duplicate check. Any exception is logged only in
        /// debug mode.
        /// </summary>
        public void ColetaDados(Comunicador com, bool exibeFormulario)
        {
            try
            {
                // The old file is deleted first so a run that writes nothing cannot re-import an
                // earlier collection.
                string sArq = Ixveren.Functions.getExePath() + "Proveu\\Coleta.prv";
                if (File.Exists(sArq)) File.Delete(sArq);
                sArq = Ixveren.Functions.getExePath() + "Proveu\\";
                int codC = com.ListaEquipamentos[vDadosTerminal.index].ColetarRegistros(sArq, "Coleta.prv", exibeFormulario);
                // The import runs when the device returns 0 or when the file exists anyway. A
                // nonzero code with no file is logged as nothing to collect, with the decoded code
                // in debug mode.
                if (codC == 0 || File.Exists(sArq + "Coleta.prv"))
                {
                    ImportaColeta(sArq + "Coleta.prv", exibeFormulario, false);
                }
                else
                {
                    frm.AddLog("Nenhum registro para coletar no terminal " + vDadosTerminal.Codigo.ToString());
                    if (debug) frm.AddLog("Retorno da Coleta: " + Funcoes.getDescErro(codC));
                }

            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog("Erro ao coletar dados no terminal " + vDadosTerminal.Codigo.ToString() + ": " + ex.ToString());
            }
        }
        /// <summary>
        /// Builds the personal display message for a badge: up to two lines, each centered to 16
        /// characters. It falls back to the general message from the settings, and returns "" when
        /// neither applies or an error occurs.
        /// </summary>
        public string RetornaMensagem(string cracha, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            string ret = "";
            string s = null;
            try
            {
                // Only messages whose start and end dates include the current date are returned.
                // When several match, the first row read is used.
                FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, "select m.linha1, m.linha2, p.cracha from mensagem_pedestre mp inner join mensagens m on (mp.codmensagem = m.codmensagem) inner join pedestres p on (mp.codpedestre = p.codigo) where p.cracha = " + QuotedStr(cracha) + " and current_date between mp.datainicio and mp.datafim");
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        s = Ixveren.Functions.NullToString(reader["linha1"]);
                        if (s.Trim() != "") ret = Ixveren.Functions.Centraliza16(s);
                        s = Ixveren.Functions.NullToString(reader["linha2"]);
                        if (s.Trim() != "") ret += Ixveren.Functions.Centraliza16(s);
                    }
                }
                Ixveren.Functions.CloseReader(ref reader);
                // The general message is used only when no personal one was found, the feature
                // flag is "S" and both dates are set, and today falls between them inclusive.
                if (ret == "" && vConfigGerais.hab_mensagem_geral == "S" && vConfigGerais.dtinicio != DateTime.MinValue && vConfigGerais.dtfim != DateTime.MinValue)
                {
                    if (DateTime.Now.Date >= vConfigGerais.dtinicio && DateTime.Now.Date <= vConfigGerais.dtfim)
                    {
                        s = vConfigGerais.linha1;
                        if (s.Trim() != "") ret = Ixveren.Functions.Centraliza16(s);
                        s = vConfigGerais.linha2;
                        if (s.Trim() != "") ret += Ixveren.Functions.Centraliza16 (s);
                    }
                }
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Warns a pedestrian about an upcoming medical exam or physical assessment expiry. The
        /// result is padded to 32 characters, two display lines, or is "" when nothing is due.
        /// </summary>
        public string RetornaMensagemExame(string cracha, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            // dCorane starts at 1000 so that, when no exam message was chosen, any assessment day
            // count wins the comparison below.
            string ret = "";int d = vConfigGerais.dias_exame; int dCorane = 1000;
            try
            {
                FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, "select CODIGO, VENCIMENTO_EXAME_MEDICO, VENCIMENTO_AVALIACAO from pedestres where cracha = " + QuotedStr(cracha));
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // d starts at the configured DIAS_EXAME, the warning window. The window for
                        // the assessment is the exam's day count when the exam matched, and
                        // DIAS_EXAME otherwise.
                        if (reader["VENCIMENTO_EXAME_MEDICO"].ToString() != "" && Ixveren.Functions.StrToDate(reader["VENCIMENTO_EXAME_MEDICO"].ToString()) <= DateTime.Now.Date.AddDays(d) && Ixveren.Functions.StrToDate(reader["VENCIMENTO_EXAME_MEDICO"].ToString()) >= DateTime.Now.Date)
                        {
                            // For an exam due within the window, d and dCorane both take the day
                            // count DiasEntre gives between the due date and today.
                            d = Ixveren.Functions.DiasEntre(Ixveren.Functions.StrToDate(reader["VENCIMENTO_EXAME_MEDICO"].ToString()), DateTime.Now.Date);
                            dCorane = d;
                            // "SEU EXAME MEDICO" is exactly 16 characters, so the padded "VENCE
                            // HOJE" text starts on the second display line.
                            if (d > 0) ret = "SEU EXAME MEDICO VENCE EM " + d.ToString() + " DIAS";
                            else ret = "SEU EXAME MEDICO   VENCE HOJE";
                        }
                        if (reader["VENCIMENTO_AVALIACAO"].ToString() != "" && Ixveren.Functions.StrToDate(reader["VENCIMENTO_AVALIACAO"].ToString()) <= DateTime.Now.Date.AddDays(d) && Ixveren.Functions.StrToDate(reader["VENCIMENTO_AVALIACAO"].ToString()) >= DateTime.Now.Date)
                        {
                            d = Ixveren.Functions.DiasEntre(Ixveren.Functions.StrToDate(reader["VENCIMENTO_AVALIACAO"].ToString()), DateTime.Now.Date);
                            // The assessment message replaces the exam one only when it is due
                            // sooner. With DIAS_EXAME 10, exam in 7 days and assessment in 3, the
                            // assessment wins. With the assessment in 8 days, it falls outside the
                            // 7-day window and the exam message stays.
                            if (d < dCorane)
                            {
                                if (d > 0) ret = "AVALIACAO FISICA VENCE EM " + d.ToString() + " DIAS";
                                else ret = "SUA AVALIACAO FISICA VENCE HOJE";
                            }
                        }
                        Ixveren.Functions.CloseReader(ref reader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
            }
            // A message shorter than 32 characters is right-padded with spaces so both display
            // lines are filled.
            if (ret.Trim() != "") return Ixveren.Functions.RPad(ret, 32, ' ');
            else return ret;
        }
        /// <summary>
        /// Returns the membership due-date alert for a pedestrian, or "" when the alert is off, no
        /// due date comes back, the date is outside the window or an error occurs.
        /// </summary>
        public string RetornaMensagemVencimento(int codpedestre, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            try
            {
                int d = 0;
                int _diasVenc = 0;
                _diasVenc = vConfigGerais.alertadiasvencimento;
                string ret = "";
                // A configured alert period of zero or less turns the feature off before any query
                // runs.
                if (_diasVenc <= 0) return ret;
                string diat = "";
                // The next due date comes from SP_PROX_VENCIMENTO, and its first column is read as
                // a date.
                FirebirdSql.Data.FirebirdClient.FbDataReader readerv = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT PROX_VENCIMENTO FROM SP_PROX_VENCIMENTO(" + codpedestre + ")");
                if (readerv != null)
                {
                    if (readerv.HasRows)
                    {
                        DateTime data = Ixveren.Functions.StrToDate(readerv[0].ToString());
                        Ixveren.Functions.CloseReader(ref readerv);
                        // In full-date mode a valid date is shown as dd/MM/yy. A DateTime.MinValue
                        // result falls through to the day-count logic.
                        if (vConfigGerais.alertar_data_completa == "S")
                        {
                            if (data != DateTime.MinValue)
                                return "SUA MENSALIDADE VENCE " + data.ToString("dd/MM/yy");
                        }
                        DateTime today = DateTime.Now;
                        d = Ixveren.Functions.DiasEntre(data, today);
                        // Alerts only when the day count is from 1 up to the configured period.
                        // With a period of 5, 3 days gives "03 DIAS", while 0 or 6 days gives "".
                        if (d <= _diasVenc & d > 0)
                        {
                            // "01 DIA " carries a trailing space so the singular and plural texts
                            // are both 7 characters wide.
                            if (d == 1) diat = d.ToString("00") + " DIA ";
                            else diat = d.ToString("00") + " DIAS";
                        }
                        else
                        {
                            d = 0;
                        }
                        if (d > 0)
                        {
                            ret = vConfigGerais.msgalertavencimento;
                            // The configured text may hold the placeholder XX, which is replaced
                            // by the day text. Without it, the text is returned unchanged.
                            if (ret.Contains("XX"))
                            {
                                ret = ret.Replace("XX", diat);
                                return ret;
                            }
                            return ret;
                        }
                        else
                            return "";
                    }
                }

            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
                return "";
            }
            return "";
        }
        /// <summary>
        /// Returns the stored badge of a pedestrian code, or "" for non-positive codes, missing
        /// rows or any error.
        /// </summary>
        public string RetornaCrachaPedestre(int Codigo, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            if (Codigo <= 0) return "";
            try
            {
                FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT CODIGO, CRACHA FROM PEDESTRES WHERE CODIGO = " + Codigo.ToString() + "");
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        string r = reader["cracha"].ToString();
                        Ixveren.Functions.CloseReader(ref reader);
                        return r;
                    }
                }
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Writes one passage through SP_INSERE_HISTORICO and returns the access number it outputs,
        /// or 0 when both attempts fail. Up to two attempts are made, and the second one reopens
        /// the connection. Because conn is passed by ref, the caller keeps the new connection.
        /// </summary>
        public int GravaHistorico(DadosAcesso a, string Origem, ref FirebirdSql.Data.FirebirdClient.FbConnection conn, bool VerRepetido = false)
        {
            int ret = 0;
            int nTry = 1;

            do
            {

                try
                {


                    FirebirdSql.Data.FirebirdClient.FbCommand querytu = null;

                    try
                    {
                        // With VerRepetido, an existing history row with the same pedestrian and
                        // timestamp short-circuits the insert and its access number is returned.
                        // Errors in this check are logged in debug mode, and the insert goes
                        // ahead.
                        if (VerRepetido)
                        {
                            string squer4 = "SELECT COALESCE(ACESSO,0) as ACESSO FROM HISTORICO WHERE  PEDESTRE = @PEDESTRE AND DATAHORA = @DATAHORA";
                            FirebirdSql.Data.FirebirdClient.FbCommand cmd3 = null;
                            cmd3 = new FirebirdSql.Data.FirebirdClient.FbCommand();
                            cmd3.Connection = conn;
                            cmd3.CommandText = squer4;
                            cmd3.Parameters.Add("@PEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                            cmd3.Parameters["@PEDESTRE"].Value = a.CodigoPedestre;
                            cmd3.Parameters.Add("@DATAHORA", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
                            cmd3.Parameters["@DATAHORA"].Value = a.DataHora;
                            FirebirdSql.Data.FirebirdClient.FbDataReader dr = null;
                            dr = cmd3.ExecuteReader();
                            if (dr != null)
                            {
                                if (dr.HasRows)
                                {
                                    bool result = dr.Read();
                                    if (result == true)
                                    {
                                        int r = Ixveren.Functions.StrToIntDef(dr["ACESSO"].ToString(), 0);
                                        Ixveren.Functions.CloseReader(ref dr);
                                        // A found row with ACESSO 0 is treated as absent, and the
                                        // code falls through to the insert.
                                        if (r != 0)
                                        {
                                            Ixveren.Functions.CloseReader(ref dr);
                                            cmd3.Dispose();
                                            cmd3 = null;
                                            return r;
                                        }
                                    }
                                }
                                Ixveren.Functions.CloseReader(ref dr);
                                cmd3.Dispose();
                                cmd3 = null;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        if (debug) frm.AddLog("Erro ao gravar histórico, tentativa:" + nTry.ToString() + " " + ex.ToString());
                    }

                    // Only the second attempt replaces the connection, after the first insert
                    // threw.
                    if (nTry > 1)
                    {
                        Ixveren.Functions.FinalizeConn(ref conn);
                        conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
                    }

                    querytu = null;
                    querytu = new FirebirdSql.Data.FirebirdClient.FbCommand(); 
                    querytu.Connection = conn;
                        
                        try
                        {
                            querytu.CommandType = System.Data.CommandType.StoredProcedure;
                            querytu.CommandText = "SP_INSERE_HISTORICO";
                            querytu.Parameters.Add("@IN_DATAHORA", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
                            querytu.Parameters["@IN_DATAHORA"].Value = a.DataHora;
                            querytu.Parameters.Add("@IN_CRACHA", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 16);
                            // Text values are cut to the procedure's parameter sizes: 16 for the
                            // badge, 1 for the flags and 50 for the error text.
                            querytu.Parameters["@IN_CRACHA"].Value = Ixveren.Functions.CortaString(a.Cracha, 16);
                            querytu.Parameters.Add("@IN_SENTIDO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 1);
                            querytu.Parameters["@IN_SENTIDO"].Value = Ixveren.Functions.CortaString(a.Sentido, 1);
                            querytu.Parameters.Add("@IN_CODHORARIO", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
                            // The same Tabela value is passed both as the schedule code and as the
                            // table.
                            querytu.Parameters["@IN_CODHORARIO"].Value = a.Tabela;
                            querytu.Parameters.Add("@IN_TERMINAL", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
                            querytu.Parameters["@IN_TERMINAL"].Value = vDadosTerminal.Codigo;
                            querytu.Parameters.Add("@IN_ESTADO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 1);
                            querytu.Parameters["@IN_ESTADO"].Value = Ixveren.Functions.CortaString(a.Estado, 1);
                            querytu.Parameters.Add("@IN_MSGERRO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50);
                            querytu.Parameters["@IN_MSGERRO"].Value = Ixveren.Functions.CortaString(Ixveren.Functions.DescreveErro(a.resultado), 50);
                            // For result 58 the described error text is replaced by the two
                            // configured message lines joined together.
                            if (a.resultado == 58)
                            {
                                querytu.Parameters["@IN_MSGERRO"].Value = vConfigGerais.msgNaoGrataL1 + vConfigGerais.msgNaoGrataL2;
                            }
                            querytu.Parameters.Add("@IN_CODPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                            querytu.Parameters["@IN_CODPEDESTRE"].Value = a.CodigoPedestre;
                            querytu.Parameters.Add("@IN_EMPPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                            querytu.Parameters["@IN_EMPPEDESTRE"].Value = a.CodEmpresa;
                            querytu.Parameters.Add("@IN_LOCAL_VISITA", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                            querytu.Parameters["@IN_LOCAL_VISITA"].Value = a.Local_Visita;
                            querytu.Parameters.Add("@IN_TIPOPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 1);
                            // An empty pedestrian type becomes "P". This also changes the caller's
                            // DadosAcesso object.
                            if (a.Tipo_Pedestre == "") a.Tipo_Pedestre = "P";
                            querytu.Parameters["@IN_TIPOPEDESTRE"].Value = Ixveren.Functions.CortaString(a.Tipo_Pedestre, 1);
                            querytu.Parameters.Add("@IN_TIPOACESSO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 6);
                            querytu.Parameters["@IN_TIPOACESSO"].Value = "Acesso";
                            querytu.Parameters.Add("@IN_TABELA", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                            querytu.Parameters["@IN_TABELA"].Value = a.Tabela;
                            querytu.Parameters.Add("@IN_ORIGEM", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1);
                            querytu.Parameters["@IN_ORIGEM"].Value = Ixveren.Functions.CortaString(Origem, 1);
                            querytu.Parameters.Add("@IN_NUMLEITOR", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
                            querytu.Parameters["@IN_NUMLEITOR"].Value = a.outCanalLeitor;
                            querytu.Parameters.Add("@IN_CODVEICULO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                            querytu.Parameters["@IN_CODVEICULO"].Value = a.CodVeiculo;
                            querytu.Parameters.Add("@IN_LIBERADO_MESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1);
                            querytu.Parameters["@IN_LIBERADO_MESTRE"].Value = Ixveren.Functions.CortaString(a.LiberadoMestre, 1);
                            // The access number comes back through this output parameter and
                            // becomes the return value.
                            querytu.Parameters.Add("@OUTNUMACESSO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Direction = System.Data.ParameterDirection.Output; //OUTPUT
                            querytu.ExecuteNonQuery();
                            try
                            {
                                // Setting nTry to 3 ends the do-while after a successful insert.
                                // Reading the output cannot undo that, because its errors are
                                // swallowed.
                                nTry = 3;
                                ret = Ixveren.Functions.StrToIntDef( querytu.Parameters["@OUTNUMACESSO"].Value.ToString(), 0);
                                // Passages with origin "T" are also reported to the monitor
                                // together with their result code.
                                if (Origem == "T")
                                {
                                    Funcoes.InformaMonitor(ret, a.resultado);
                                }
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            querytu.Dispose();
                            querytu = null;
                        }
                }                
                catch (Exception ex)
                {
                    // The first failure is not logged. Only a failure with nTry above 1 reaches
                    // the log in debug mode.
                    if (nTry > 1)
                    {
                        if (debug) frm.AddLog("Erro ao gravar histórico, tentativa:" + nTry.ToString() + " " + ex.ToString());
                    }
                    nTry++;
                }
            } while (nTry <= 2);
            return ret;
        }
        /// <summary>
        /// Validates the access held in vDadosAcesso through SP_LIBERA_ACESSO_PEDESTRE. It copies
        /// the outputs back into vDadosAcesso, runs the optional GymPass and TotalPass checks, and
        /// fills r with the display lines. The result code is returned, and the direction comes
        /// back as text in descsentido and as a number in setido_giro.
        /// </summary>
        public int ProcessaAcesso(ref FirebirdSql.Data.FirebirdClient.FbConnection conn, ref RespostaCatraca r, out string descsentido, out int setido_giro, int codigoBloqueio)
        {
            // 99 means no answer from the procedure. It stays when both attempts fail, and then
            // the output parameters are not copied.
            int ret = 99;
            descsentido = "";
            setido_giro = 0;
            FirebirdSql.Data.FirebirdClient.FbCommand query = new FirebirdSql.Data.FirebirdClient.FbCommand();
            try
            {

                
                // Two attempts. A failure reopens the connection, and a success sets nTry to 3 to
                // leave the loop.
                int nTry = 1;
                do
                {
                    try
                    {
                        query.Connection = conn;
                        query.CommandType = System.Data.CommandType.StoredProcedure;
                        query.CommandText = "SP_LIBERA_ACESSO_PEDESTRE";
                        // Password and retention inputs are fixed: an empty typed password, not
                        // waiting for a password, and not retained.
                        query.Parameters.Add("@INCRACHA", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 16);
                        query.Parameters["@INCRACHA"].Value = vDadosAcesso.Cracha;
                        query.Parameters.Add("@INSENTIDO", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1);
                        query.Parameters["@INSENTIDO"].Value = vDadosAcesso.Sentido;
                        query.Parameters.Add("@INHORARIOPASSAGEM", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
                        query.Parameters["@INHORARIOPASSAGEM"].Value = vDadosAcesso.DataHora;
                        query.Parameters.Add("@INCODTERMINAL", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
                        query.Parameters["@INCODTERMINAL"].Value = vDadosTerminal.Codigo;
                        query.Parameters.Add("@INSENHADIGITADA", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 6);
                        query.Parameters["@INSENHADIGITADA"].Value = "";
                        query.Parameters.Add("@INAGUARDANDOSENHA", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1);
                        query.Parameters["@INAGUARDANDOSENHA"].Value = "N";
                        query.Parameters.Add("@INRETEU", FirebirdSql.Data.FirebirdClient.FbDbType.Char, 1);
                        query.Parameters["@INRETEU"].Value = "N";
                        query.Parameters.Add("@INCANALLEITOR", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt);
                        query.Parameters["@INCANALLEITOR"].Value = vDadosAcesso.inCanalLeitor;
                        query.Parameters.Add("@CODPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@NOMEPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 40).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@EMPPEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@LOCAL_VISITA", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@TIPO_PEDESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 1).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@TIPO_ACESSO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 6).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@TABELA", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Direction = System.Data.ParameterDirection.Output; 
                        query.Parameters.Add("@RESULTADO", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Direction = System.Data.ParameterDirection.Output; 
                        query.Parameters.Add("@OUTSENTIDO", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 1).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@OUT_CODVEICULO", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Direction = System.Data.ParameterDirection.Output;
                        query.Parameters.Add("@LIBERADO_MESTRE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 1).Direction = System.Data.ParameterDirection.Output;
                        query.ExecuteNonQuery();
                        // A null or non-numeric result becomes 99.
                        ret = Ixveren.Functions.StrToIntDef(query.Parameters["@RESULTADO"].Value.ToString(), 99);
                        nTry = 3;
                    }
                    catch
                    {
                        Ixveren.Functions.FinalizeConn(ref conn);
                        conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
                    }
                    nTry++;
                } while (nTry <= 2);
                // A block code from the caller turns an otherwise allowed access (0) into that
                // code. A refusal from the procedure is kept.
                if (codigoBloqueio > 0 && ret == 0) ret = codigoBloqueio;
                if (ret != 99 && query != null)
                {
                    vDadosAcesso.CodigoPedestre = Ixveren.Functions.StrToIntDef(query.Parameters["@CODPEDESTRE"].Value.ToString(), 0);
                    vDadosAcesso.Nome = query.Parameters["@NOMEPEDESTRE"].Value.ToString();
                    vDadosAcesso.CodEmpresa = Ixveren.Functions.StrToIntDef(query.Parameters["@EMPPEDESTRE"].Value.ToString(), 0);
                    vDadosAcesso.Local_Visita = Ixveren.Functions.StrToIntDef(query.Parameters["@LOCAL_VISITA"].Value.ToString(), 0);
                    vDadosAcesso.Tipo_Pedestre = query.Parameters["@TIPO_PEDESTRE"].Value.ToString();
                    vDadosAcesso.Tipo_Acesso = query.Parameters["@TIPO_ACESSO"].Value.ToString();
                    vDadosAcesso.Tabela = Ixveren.Functions.StrToIntDef(query.Parameters["@TABELA"].Value.ToString(), 0);
                    vDadosAcesso.SentidoDedutivo = query.Parameters["@OUTSENTIDO"].Value.ToString();
                    vDadosAcesso.CodVeiculo = Ixveren.Functions.StrToIntDef(query.Parameters["@OUT_CODVEICULO"].Value.ToString(), 0);
                    vDadosAcesso.LiberadoMestre = query.Parameters["@LIBERADO_MESTRE"].Value.ToString();
                }
                vDadosAcesso.resultado = ret;
                // In fitness mode the badge is replaced with the one stored for the resolved
                // pedestrian, so the display and history use the registered badge.
                if (vConfigGerais.iFitness)
                {
                    string crachaResult = RetornaCrachaPedestre(vDadosAcesso.CodigoPedestre, ref conn);
                    if (crachaResult != "" && vDadosAcesso.Cracha != crachaResult)
                        vDadosAcesso.Cracha = crachaResult;
                }
                // The deduced direction becomes display text and a numeric code: E gives ENTRADA
                // and 1, S gives SAIDA and 2, anything else gives ACESSO and 3.
                if (vDadosAcesso.SentidoDedutivo == "E") { descsentido = "ENTRADA"; setido_giro = 1; }
                else if (vDadosAcesso.SentidoDedutivo == "S") { descsentido = "SAIDA"; setido_giro = 2; } else { descsentido = "ACESSO"; setido_giro = 3; }
                // verificar se aluno gympass //
                // -1 - sem verificar //
                // 0 - deu certo //
                // 19 - não achou/erro //
                int _retGP = -1;
                // GymPass runs only for an access that is still allowed. The deduced direction is
                // passed by ref, so the check can turn it into an exit.
                if (vDadosAcesso.resultado == 0 && vConfigGerais.ProcessaGymPass)
                {
                    _retGP = ProcessaAcessoGymPass(vDadosAcesso.CodigoPedestre, ref vDadosAcesso.SentidoDedutivo, ref conn);
                    if(vDadosAcesso.SentidoDedutivo == "S")
                    {
                        descsentido = "SAIDA";
                    }
                }
                // -1 means the pedestrian is not a GymPass member and leaves the result alone. 0
                // keeps the access allowed, and any other value refuses it with 19, both in the
                // record and in the returned code.
                if (_retGP == 0)
                {
                    vDadosAcesso.resultado = 0;
                }
                else if (_retGP != -1)
                {
                    vDadosAcesso.resultado = 19; ret = 19;
                }

                // fim gympass //

                // verificar se aluno Totalpass //
                // -1 - sem verificar //
                // 0 - deu certo //
                // 19 - não achou/erro //
                int _retTP = -1;
                // TotalPass follows the same rules. It runs only if the result is still 0, so a
                // pedestrian already refused by GymPass is not checked again.
                if (vDadosAcesso.resultado == 0 && vConfigGerais.ProcessaTotalPass)
                {
                    _retTP = ProcessaAcessoTotalPass(vDadosAcesso.CodigoPedestre, ref vDadosAcesso.SentidoDedutivo, ref conn);
                    if (vDadosAcesso.SentidoDedutivo == "S")
                    {
                        descsentido = "SAIDA";
                    }
                }
                if (_retTP == 0)
                {
                    vDadosAcesso.resultado = 0;
                }
                else if (_retTP != -1)
                {
                    vDadosAcesso.resultado = 19; ret = 19;
                }

                // fim Totalpass // 

                descsentido = descsentido + " ";
                // The trailing space added to descsentido is part of the text passed here, and
                // ResultadotoString writes the display lines into r.
                Ixveren.Functions.ResultadotoString(ret, vDadosAcesso.Nome, descsentido, vDadosAcesso.Cracha, vConfigGerais.msginadimplencia, ref r);
                // Club mode shows SOCIO where the standard text says ALUNO.
                if (vConfigGerais.iClube && r.linha1 == "ALUNO") r.linha1 = "SOCIO";
                // Result 58 replaces both display lines with the configured message.
                if (ret == 58)
                {
                    r.linha1 = vConfigGerais.msgNaoGrataL1;
                    r.linha2 = vConfigGerais.msgNaoGrataL2;
                }
                return ret;
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog("Erro ao processar acesso: " + ex.ToString());
                return ret;
            }
            finally
            {
                // The command is disposed on every exit. Its output values have already been
                // copied by then.
                query.Dispose();
                query = null;
            }
        }
        /// <summary>
        /// Checks whether a GymPass member may pass. Returns -1 for non-members or an unknown
        /// pedestrian, 0 for an exit or a validated check-in, and 19 otherwise. Each validation
        /// attempt is logged in GYMPASS_ACESSO.
        /// </summary>
        int ProcessaAcessoGymPass(int codPedestre, ref string Sentido, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            int ret = -1;
            try
            {
                if (codPedestre > 0)
                {
                    FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn,
                        "SELECT CODIGO, ALUNO_GYMPASS, GYMPASS_UID FROM PEDESTRES WHERE CODIGO = " + codPedestre);
                    if (reader != null)
                    {
                        if (reader.HasRows)
                        {
                            // A pedestrian counts as a member only when ALUNO_GYMPASS is "S" and a
                            // GymPass UID is stored.
                            if (reader["ALUNO_GYMPASS"].ToString() == "S" && reader["GYMPASS_UID"].ToString() != "")
                            {
                                // Members start as refused and become allowed only on an exit or a
                                // successful validation below.
                                ret = 19;
                                if (Sentido == "A" || Sentido == "I")
                                {
                                    FirebirdSql.Data.FirebirdClient.FbDataReader readerLast = Ixveren.Functions.ExecuteQuery(ref conn,
                                        "select first 1 sentido from historico h where h.pedestre = " + codPedestre.ToString() + " and estado = 'L' order by acesso desc");
                                    if (readerLast != null)
                                    {
                                        if (readerLast.HasRows)
                                        {
                                            if (readerLast["sentido"].ToString() == "E")
                                            {
                                                Sentido = "S";
                                            }
                                            Ixveren.Functions.CloseReader(ref readerLast);
                                        }
                                    }
                                }
                                // Exits return 0 with no external call and no GYMPASS_ACESSO row.
                                if(Sentido == "S")
                                {
                                    return 0;
                                }
                                int gymPassRetCode = 404;
                                string gymPassMsg = "";
                                string product_id = "";
                                string product_desc = "";
                                string _AlunoGymPass_CodErro = "";
                                string _AlunoGymPass_Status = "B";
                                try
                                {
                                    Gympass gymPassResult = new Gympass();
                                    // The asynchronous validation is waited on, so the turnstile
                                    // decision blocks until the service answers or throws.
                                    Task tg = gymPassResult.ValidarGymPass(vConfigGerais.GYMPASS_GYM_NUMBER, vConfigGerais.GYMPASS_BEARER_TOKEN, reader["GYMPASS_UID"].ToString());
                                    tg.Wait();
                                    {
                                        if (gymPassResult.retJson != null)
                                        {
                                            gymPassRetCode = gymPassResult.httpResponseCode;
                                            // Only HTTP 200 with zero reported errors sets the
                                            // error code to "0" and takes the product. For 404 and
                                            // 403 only the service's message is kept.
                                            if (gymPassRetCode == 200)
                                            {
                                                if (gymPassResult.retJson.metadata.errors == 0)
                                                {
                                                    _AlunoGymPass_CodErro = "0";
                                                    gymPassMsg = "Validado com sucesso!";
                                                    product_id = gymPassResult.retJson.results.gym.product.id.ToString();
                                                    product_desc = gymPassResult.retJson.results.gym.product.description;
                                                }
                                            }
                                            else if (gymPassRetCode == 404)
                                            {
                                                if (gymPassResult.retJson.errors[0] != null)
                                                {
                                                    gymPassMsg = gymPassResult.retJson.errors[0].message;
                                                }
                                            }
                                            else if (gymPassRetCode == 403)
                                            {
                                                if (gymPassResult.retJson.Message != null)
                                                {
                                                    gymPassMsg = gymPassResult.retJson.Message;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (debug)
                                    {
                                        frm.AddLog(ex.ToString());
                                    }
                                }
                                // A 200 response without the "0" error code still leaves the
                                // pedestrian refused with status B.
                                if (gymPassRetCode == 200)
                                {
                                    if (Ixveren.Functions.StrToIntDef(_AlunoGymPass_CodErro, -1) == 0)
                                    {
                                        _AlunoGymPass_Status = "L";
                                        ret = 0;
                                    }
                                }
                                // The log row stores the error code (0 on success, -1 otherwise),
                                // the message, status L or B, the terminal, the UID and the
                                // product. The values are quoted through QuotedStr.
                                string cmd = "INSERT INTO GYMPASS_ACESSO (ID, CODALUNO, PERSON_NAME, GYM_TITLE, TRANSACTION_TOKEN, CODE, DESCRIPTION, STATUS, USUARIO, TERMINAL, UID, PRODUCT_ID,PRODUCT_DESC) VALUES (0, " +
                                    codPedestre + "," + QuotedStr("") + "," + QuotedStr("") + "," + QuotedStr("") + "," + Ixveren.Functions.StrToIntDef(_AlunoGymPass_CodErro, -1).ToString() + "," + QuotedStr(gymPassMsg) + ","
                                    + QuotedStr(_AlunoGymPass_Status) + ",null," + vDadosTerminal.Codigo.ToString() + "," + QuotedStr(reader["GYMPASS_UID"].ToString()) + "," + QuotedStr(product_id) + "," + QuotedStr(product_desc) + ")";
                                FirebirdSql.Data.FirebirdClient.FbCommand queryGympass = new FirebirdSql.Data.FirebirdClient.FbCommand();
                                queryGympass.Connection = conn;
                                queryGympass.CommandType = System.Data.CommandType.Text;
                                queryGympass.CommandText = cmd;
                                queryGympass.ExecuteNonQuery();
                            }
                            Ixveren.Functions.CloseReader(ref reader);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                if (debug)
                {
                    frm.AddLog(ex.ToString());
                }
            }
            return ret;

        }
        /// <summary>
        /// Wraps a value as an SQL string literal, treating null as empty and doubling embedded
        /// quotes, so a'b becomes 'a''b'.
        /// </summary>
        string QuotedStr(string v)
        {
            return "'" + (v ?? "").Replace("'", "''") + "'";
        }
        /// <summary>
        /// Rebuilds Usuarios.prv with the badges allowed on this terminal, in Windows-1252
        /// encoding, for the device's local user list. Blocked and non-numeric badges are left out,
        /// and the master badge is added at the end.
        /// </summary>
        public void AtualizaListaCadastral(ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            try
            {
                // The old list is deleted first, so a query that returns no rows leaves no list
                // file at all.
                if (File.Exists(oArquivoLista)) File.Delete(oArquivoLista);
                
                if (vConfigGerais.crachamestre.Trim() != "")
                {
                    // The master badge is padded to 16 digits in the shared settings, so it
                    // matches the stored badge format in the comparison below.
                    vConfigGerais.crachamestre = Ixveren.Functions.LPad(vConfigGerais.crachamestre, 16, '0');
                }
                string cptc = "";
                // The PERMITE_BARRAS, PERMITE_BIOMETRIA and BLOQUEADO columns are selected only
                // with iControl. The code below reads them only under the same condition.
                if (!vConfigGerais.iControl) cptc = "";
                else
                    cptc = "p.PERMITE_BARRAS, p.PERMITE_BIOMETRIA, p.BLOQUEADO, ";
                // Selects pedestrians whose badge has status H and who are linked to this
                // terminal, together with the terminal's biometric requirement.
                FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn,
                    "select distinct p.cracha, p.nome, p.PERMITE_TECLADO_MEGAZ, " + cptc + " pr.exige_biometria2, p.DATA_INICIO_BLOQUEIO, p.DATA_FIM_BLOQUEIO from pedestres p inner join crachas c on p.cracha = " +
                    "c.cracha inner join terminais_pedestres tp on p.codigo = tp.codpedestre left join terminais_proveu pr on tp.codterminal = pr.codterminal where c.status = 'H' and tp.codterminal = " +
                    vDadosTerminal.Codigo.ToString());
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // The writer is created only when rows exist. Each row is handled before
                        // Read is called, so the first row is not skipped.
                        StreamWriter writer = new StreamWriter(this.oArquivoLista, false, System.Text.Encoding.GetEncoding(1252));
                        do
                        {
                            try
                            {
                                string s1 = "";
                                // The first flag is NAO when keyboard entry is allowed, when
                                // barcodes are allowed under iControl, or when the terminal's
                                // EXIGE_BIOMETRIA2 is N. Otherwise it is SIM. The second flag
                                // mirrors keyboard permission.
                                if (reader["PERMITE_TECLADO_MEGAZ"].ToString() == "S" | (cptc != "" && reader["PERMITE_BARRAS"].ToString() == "S") | reader["exige_biometria2"].ToString() == "N") s1 = "NAO"; else s1 = "SIM";
                                if (reader["PERMITE_TECLADO_MEGAZ"].ToString() == "S") s1 += ";SIM"; else s1 += ";NAO";
                                // l decides whether the badge is written. It is cleared by the
                                // iControl blocked flag, by a block period covering today, or by a
                                // badge that does not parse as a number.
                                bool l = true;
                                if (this.vConfigGerais.iControl)
                                {
                                    l = reader["bloqueado"].ToString() != "S";
                                }
                                // The block period is inclusive at both ends and compared on the
                                // date only.
                                if (DateTime.Now.Date >= Ixveren.Functions.StrToDate(reader["DATA_INICIO_BLOQUEIO"].ToString()) && DateTime.Now.Date <= Ixveren.Functions.StrToDate(reader["DATA_FIM_BLOQUEIO"].ToString())) l = false;
                                double nCracha = 0;
                                if (!double.TryParse(reader["cracha"].ToString(), out nCracha))
                                {
                                    l = false;
                                    frm.AddLog("Crachá inválido para o pedestre: " + reader["nome"].ToString() + "(" + reader["cracha"].ToString() + ")");
                                }
                                // The master badge is skipped here and written once after the
                                // loop. A line looks like "<16-digit badge>;<name padded to
                                // 16>;NAO;SIM;0".
                                if (reader["cracha"].ToString() != this.vConfigGerais.crachamestre & l) writer.WriteLine(reader["Cracha"].ToString() + ";" + Ixveren.Functions.RPad(reader["nome"].ToString(), 16, ' ') + ";" + s1 + ";0");
                                
                            }
                            catch (Exception ex)
                            {
                                if (debug) frm.AddLog(ex.ToString());
                            }
                        } while (reader.Read());
                        // The master line is added only when a master badge is set and is not all
                        // zeros. It has a fixed name, fixed flags and 7 as the last field.
                        if (this.vConfigGerais.crachamestre != "" && this.vConfigGerais.crachamestre != null && this.vConfigGerais.crachamestre.PadLeft(16, '0') != "0000000000000000") writer.WriteLine(this.vConfigGerais.crachamestre + ";Mestre          ;NAO;SIM;7");
                        writer.Close();
                        Ixveren.Functions.CloseReader(ref reader);
                    }
                }
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog(ex.ToString());
            }
        }
        /// <summary>
        /// Decides and performs one live release of the turnstile for a badge. With
        /// liberaSemCritica "S" the device is opened without regard to the database answer.
        /// Otherwise ProcessaAcesso decides and its display lines are shown. No history row is
        /// written here.
        /// </summary>
        public void LiberaTerminal(Comunicador com, string vCracha, string sentido, int refeicao, string liberaSemCritica)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            try
            {
                // Device direction codes: 1 for entry (the default), 2 for S and 3 for I. A
                // refusal below uses 0.
                int s = 1;
                if (sentido == "S")
                {
                    s = 2;
                }
                else if (sentido == "I")
                {
                    s = 3;
                }
                LimpaDadosAcesso();
                vDadosAcesso.Cracha = vCracha;
                vDadosAcesso.DataHora = DateTime.Now;
                vDadosAcesso.inCanalLeitor = 0;
                // Club mode reports reader channel 3 to the stored procedure, and all other modes
                // report 0.
                if (vConfigGerais.iClube)
                {
                    vDadosAcesso.inCanalLeitor = 3;
                }
                vDadosAcesso.Sentido = sentido;
                RespostaCatraca r = new RespostaCatraca();
                int codigoBloqueio = 0;
                string descsentido = "";
                // The numeric direction output lands in the local codigoBloqueio, and 0 is passed
                // as the block code, so the procedure's result is not overridden.
                int ret = ProcessaAcesso(ref conn, ref r, out descsentido, out codigoBloqueio, 0);
                if (liberaSemCritica != "S")
                {
                    // A refused access is still sent to the device, with direction 0 and the
                    // refusal text, so the display shows the reason.
                    if (ret != 0)
                    {
                        s = 0;
                        com.ListaEquipamentos[vDadosTerminal.index].LiberarAcesso(s, Ixveren.Functions.Centraliza16(r.linha1), Ixveren.Functions.Centraliza16(r.linha2), vConfigGerais.tempoaguardoterminal);
                    }
                    else
                    {
                        if (sentido == "I") s = 3; else if (sentido == "E"){ s = 1; }else { s = 2; };
                        if (sentido == "E" || sentido == "I")
                        {
                            frm.getMensagemPersonalizada(r, this, ref conn);
                        }
                        vDadosAcesso.Estado = "L";
                        com.ListaEquipamentos[vDadosTerminal.index].LiberarAcesso(s, Ixveren.Functions.Centraliza16(r.linha1), Ixveren.Functions.Centraliza16(r.linha2), vConfigGerais.tempoaguardoterminal);
                    }
                }
                else
                {
                    // Forced release uses fixed texts: ENTRADA LIBERADA for E, ACESSO LIBERADO for
                    // I, and SAIDA LIBERADA for anything else.
                    string L1 = "ENTRADA";
                    string L2 = "LIBERADA";
                    if (sentido == "I")
                    {
                        s = 3;
                        L1 = "ACESSO";
                        L2 = "LIBERADO";
                    }
                    else if (sentido == "E")
                    {
                        s = 1;
                    }
                    else
                    {
                        s = 2;
                        L1 = "SAIDA";
                    };
                    vDadosAcesso.Estado = "L";
                    com.ListaEquipamentos[vDadosTerminal.index].LiberarAcesso(s, Ixveren.Functions.Centraliza16(L1), Ixveren.Functions.Centraliza16(L2), vConfigGerais.tempoaguardoterminal);

                }
                r = null;
            }
            catch (Exception ex) 
            {
                if (debug) frm.AddLog(ex.ToString());
            }
            finally
            {
                Ixveren.Functions.FinalizeConn(ref conn);
            }
        }
        /// <summary>
        /// Writes Digitais.bin in the per-port folder, in the same record layout ImportaDigitaisBin
        /// reads. With IDExcluir or ExcluirInativos it writes zero-template records that ask for
        /// removal. Otherwise it writes the changed Virdi templates of this terminal's pedestrians.
        /// </summary>
        public void GeraArquivoDigitais(int IDExcluir, bool ExcluirInativos)
        {
            BinaryWriter writer = null;
            FirebirdSql.Data.FirebirdClient.FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            try
            {
                // Exclui Arquivo anterior do equipamento //
                if (File.Exists(oDigitasEnviar)) File.Delete(oDigitasEnviar);
                // The user list is also removed, so the folder sent afterwards does not carry an
                // old list.
                if (File.Exists(oArquivoLista)) File.Delete(oArquivoLista);

                // CreateNew is safe here only because the old file was deleted just above. If that
                // delete failed, the open throws and the method ends in the catch.
                writer = new BinaryWriter(File.Open(oDigitasEnviar, FileMode.CreateNew));

                // instancia SDK virdi para converter as digitais
                ReconhecimentoRemoto RRD = new ReconhecimentoRemoto(frm, vConfigBanco.StringConnection, Constantes.ModeloVirdi);
                // The SDK wrapper converts each stored string back into raw template bytes.
                if (RRD == null)
                {
                    frm.AddLog("Erro ao inicializar SDK Virdi");
                    return;
                }
                // The base query selects distinct pedestrians linked to this terminal. The left
                // join keeps pedestrians without fingerprints for the removal modes.
                string sQuery = "SELECT DISTINCT P.CODIGO AS CODPEDESTRE, P.CRACHA FROM PEDESTRES P LEFT JOIN DIGITAIS D ON D.CODPEDESTRE = P.CODIGO INNER JOIN TERMINAIS_PEDESTRES TP ON P.CODIGO = TP.CODPEDESTRE WHERE TP.CODTERMINAL = " + vDadosTerminal.Codigo.ToString();
                bool passou = false;
                // exclusão de digitais //
                if (IDExcluir > 0)
                {
                    // A single pedestrian code means that pedestrian's templates are being
                    // removed.
                    sQuery += " AND P.CODIGO = " + IDExcluir.ToString();
                    passou = true;
                }
                else if (ExcluirInativos)
                {
                    // Inactive pedestrians are removed, except GymPass or TotalPass members when
                    // that integration is on.
                    sQuery += " AND P.ATIVO = 'N'";
                    if (vConfigGerais.ProcessaGymPass)
                    {
                        sQuery += " AND COALESCE(P.ALUNO_GYMPASS, 'N') <> 'S' ";
                    }
                    if (vConfigGerais.ProcessaTotalPass)
                    {
                        sQuery += " AND COALESCE(P.ALUNO_TOTALPASS, 'N') <> 'S' ";
                    }
                    passou = true;
                }
                else
                {
                    // Without a removal mode, only pedestrians with a fingerprint row marked as
                    // changed and a non-null DIGITAL_VIRDI are sent.
                    sQuery += " AND D.ALTERADO = 'S'";
                }
                if (!passou)
                    sQuery += " AND D.DIGITAL_VIRDI IS NOT NULL";
                sQuery += " ORDER BY P.CODIGO";

                // Every template written must be exactly 800 bytes. The same value goes into each
                // record header, removal records included.
                Int16 tfir = 800;

                FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, sQuery);
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        do
                        {
                            // Keeps the form responsive while the loop runs on its thread.
                            Application.DoEvents();
                            long nCracha = 0;
                            // Badges must parse as a number below 999999999 so the (int) cast
                            // below cannot overflow. Other badges are reported and skipped.
                            if (long.TryParse(reader["cracha"].ToString(), out nCracha) && nCracha < 999999999L)
                            {
                                // A removal record is the badge, a count of 0 and the size, with
                                // no template bytes after it.
                                if (ExcluirInativos || IDExcluir > 0)
                                {
                                    // somente exclusão //
                                    frm.ServidorEstacoes.SendMessageToAllClients("11;Excluído digital para o crachá " + nCracha.ToString());
                                    int cracha = (int)nCracha;
                                    writer.Write(cracha);
                                    byte quantidadedeTemplates = 0;
                                    writer.Write(quantidadedeTemplates);
                                    writer.Write(tfir);
                                }
                                else
                                {
                                    // All DIGITAIS rows of the pedestrian are converted, not only
                                    // the changed ones, so the device receives the full set for
                                    // that badge.
                                    FirebirdSql.Data.FirebirdClient.FbDataReader reader2 = Ixveren.Functions.ExecuteQuery(ref conn,
                                    "SELECT CODIGO, DIGITAL_VIRDI, CODDEDO, CODPEDESTRE FROM DIGITAIS WHERE CODPEDESTRE = " + reader["codpedestre"].ToString());
                                    if (reader2 != null)
                                    {
                                        if (reader2.HasRows)
                                        {
                                            frm.ServidorEstacoes.SendMessageToAllClients("11;Gerando digitais para o crachá " + nCracha.ToString());
                                            byte nroFirs = 0;
                                            List<byte[]> lFirs = new List<byte[]>();
                                            do
                                            {
                                                byte[] fp = RRD.FirToTemplate(reader2["DIGITAL_VIRDI"].ToString());
                                                if (fp != null)
                                                {
                                                    // Templates that fail conversion or are not exactly
                                                    // 800 bytes are dropped. A badge with none left gets
                                                    // no record at all, so it is neither updated nor
                                                    // removed.
                                                    if (fp.Length == tfir)
                                                    {
                                                        nroFirs++;
                                                        lFirs.Add(fp);
                                                    }
                                                }

                                            } while (reader2.Read());
                                            if (nroFirs > 0 && nroFirs == lFirs.Count)
                                            {
                                                int cracha = (int)nCracha;
                                                writer.Write(cracha);
                                                writer.Write(nroFirs);
                                                writer.Write(tfir);
                                                foreach (byte[] fir in lFirs)
                                                {
                                                    writer.Write(fir);
                                                }
                                            }
                                            Ixveren.Functions.CloseReader(ref reader2);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                frm.ServidorEstacoes.SendMessageToAllClients("11;Crachá inválido para cadastro biométrico: " + reader["cracha"].ToString());
                            }
                        } while (reader.Read());
                        Ixveren.Functions.CloseReader(ref reader);
                    }
                }
                // Only the reference is cleared. The writer and the connection are closed in the
                // finally block.
                RRD = null;
            }
            catch (Exception ex)
            {
                if (debug) frm.AddLog("Erro ao gerar arquivo de digitais: " + ex.ToString());
            }
            finally
            {
                Ixveren.Functions.FinalizeConn(ref conn);
                if (writer != null)
                    writer.Close();
            }
        }
        /// <summary>
        /// Linear search for v among the keys. A null array gives false.
        /// </summary>
        public bool keyExists(KeyValuePair<string,string>[] l, string v)
        {
            if(l != null)
            {
                foreach(KeyValuePair<string, string> entry in l)
                {
                    if(entry.Key.ToString() == v)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sends CAMA_PROVEU templates to a terminal user by user through biometric management, or
        /// removes templates of one pedestrian or of inactive ones. Selection follows the same
        /// rules as GeraArquivoDigitais, and progress goes to all clients.
        /// </summary>
        public void Envia_Remove_DigitaisProveu2(int idExcluir, bool excluirInativos, Proveu.Comunicador.Comunicador com)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            try
            {
                frm.ServidorEstacoes.SendMessageToAllClients("11;Gerando lista de digitais para o Terminal " + vDadosTerminal.Codigo.ToString());
                Application.DoEvents();
                // Same selection as GeraArquivoDigitais, with CAMA_PROVEU in place of
                // DIGITAL_VIRDI for the changed-templates case.
                string sQuery = "SELECT DISTINCT P.CODIGO AS CODPEDESTRE, P.CRACHA FROM PEDESTRES P LEFT JOIN DIGITAIS D ON D.CODPEDESTRE = P.CODIGO INNER JOIN TERMINAIS_PEDESTRES TP ON P.CODIGO = TP.CODPEDESTRE WHERE TP.CODTERMINAL = " + vDadosTerminal.Codigo.ToString();
                bool passou = false;
                // exclusão de digitais //
                if (idExcluir > 0)
                {
                    sQuery += " AND P.CODIGO = " + idExcluir.ToString();
                    passou = true;
                }
                else if (excluirInativos)
                {
                    sQuery += " AND P.ATIVO = 'N'";
                    if (vConfigGerais.ProcessaGymPass)
                    {
                        sQuery += " AND COALESCE(P.ALUNO_GYMPASS, 'N') <> 'S' ";
                    }
                    if (vConfigGerais.ProcessaTotalPass)
                    {
                        sQuery += " AND COALESCE(P.ALUNO_TOTALPASS, 'N') <> 'S' ";
                    }
                    passou = true;
                }
                else
                {
                    sQuery += " AND D.ALTERADO = 'S'";
                }
                if (!passou)
                    sQuery += " AND D.CAMA_PROVEU IS NOT NULL";
                sQuery += " ORDER BY P.CODIGO";                
                FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, sQuery);
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // iniciar serviço //
                        int ret = com.ListaEquipamentos[vDadosTerminal.index].AtivarGerencimentoBiometrico();
                        // An activation error ends the method before any badge is handled.
                        if (ret != 0)
                        {
                            frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao inicializar gerenciador biométrico. Erro:" + ret.ToString());
                            return;
                        }
                        KeyValuePair<string, string>[] lVer = null;
                        // The device user list is fetched only for removal, so that only badges
                        // the terminal knows are deleted.
                        if (idExcluir > 0 | excluirInativos)
                        {
                            ret = com.ListaEquipamentos[vDadosTerminal.index].ListarUsuariosBiometria(out lVer);
                        }

                        do
                        {
                            // The device keys badges without leading zeros, so "0000000000012345"
                            // is sent as "12345".
                            string nCracha = reader["cracha"].ToString().TrimStart(new Char[] { '0' });
                            Application.DoEvents();
                            if (idExcluir > 0 | excluirInativos)
                            {
                                // Badges not on the device are skipped silently.
                                if(keyExists(lVer,nCracha))
                                {
                                    ret = com.ListaEquipamentos[vDadosTerminal.index].ExcluirTemplatesUsuario(nCracha);
                                    if (ret != 0)
                                    {
                                        string msgDeg = "";
                                        if (ret == 135) msgDeg = "Modo de degerenciamento desativado. ";
                                        frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao excluir digital do crachá " + nCracha + " " + msgDeg + " Erro: " + ret.ToString());
                                    }
                                    else
                                    {
                                        frm.ServidorEstacoes.SendMessageToAllClients("11;Excluído digitais do crachá " + nCracha);
                                    }
                                }
                            }
                            else
                            {
                                // All non-empty CAMA_PROVEU strings of the pedestrian are sent
                                // together in one call.
                                FirebirdSql.Data.FirebirdClient.FbDataReader reader2 = Ixveren.Functions.ExecuteQuery(ref conn,
                               "SELECT CODIGO, CAMA_PROVEU, CODDEDO, CODPEDESTRE FROM DIGITAIS WHERE CODPEDESTRE = " + reader["codpedestre"].ToString() + " AND CAMA_PROVEU IS NOT NULL");
                                if (reader2 != null)
                                {
                                    if (reader2.HasRows)
                                    {
                                        List<string> templates = new List<string>();
                                        do
                                        {
                                            if(reader2["CAMA_PROVEU"].ToString() != "")
                                                templates.Add(reader2["CAMA_PROVEU"].ToString());
                                        } while (reader2.Read());
                                        string[] arquivos = templates.ToArray();
                                        if (arquivos.Count() > 0)
                                        {
                                            // Code 135 gets a note that the management mode is
                                            // off. Other nonzero codes report only the code.
                                            ret = com.ListaEquipamentos[vDadosTerminal.index].GravarTemplatesUsuario(nCracha, ref arquivos);
                                            if (ret != 0)
                                            {
                                                string msgDeg = "";
                                                if (ret == 135) msgDeg = "Modo de degerenciamento desativado. ";
                                                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao enviar digitais do crachá " + nCracha + " " + msgDeg + " Erro: " + ret.ToString());
                                            }
                                            else
                                            {
                                                frm.ServidorEstacoes.SendMessageToAllClients("11;Digitais do crachá " + nCracha + " enviadas com sucesso");
                                                Application.DoEvents();
                                            }
                                        }

                                        Ixveren.Functions.CloseReader(ref reader2);
                                    }
                                }
                            }
                        } while (reader.Read());
                        // fim serviço //
                        ret = com.ListaEquipamentos[vDadosTerminal.index].DesativarGerencimentoBiometrico();
                    }
                }
                // Sent after the badge loop, with a short pause before the completion message.
                Ixveren.Functions.CloseReader(ref reader);
                System.Threading.Thread.Sleep(100);
                frm.ServidorEstacoes.SendMessageToAllClients("11;Procedimento concluído no Terminal " + vDadosTerminal.Codigo.ToString());

            }
            catch (Exception ex)
            {
                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao enviar digitais para o Terminal " + vDadosTerminal.Codigo.ToString());
                if (debug) frm.AddLog(ex.Message);
            }
            Ixveren.Functions.FinalizeConn(ref conn);
        }
        /// <summary>
        /// Sends fingerprints by file. It clears the per-port folder, writes Digitais.bin through
        /// GeraArquivoDigitais, then pushes a fresh configuration through AtualizaConfiguracoes
        /// without a user list. Errors are broadcast, and their text is logged only in debug mode.
        /// </summary>
        public void Envia_Remove_DigitaisProveu(int idExcluir, bool excluirInativos, Proveu.Comunicador.Comunicador com)
        {
            try
            {
                // Clearing first means the folder passed to the device holds only the files
                // written by this call.
                ApagaArquivosOffLine();
                frm.ServidorEstacoes.SendMessageToAllClients("11;Gerando arquivo de digitais para o Terminal " + vDadosTerminal.Codigo.ToString());
                Application.DoEvents();
                // gerar arquivo digitais a ser enviado para o terminal //
                GeraArquivoDigitais(idExcluir, excluirInativos);
                frm.ServidorEstacoes.SendMessageToAllClients("11;Enviando digitais para o Terminal " + vDadosTerminal.Codigo.ToString());
                Application.DoEvents();
                // atualizar configurações //
                string reta = AtualizaConfiguracoes(com, false, false, false);
                // A non-empty result, whether success or error text, is forwarded to all clients.
                if (reta != "")
                {
                    frm.ServidorEstacoes.SendMessageToAllClients("11;" + reta);
                }
                Thread.Sleep(100);
                frm.ServidorEstacoes.SendMessageToAllClients("11;Procedimento concluído no Terminal " + vDadosTerminal.Codigo.ToString());
            }
            catch (Exception ex)
            {
                frm.ServidorEstacoes.SendMessageToAllClients("11;Erro ao enviar digitais para o Terminal " + vDadosTerminal.Codigo.ToString());
                if (debug) frm.AddLog(ex.Message);
            }
        }
        /// <summary>
        /// Rewrites Configuracao.ini from this terminal's TERMINAIS_PROVEU row, optionally rebuilds
        /// the user list, and hands the per-port folder to AtualizarEquipamento, retrying with a
        /// reconnect. Returns the success or error text logged, or "" when there is no
        /// configuration row.
        /// </summary>
        public string AtualizaConfiguracoes(Proveu.Comunicador.Comunicador com, bool exibeForm, bool atualizarLista, bool apagaArquivos)
        {
            string ret = "";
            if(apagaArquivos) ApagaArquivosOffLine();
            FirebirdSql.Data.FirebirdClient.FbConnection conn = Funcoes.NewFBConnection(vConfigBanco.StringConnection, frm);
            // SELECT * is read by column name below, so renaming a column in TERMINAIS_PROVEU
            // breaks the matching INI key.
            FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn, "SELECT * FROM TERMINAIS_PROVEU WHERE CODTERMINAL = " + vDadosTerminal.Codigo.ToString());
            if (reader != null)
            {
                if (reader.HasRows)
                {
                    // The INI file is written key by key into the per-port folder.
                    // ApagaArquivosOffLine deletes it when apagaArquivos is set.
                    Ini.IniFile ini = new Ini.IniFile(oArquivoConfig);
                    ini.IniWriteValue("ParametrosGerais", "SenhaEquipamento", reader["SENHA"].ToString());
                    ini.IniWriteValue("ParametrosGerais", "ListaCadastral", Ixveren.Functions.ProveuBoolean(reader["HAB_LISTACADASTRAL"].ToString()));
                    ini.IniWriteValue("ParametrosGerais", "HabilitaDigitacao", Ixveren.Functions.ProveuBoolean(reader["HAB_TECLADO"].ToString()));
                    // EXIGE_BIOMETRIA2 maps S to LISTA and N to NAO. Any other value, an empty one
                    // included, gives REMOTO.
                    if (reader["EXIGE_BIOMETRIA2"].ToString() == "S") ini.IniWriteValue("ParametrosGerais", "ExigeBiometria", "LISTA");
                    else if (reader["EXIGE_BIOMETRIA2"].ToString() == "N") ini.IniWriteValue("ParametrosGerais", "ExigeBiometria", "NAO");
                    else ini.IniWriteValue("ParametrosGerais", "ExigeBiometria", "REMOTO");
                    if (reader["MODO_BIOMETRIA"].ToString() == "1:N") ini.IniWriteValue("ParametrosGerais", "ModoBiometria1N", "SIM");
                    else ini.IniWriteValue("ParametrosGerais", "ModoBiometria1N", "NAO");
                    ini.IniWriteValue("ParametrosGerais", "OcultaDigitosTeclado", Ixveren.Functions.ProveuBoolean(reader["OCULTA_DIGITOS"].ToString()));
                    ini.IniWriteValue("ParametrosGerais", "SentidoEntrada", reader["SENTIDO_ENTRADA"].ToString());
                    ini.IniWriteValue("ParametrosGerais", "LiberarUsuarios", reader["LIBERAR_USUARIO"].ToString());
                    ini.IniWriteValue("ParametrosGerais", "GravacaoRegistros", reader["GRAVACAO_REGISTROS"].ToString());
                    ini.IniWriteValue("ParametrosGerais", "ManterBracoLiberado", reader["MANTER_BRACO_LIBERADO"].ToString());
                    ini.IniWriteValue("ParametrosGerais", "MemoriaCheia", reader["MEMORIA_CHEIA"].ToString());
                    // Time values are left-padded to two digits, so "5" is written as "05".
                    ini.IniWriteValue("ParametrosGerais", "TimeoutLiberacao", reader["TEMPO_LIBERACAO"].ToString().PadLeft(2, '0'));
                    ini.IniWriteValue("ParametrosGerais", "AposTimeout", reader["APOS_TIMEOUT"].ToString());
                    ini.IniWriteValue("ParametrosGerais", "TempoAcessoLiberado", reader["TEMPO_ACESSO"].ToString().PadLeft(2, '0'));
                    ini.IniWriteValue("ParametrosGerais", "ReconhecimentoRemotoDigital", Ixveren.Functions.ProveuBoolean(reader["DIGITAL_REMOTO"].ToString()));
                    ini.IniWriteValue("Cracha", "NumeroDigitosCracha", reader["DIGITOS_CRACHA"].ToString());
                    ini.IniWriteValue("Cracha", "TipoLeitor", reader["TIPO_LEITOR"].ToString());
                    ini.IniWriteValue("Cracha", "TipoCodigoCracha", reader["CODIFICACAO_CRACHA"].ToString());
                    ini.IniWriteValue("Cracha", "DigitoVerificador", reader["DIGITO_VERIFICADO"].ToString());
                    ini.IniWriteValue("Cracha", "ValidaQuantidadeDigitos", Ixveren.Functions.ProveuBoolean(reader["VALIDA_DIGITOS"].ToString()));
                    ini.IniWriteValue("Cracha", "MascaraCracha", reader["MASCARA_CRACHA"].ToString());
                    // When summer time is off, both dates are written as 00/00 instead of the
                    // stored dates.
                    if (reader["HAB_VERAO"].ToString() != "S")
                    {
                        ini.IniWriteValue("HorarioVerao", "InicioVerao", "00/00");
                        ini.IniWriteValue("HorarioVerao", "FimVerao", "00/00");
                    }
                    else
                    {
                        ini.IniWriteValue("HorarioVerao", "InicioVerao", reader["INICIO_VERAO"].ToString());
                        ini.IniWriteValue("HorarioVerao", "FimVerao", reader["FIM_VERAO"].ToString());
                    }
                    ini.IniWriteValue("Perifericos", "Leitor1", reader["LEITOR_CRACHA1"].ToString());
                    ini.IniWriteValue("Perifericos", "Leitor2", reader["LEITOR_CRACHA2"].ToString());
                    ini.IniWriteValue("Perifericos", "Biometria1", reader["BIOMETRIA1"].ToString());
                    ini.IniWriteValue("Perifericos", "Biometria2", reader["BIOMETRIA2"].ToString());
                    ini.IniWriteValue("Perifericos", "Teclado", reader["TECLADO"].ToString());
                    // atualizar o arquivo de configuração antes de atualizar lista cadastral //
                    // Pois o arquivo config indica se a lista ficará desligada //

                    if (File.Exists(oArquivoLista)) File.Delete(oArquivoLista);
                    // The list is rebuilt only when the terminal has it enabled and the caller
                    // asked for it. Otherwise the folder goes out without Usuarios.prv.
                    if (reader["HAB_LISTACADASTRAL"].ToString() == "S" & atualizarLista) AtualizaListaCadastral(ref conn);

                    // The device receives the whole per-port folder. Codes 0 and 103 are both
                    // accepted as success below.
                    int cod = com.ListaEquipamentos[vDadosTerminal.index].AtualizarEquipamento(oFolderArquivos, exibeForm);


                    int nTry = 0;
                    // Up to three retries, each reconnecting with the new password from SENHA,
                    // waiting 2 seconds and sending again.
                    if (cod != 0 && cod != 103)
                    {
                        while (nTry < 3 && cod != 0 && cod != 103)
                        {
                            com.ListaEquipamentos[vDadosTerminal.index].Conectar(reader["SENHA"].ToString());
                            System.Threading.Thread.Sleep(2000);
                            cod = com.ListaEquipamentos[vDadosTerminal.index].AtualizarEquipamento(oFolderArquivos, exibeForm);
                            nTry++;
                        }
                    }

                    if (cod == 0 || cod == 103)
                    {
                        ret = "Terminal " + vDadosTerminal.Codigo.ToString() + " atualizado com sucesso!";
                        frm.AddLog(ret);
                        // After a successful update the current password is copied into
                        // SENHA_ANTERIOR, so the two columns match until the password changes
                        // again.
                        if (reader["SENHA"].ToString() != reader["SENHA_ANTERIOR"].ToString())
                        {
                            try
                            {
                                FirebirdSql.Data.FirebirdClient.FbCommand query = new FirebirdSql.Data.FirebirdClient.FbCommand();
                                query.Connection = conn;
                                query.CommandText = "UPDATE TERMINAIS_PROVEU SET SENHA_ANTERIOR = SENHA WHERE CODTERMINAL = " + vDadosTerminal.Codigo.ToString();
                                query.ExecuteNonQuery();
                                query.Dispose();
                                query = null;
                            }
                            catch (Exception ex)
                            {
                                frm.AddLog("Erro ao atualizar senha para o terminal " + vDadosTerminal.Codigo.ToString());
                                if (debug) frm.AddLog(ex.ToString());
                            }
                        }
                    }
                    else
                    {
                        // error
                        if (exibeForm) Ixveren.Functions.InformaErro("Erro ao atualizar equipamento:" + Environment.NewLine + Funcoes.getDescErro(cod));
                        // The failure text is returned and logged. A message box is shown only
                        // when exibeForm is set.
                        ret = "Erro ao atualizar equipamento: " + Funcoes.getDescErro(cod);
                        frm.AddLog(ret);
                    }
                    Ixveren.Functions.CloseReader(ref reader);
                }
            }
            // The connection is released on both paths, and also when the query returned no
            // configuration row.
            Ixveren.Functions.FinalizeConn(ref conn);
            return ret;
        }
        /// <summary>
        /// Deletes the three per-port files. The shared DigitaisExportadas.bin at the executable
        /// root is left in place.
        /// </summary>
        public void ApagaArquivosOffLine()
        {
            if (File.Exists(oArquivoLista)) File.Delete(oArquivoLista);
            if (File.Exists(oArquivoConfig)) File.Delete(oArquivoConfig);
            if (File.Exists(oDigitasEnviar)) File.Delete(oDigitasEnviar);
        }

        /// <summary>
        /// Checks whether a TotalPass member may pass. Returns -1 for non-members, 0 for an exit or
        /// a final HTTP 200, and 19 otherwise. Each validation attempt is logged in
        /// TOTALPASS_ACESSO.
        /// </summary>
        int ProcessaAcessoTotalPass(int codPedestre, ref string Sentido, ref FirebirdSql.Data.FirebirdClient.FbConnection conn)
        {
            int ret = -1;
            try
            {
                if (codPedestre > 0)
                {
                    FirebirdSql.Data.FirebirdClient.FbDataReader reader = Ixveren.Functions.ExecuteQuery(ref conn,
                        "SELECT CODIGO, ALUNO_TOTALPASS, CPF FROM PEDESTRES WHERE CODIGO = " + codPedestre);
                    if (reader != null)
                    {
                        if (reader.HasRows)
                        {
                            // A pedestrian counts as a member only when ALUNO_TOTALPASS is "S" and
                            // a CPF is stored.
                            if (reader["ALUNO_TOTALPASS"].ToString() == "S" && reader["CPF"].ToString() != "")
                            {
                                ret = 19;
                                // Same exit inference as the GymPass check: for A and I, a last
                                // released passage that was an entry turns this one into an exit,
                                // which returns 0 without a call.
                                if (Sentido == "A" || Sentido == "I")
                                {
                                    FirebirdSql.Data.FirebirdClient.FbDataReader readerLast = Ixveren.Functions.ExecuteQuery(ref conn,
                                        "select first 1 sentido from historico h where h.pedestre = " + codPedestre.ToString() + " and estado = 'L' order by acesso desc");
                                    if (readerLast != null)
                                    {
                                        if (readerLast.HasRows)
                                        {
                                            if (readerLast["sentido"].ToString() == "E")
                                            {
                                                Sentido = "S";
                                            }
                                            Ixveren.Functions.CloseReader(ref readerLast);
                                        }
                                    }
                                }
                                if (Sentido == "S")
                                {
                                    return 0;
                                }
                                int httpStatus = 0;
                                int chekInId = 0;
                                string totalpassEndPoint = "";
                                string totalpassCreateAt = "";
                                string totalPassMsgErro = "";
                                string totalpassBody = "";
                                string totalpassRet = "B";
                                try
                                {
                                    Totalpass totalpassResult = new Totalpass();
                                    // The check-in lookup is waited on synchronously with the
                                    // configured API key and serial number.
                                    Task tg = totalpassResult.ValidarTotalPass(vConfigGerais.Chave_api, vConfigGerais.Nserie, reader["CPF"].ToString());
                                    tg.Wait();
                                    if(totalpassResult.retJson != null)
                                    {
                                        httpStatus = totalpassResult.httpResponseCode;
                                        if(httpStatus == 200)
                                        {
                                            // The first returned check-in supplies the id,
                                            // endpoint, creation time and body when its id is
                                            // positive.
                                            if(totalpassResult.retJson.Data[0].Id > 0)
                                            {
                                                chekInId = totalpassResult.retJson.Data[0].Id;
                                                totalpassEndPoint = totalpassResult.retJson.Data[0].Endpoint.ToString();
                                                totalpassCreateAt = totalpassResult.retJson.Data[0].Created_at.ToString();
                                                totalpassBody = totalpassResult.retJson.Data[0].Body.ToString();                                                
                                            }
                                            // Calling the endpoint updates httpStatus. A 422 keeps
                                            // the service's error message, a 200 clears it, and
                                            // any other status gets a generic failure text.
                                            if (totalpassEndPoint != "")
                                            {
                                                Task tg2 = totalpassResult.ValidarEndpoint(totalpassEndPoint);
                                                tg2.Wait();
                                                httpStatus = totalpassResult.httpResponseCode;
                                                if (httpStatus == 422)
                                                {
                                                    totalPassMsgErro = totalpassResult.retJson.Errors[0].Source.Message.ToString();
                                                }
                                                else if(httpStatus == 200)
                                                {
                                                    totalPassMsgErro = "";
                                                }
                                                else
                                                {
                                                    totalPassMsgErro = "Não foi possível realizar o checkin.";
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (debug)
                                    {
                                        frm.AddLog(ex.ToString());
                                    }
                                }
                                // Only the last HTTP status decides. A first 200 with no endpoint
                                // also allows the pass.
                                if (httpStatus == 200)
                                {
                                    totalpassRet = "L";
                                    ret = 0;
                                }
                                // The log row records the check-in id, the endpoint, the creation
                                // time, the HTTP status, the status L or B, the returned body and
                                // the error text. The text values are quoted through QuotedStr.
                                string cmd = "INSERT INTO TOTALPASS_ACESSO (ID, CODALUNO, TERMINAL, ENDPOINT, CREATED_AT, ID_RETORNO, CODIGO, STATUS, USUARIO, RETORNO, MSGERRO) VALUES (0, " +
                                    codPedestre + "," + vDadosTerminal.Codigo.ToString() + "," + QuotedStr(totalpassEndPoint) + "," + QuotedStr(totalpassCreateAt) + "," + chekInId.ToString() + "," + httpStatus.ToString() + "," + QuotedStr(totalpassRet)
                                    + ",null," + QuotedStr(totalpassBody) + "," + QuotedStr(totalPassMsgErro) + ")";
                                FirebirdSql.Data.FirebirdClient.FbCommand queryTotalpass = new FirebirdSql.Data.FirebirdClient.FbCommand();
                                queryTotalpass.Connection = conn;
                                queryTotalpass.CommandType = System.Data.CommandType.Text;
                                queryTotalpass.CommandText = cmd;
                                queryTotalpass.ExecuteNonQuery();                                
                            }
                            Ixveren.Functions.CloseReader(ref reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (debug)
                {
                    frm.AddLog(ex.ToString());
                }
            }
            return ret;
        }

    }


}
