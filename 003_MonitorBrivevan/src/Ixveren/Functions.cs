/*
 * Static helpers for the monitor: fixed-width text formatting for 16-column two-line displays,
 * lenient parsing with defaults, message boxes, WinForms control helpers and Firebird data access.
 * The database helpers share one pattern. ExecuteQuery runs a query on a connection passed by ref
 * and by default leaves the reader on its first row. The caller reads values from it and then
 * hands it to CloseReader. Because the connection is passed by ref, a failed query can replace the
 * caller's connection with a freshly opened one. ResultadotoString maps an access result code onto
 * a RespostaCatraca, whose two lines are centered to 16 characters by Centraliza.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Ixveren;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;

namespace Ixveren
{
    public static class Functions
    {
        // ifthen com tipo string
        public static string IfThen(bool b, string sTrue, string sFalse = "")
        {
            if (b) return sTrue;
            return sFalse;
        }

        /// <summary>
        /// Fixes s at exactly size characters. Longer input keeps its first size characters and
        /// shorter input is filled on the right, so RPad("AB", 4, '.') gives "AB..". A null s
        /// throws on the Length check.
        /// </summary>
        public static string RPad(string s, int size, char completarcom = ' ')
        {
            if (s.Length > size)
            {
                return s.Substring(0, size);
            }
            else
            {
                return s.PadRight(size, completarcom);
                }
        }

        /// <summary>
        /// Truncates like RPad but fills on the left, with '0' by default. LPad("42", 5) gives
        /// "00042", and LPad("123456", 4) gives "1234", which keeps the leading digits rather than
        /// the trailing ones.
        /// </summary>
        public static string LPad(string s, int size, char completarcom = '0')
        {
            if (s.Length > size)
            {
                return s.Substring(0, size);
            }
            else
            {
                return s.PadLeft(size, completarcom);
            }
        }
        /// <summary>
        /// Lets nullable database or UI values be concatenated without a null check, since null
        /// becomes the empty string.
        /// </summary>
        public static string NullToString(object Value)
        {
            if (Value == null) return "";

            return Value.ToString();
        }

        public static string Centraliza(string s, int tamanho) //centraliza string, pode ser utilizado para displays
        {
            if (s.Length > tamanho)
            {
                return s.Substring(0, tamanho);
            }
            else
            {
                // Integer division puts the odd spare column on the right. For "ABC" in 16, n = 6;
                // six leading spaces make 9 characters, and RPad adds the remaining 7.
                int n = (tamanho - s.Length) / 2;
                string sp = "";
                for (int i = 0; i <= (n - 1); i++)
                    sp += " ";
                s = sp + s;
                s = Functions.RPad(s, tamanho, ' ');
                return s;
            }
        }

        /// <summary>
        /// Width 16 matches the display line length used by ResultadotoString and RespostaCatraca.
        /// </summary>
        public static string Centraliza16(string s)
        {
            return Centraliza(s, 16);
        }

        /// <summary>
        /// Compares case-insensitively under the current culture. Two nulls compare equal, and a
        /// null against a non-null string compares unequal.
        /// </summary>
        public static bool comparaStr(string strComp, string strOrig)
        {
            return String.Equals(strComp, strOrig, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the position of p among the raw command-line arguments, or -1 when it is absent.
        /// Index 0 holds the program path, so user arguments start at 1. Matching is
        /// case-insensitive via comparaStr, and a caller can read the option's value at the
        /// returned index plus one.
        /// </summary>
        public static int GetidxParam(string p)
        {
            var args = Environment.GetCommandLineArgs();
            for (int i = 0; i <= args.Count() - 1; i++)
            {
                if ((comparaStr(args[i], p)))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sends one ICMP echo with the default timeout and returns true only on a Success status.
        /// Any exception, such as an unresolvable host name, yields false instead of propagating.
        /// </summary>
        public static bool PingHost(string h)
        {
            try
            {
                Ping p = new Ping();
                PingReply r;
                r = p.Send(h);
                return r.Status.ToString().Equals("Success");
            }
            catch
            {
                return false;
            }
        }

        public static void Informa(string msg)
        {
            MessageBox.Show(msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public static void InformaErro(string msg)
        {
            // ServiceNotification shows the box on the active desktop even when no user is logged
            // on. The box uses the same caption as Informa but a Hand icon.
            MessageBox.Show(msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }
        public static bool Pergunta(string msg)
        {

            DialogResult dr = MessageBox.Show(msg, "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Only a Yes answer returns true.
            return object.Equals(dr, System.Windows.Forms.DialogResult.Yes);
        }

        public static int StrToIntDef(string s, int @default)
        {
            int i;
            if (int.TryParse(s, out i)) return i;
            return @default;
        }

        public static DateTime? StrToIntDef(string s, DateTime? @default)
        {
            DateTime d;
            if (DateTime.TryParse(s, out d)) return (DateTime?)d;
            return (DateTime?)@default;
        }

        /// <summary>
        /// DateTime.MinValue stands for an unparsable string, so callers test for it rather than
        /// catching an exception.
        /// </summary>
        public static DateTime StrToDate(string s)
        {
            DateTime d;
            if (DateTime.TryParse(s, out d)) return (DateTime)d;
            return DateTime.MinValue;
        }

        public static Bitmap ByteToImage(Byte[] blob)
        {
            // The whole blob is copied into a fresh stream, which is rewound to position 0 so the
            // Bitmap decoder reads from the first byte.
            MemoryStream mStream = new MemoryStream();
            Byte[] pData = blob;
            mStream.Write(pData, 0, Convert.ToInt32(pData.Length));
            mStream.Position = 0;
            // A copy, as the bitmap read from the stream needs it open for as long as it lives.
            Bitmap bm;
            using (Bitmap read = new Bitmap(mStream, false)) bm = new Bitmap(read);
            // The stream is disposed only after the copy exists, because the copy no longer
            // depends on it.
            mStream.Dispose();
            return bm;
        }

        /// <summary>
        /// Scans linearly and returns the first item whose subitem at column matches s exactly and
        /// case-sensitively, or null if none does. Each visited item must have a subitem at index
        /// column, or the indexer throws.
        /// </summary>
        public static ListViewItem ListViewLocate(ListView lstView, int column, string s)
        {
            foreach (ListViewItem i in lstView.Items)
            {
                var sub = i.SubItems[column];
                if (sub.Text == s)
                {
                    return i;
                }
            }

            return null;
        }

        /// <summary>
        /// Recurses depth-first through every descendant of con and changes Enabled only on
        /// Buttons. Panels and other non-button controls keep their own Enabled state.
        /// </summary>
        public static void ButtonsEnDe(Control con, bool estado)
        {
            Button b;

            foreach (Control c in con.Controls)
            {
                ButtonsEnDe(c, estado);
            }

            b = con as Button;

            if (b != null)
            {
                con.Enabled = estado;
            }
        }

        /// <summary>
        /// Returns the directory of the entry executable with a trailing backslash, so file names
        /// can be appended directly.
        /// </summary>
        public static string getExePath()
        {
            return (Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\");
        }

        /// <summary>
        /// GEN_ID with step 1 advances the named Firebird generator and returns its new value in
        /// the single row of RDB$DATABASE. ExecuteQuery has already moved the reader onto that row.
        /// The result is 0 when no reader comes back or the value is not an integer.
        /// </summary>
        public static int IncrementaFromGenarator(ref FbConnection con, string gen_name)
        {
            FbDataReader r;
            r = ExecuteQuery(ref con, "SELECT GEN_ID(" + gen_name + ",1) FROM RDB$DATABASE");

            if (r != null)
                if (r.HasRows)
                {
                    int retorno = StrToIntDef(r[0].ToString(), 0);
                    CloseReader(ref r);
                    return retorno;
                }
            return 0;
        }

        //funçao que retorna a quantidade de digitais salvas no banco de dados
        public static int ContaDigitais(ref FbConnection conn)
        {
            // Any failure, including a query that returns no reader, leaves the count at 0.
            // Callers therefore cannot tell an empty digitais table from a database error.
            int qt = 0;

            try
            {
                FbDataReader r;
                r = ExecuteQuery(ref conn, "select count(codigo) as total from digitais");

                if ((r != null) && r.HasRows)
                {
                    qt = StrToIntDef(r["total"].ToString(), 0);
                }

                CloseReader(ref r);
            }
            catch
            { }

            return qt;
        }

        //funçao que retorna a quantidade de digitais que a plataforma pode receber automaticamente
        public static int GetTotalDigitaisRRD(ref FbConnection conn, bool ExibeMem)
        {
            // Result convention: -1 means no limit and a positive number is the allowed count. 0
            // is returned when nothing grants a limit, when the stored count exceeds the limit, or
            // when anything throws.
            int qt = 0;

            try
            {
                FbDataReader r = null;
                FbDataReader r2 = null;

                r = ExecuteQuery(ref conn, "SELECT CODIGO, NUMSERIE FROM CONFIGURACOESGERAIS");

                if (r != null)
                    if (r.HasRows)
                    {
                        string serie = r["NUMSERIE"].ToString();

                        // Because && binds tighter than ||, two kinds of serial get -1. One is a
                        // non-empty serial whose characters at index 5 and 6 are none of "-L",
                        // "-P" or "-R". The other is any serial with "-Y" there. A serial shorter
                        // than seven characters makes Substring throw, and the catch below turns
                        // that into 0.
                        if ((serie != "")
                                && (serie.Substring(5, 2) != "-L")
                                && (serie.Substring(5, 2) != "-P")
                                && (serie.Substring(5, 2) != "-R")
                                || (serie.Substring(5, 2) == "-Y"))
                        {
                            qt = -1;
                        }
                        else
                        {

                            // readFirst is false here because the loop below must see every row
                            // through its own Read calls. The default would consume the first row.
                            r2 = ExecuteQuery(ref conn, "SELECT NUMSERIE FROM LICENCA", false);
                            if (r2 != null)
                                if (r2.HasRows)
                                {
                                    while (r2.Read())
                                    {
                                        serie = r2["NUMSERIE"].ToString();
                                        // Only the first five characters identify the license, and
                                        // a NUMSERIE shorter than five throws and ends in 0. The
                                        // first row that maps to a known prefix decides the
                                        // result.
                                        serie = serie.Substring(0, 5);

                                        if (serie == "RRD1K")
                                        {
                                            qt = 1000;
                                        }
                                        else if (serie == "RRD2K")
                                        {
                                            qt = 2000;
                                        }
                                        else if (serie == "RRFUL")
                                        {
                                            qt = -1;
                                        }

                                        if (qt != 0) break;
                                    }
                                }
                        }
                    }

                if (qt > 0)
                {
                    // Example: an RRD1K license gives 1000. With 1200 rows in digitais, the limit
                    // falls to 0, and when ExibeMem is set the user is told through InformaErro.
                    if (qt < ContaDigitais(ref conn))
                    {
                        qt = 0;
                        if (ExibeMem)
                        {
                            InformaErro("O Número de digitais cadastradas é maior que o permitido pela sua licença." + Environment.NewLine + "O Reconhecimento Remoto de Digitais será desativado.");
                        }
                    }
                }

            }
            catch
            {
                qt = 0;
            }

            return qt;
        }

        /// <summary>
        /// Returns the next value after the current maximum of col_name. A maximum of 7 gives 8,
        /// and an empty table gives 2 because COALESCE substitutes 1 before 1 is added. The result
        /// is 0 when the query yields no reader.
        /// </summary>
        public static int IncrementaFromMax(ref FbConnection con, string table_name, string col_name)
        {
            FbDataReader r;
            r = ExecuteQuery(ref con, "SELECT COALESCE(MAX(" + col_name + "),1) + 1 FROM " + table_name);

            if (r != null)
                if (r.HasRows)
                {
                    int retorno = StrToIntDef(r[0].ToString(), 0);
                    CloseReader(ref r);
                    return retorno;
                }
            return 0;
        }

        /// <summary>
        /// The ref parameter lets this method null the caller's variable, so a later call with the
        /// same variable does nothing. Errors while closing are swallowed.
        /// </summary>
        public static void CloseReader(ref FbDataReader r)
        {
            try
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                    r = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Follows the same pattern as CloseReader for connections: it closes, disposes and nulls
        /// the caller's reference, and swallows errors.
        /// </summary>
        public static void FinalizeConn(ref FbConnection conn)
        {
            try
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Uses its own short-lived connection built from connString. FbDataAdapter.Fill opens the
        /// closed connection and closes it again, and the using blocks dispose everything before
        /// the filled table is returned. Exceptions propagate to the caller.
        /// </summary>
        public static DataTable getData(String query, String connString)
        {
            DataTable data = null;
            using (FbConnection conn = new FbConnection(connString))
            {
                using (FbCommand sqlCommand = new FbCommand(query, conn))
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    using (FbDataAdapter da = new FbDataAdapter(sqlCommand))
                    {
                        data = new DataTable();
                        da.Fill(data);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Runs a statement without a result set on the given connection. Any exception, including
        /// one from a closed or null connection, is reported only as false.
        /// </summary>
        public static bool ExecuteUpdate(ref FbConnection myconn, string query)
        {
            try
            {
                FbCommand command = new FbCommand();
                command.Connection = myconn;

                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;

                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns a reader on myconn. With readFirst true, it advances to the first row and probes
        /// column 0. If that probe throws, the reader is closed and null is returned, so a non-null
        /// result means values can be read at once. With readFirst false, the caller must call Read
        /// itself.
        /// </summary>
        public static FbDataReader ExecuteQuery(ref FbConnection myconn, string query, bool readFirst = true)
        {
            // The connection string is saved before the try because the catch disposes myconn and
            // needs the string to build its replacement.
            string connstr = myconn.ConnectionString;

            FbCommand command = new FbCommand();
            command.CommandText = query;

            command.Connection = myconn;
            FbDataReader r = null;
            try
            {
                r = command.ExecuteReader();
            }
            catch (Exception e)
            {
                // Recovery path: the failed connection is closed and disposed, and through ref the
                // caller's variable is pointed at a new connection from PrepareConnF. The query is
                // retried once, and a second failure throws to the caller.
                Console.WriteLine(e.ToString());
                myconn.Close();
                myconn.Dispose();
                myconn = null;
                myconn = Functions.PrepareConnF(connstr);
                command.CommandText = query;
                command.Connection = myconn;
                r = command.ExecuteReader();
            }

            if (r != null)
            {
                if (readFirst)
                {
                    r.Read();
                    try
                    {
                        // Reading column 0 tests for a current row; if the access throws, control
                        // goes to the catch, which discards the reader.
                        string s = r[0].ToString();
                    }
                    catch
                    {
                        CloseReader(ref r);
                        return null;
                    }
                }

                return r;
            }

            // Reached only if ExecuteReader gave null; CloseReader accepts null.
            CloseReader(ref r);
            return null;
        }

        /// <summary>
        /// Returns the connection whether or not Open succeeded. On failure, the error is logged
        /// and all Firebird pools are cleared, so later opens create new physical connections. The
        /// still-closed connection goes back to the caller, whose next command on it then fails.
        /// </summary>
        public static FbConnection PrepareConnF(string ConnectionString)
        {
            var myconn = new FbConnection(ConnectionString);

            try
            {
                myconn.Open();
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro ao abrir conexão: " + e.ToString());
                FbConnection.ClearAllPools();
            }

            return myconn;
        }

        /// <summary>
        /// Maps an access result code to a Portuguese description. Codes without a case, such as 22
        /// or 43, return a row of dashes.
        /// </summary>
        public static String DescreveErro(int a)
        {
            switch (a)
            {
                case 1:
                    return "Não cadastrado";
                case 2:
                    return "Fora de horário";
                case 3:
                    return "Dupla entrada";
                case 4:
                    return "Intervalo mínimo entre acessos";
                case 5:
                    return "Acesso negado ao terminal";
                case 6:
                    return "Terminal fora de operação";
                case 7:
                    return "Qtde acessos excedida no dia";
                case 8:
                    return "Senha inválida";
                case 9:
                    return "Acesso negado no feriado";
                case 10:
                    return "Total acessos excedido";
                case 11:
                    return "Dupla saída";
                case 12:
                    return "Crachá não habilitado";
                case 13:
                    return "Crachá suspenso";
                case 14:
                    return "Crachá não cadastrado";
                case 15:
                    return "Sentido não confere";
                case 16:
                    return "Período de Acesso Bloqueado";
                case 17:
                    return "Período de Acesso Expirado";
                case 18:
                    return "Crachá Fora da Validade";
                case 19:
                    return "Crachá com restrições";
                case 20:
                    return "Qtde acessos excedida na semana";
                case 21:
                    return "Canal não autorizado";
                case 23:
                    return "Fora de Horário Neste Terminal";
                case 24:
                    return "Dupla Entrada Neste Terminal";
                case 25:
                    return "Dupla Saída Neste Terminal";
                case 26:
                    return "Excedida Qtde de Acessos por Refeição";
                case 27:
                    return "Qtde acessos excedida na semana";
                case 28:
                    return "Qtde acessos excedida no mês";
                case 29:
                    return "Coloque o Crachá na Urna";
                case 30:
                    return "Acesso negado neste Canal";
                case 31:
                    return "Liberado Manualmente";
                case 32:
                    return "Utilize a Digital";
                case 33:
                    return "Deposite o Crachá na Urna";
                case 34:
                    return "Deposite o Crachá na Urna";
                case 35:
                    return "Dependente com Idade Excedida";
                case 36:
                    return "Sócio sem Cota Definida";
                case 37:
                    return "Pedestre Bloqueado";
                case 38:
                    return "Exame Médico Vencido";
                case 39:
                    return "Avaliação Física Vencida";
                case 40:
                    return "Crachá Mestre";
                case 41:
                    return "Qtde de dias excedido no mês";
                case 42:
                    return "Digital não confere";
                case 44:
                    return "Venda em aberto";
                case 45:
                    return "Pedestre Inativo";
                case 46:
                    return "Número máximo de pedestres no local.";
                case 47:
                    return "Selecionado para revista.";
                case 48:
                    return "Pedestre em dia de Folga.";
                case 49:
                    return "TAG não registrada";
                case 50:
                    return "Veículo não cadastrado";
                case 51:
                    return "Bloqueado Sistema Autumn.";
                case 52:
                    return "Bloqueado Estado Civil.";
                case 53:
                    return "Aluno com Matrícula Trancada.";
                case 54:
                    return "Giro não efetuado";
                case 55:
                    return "Aguardando Responsável";
                case 91:
                    return "Crachá deve ficar retido";
                default:
                    return "------------";
            }
        }

        /// <summary>
        /// Fills r with two display lines and the access flag for a result code, and only 0 and 43
        /// set libera_acesso. Code -1 shares the text of 0 but leaves the flag false. Codes without
        /// a case leave r's lines as they came in, such as the constructor's centered "FALHA NO
        /// ACESSO".
        /// </summary>
        public static void ResultadotoString(int resultado, string Nome, string DesSentido, string CrachaRetorno, string msgInadimplente, ref RespostaCatraca r)
        {
            try
            {
                int[] array = new int[] { 0, 43 };
                r.libera_acesso = array.Contains(resultado);
                string log = "";

                switch (resultado)
                {
                    case -1:
                    // An empty DesSentido becomes "ACESSO ", which pairs with "LIBERADO"; any
                    // other prefix pairs with "LIBERADA".
                    case 0: r.linha1 = Nome; if (DesSentido == "") DesSentido = "ACESSO "; if (DesSentido == "ACESSO ") r.linha2 = DesSentido + "LIBERADO"; else r.linha2 = DesSentido + "LIBERADA"; log = r.linha2; break;
                    case 1: r.linha1 = CrachaRetorno; r.linha2 = "NAO CADASTRADO"; log = r.linha2; break;
                    case 2: r.linha1 = DesSentido + "NEGADA"; r.linha2 = "FORA DE HORARIO"; log = "FORA DE HORARIO"; break;
                    case 3: r.linha1 = "ACESSO NEGADO"; r.linha2 = "DUPLA ENTRADA"; log = r.linha2; break;
                    case 4: r.linha1 = DesSentido + "NEGADA"; r.linha2 = "INTERVALO MINIMO"; log = r.linha2; break;
                    case 5: r.linha1 = DesSentido + "NEGADA"; r.linha2 = "NESSE TERMINAL"; log = "BLOQUEADO NESTE TER"; break;
                    case 6: r.linha1 = "TERMINAL FORA"; r.linha2 = "DE OPERACAO"; log = "TER FORA DE OPERACAO"; break;
                    case 7: r.linha1 = "QTDE MAX ACESSOS"; r.linha2 = "EXCEDIDA NO DIA"; log = "QTDE MAX ACESSOS DIA"; break;
                    case 8: r.linha1 = "SENHA INVALIDA"; r.linha2 = DesSentido + "NEGADA"; log = r.linha1; break;
                    case 9: r.linha1 = DesSentido + "NEGADA"; r.linha2 = "NESSE FERIADO"; log = "BLOQUEADO NO FERIADO"; break;
                    case 10: r.linha1 = "QTDE TOTAL DE"; r.linha2 = "ACESSOS EXCEDIDA"; log = "QTDE TOT ACESSO EXCED"; break;
                    case 11: r.linha1 = "ACESSO NEGADO"; r.linha2 = "DUPLA SAIDA"; log = r.linha2; break;
                    case 12: r.linha1 = "CRACHA"; r.linha2 = "DESABILITADO"; break;
                    case 13: r.linha1 = "ALUNO"; r.linha2 = "INATIVO"; break;
                    case 14: r.linha1 = "NAO CADASTRADO"; r.linha2 = CrachaRetorno; log = r.linha1; break;
                    case 15: r.linha1 = "SENTIDO"; r.linha2 = "NAO CONFERE"; break;
                    case 16: r.linha1 = "PERIODO ACESSO"; r.linha2 = "BLOQUEADO"; break;
                    case 17: r.linha1 = "PERIODO ACESSO"; r.linha2 = "EXPIRADO"; log = "PER ACESSO EXPIRADO"; break;
                    case 18: r.linha1 = "CRACHA EXPIROU"; r.linha2 = "A VALIDADE"; log = "CRACHA EXPIRADO"; break;
                    // The message is padded or cut to exactly 32 characters and split into two
                    // 16-character halves, so both Substring calls stay in range. A null message
                    // throws and is caught below.
                    case 19: msgInadimplente = Functions.RPad(msgInadimplente, 32, ' '); r.linha1 = msgInadimplente.Substring(0, 16); r.linha2 = msgInadimplente.Substring(16, 16); break;
                    case 20: r.linha1 = "QTDE ACESSOS"; r.linha2 = "SEMANA EXCEDIDA"; break;
                    case 21: r.linha1 = "ACESSO NEGADO"; r.linha2 = "USE DIGITAL"; log = "USE DIGITAL"; break;
                    case 23: r.linha1 = "FORA DE HORARIO"; r.linha2 = "NESTE TERMINAL"; log = "FORA DE HORARIO TER"; break;
                    case 24: r.linha1 = "DUPLA ENTRADA"; r.linha2 = "NESTE TERMINAL"; log = r.linha1; break;
                    case 25: r.linha1 = "DUPLA SAIDA"; r.linha2 = "NESTE TERMINAL"; log = r.linha1; break;
                    case 26: r.linha1 = "EXCEDIDA QTDE"; r.linha2 = "POR REFEICAO"; log = "EXCEDIDA QTDE REFEICAO"; break;
                    case 27: r.linha1 = "QTDE DE ACESSOS"; r.linha2 = "SEMANA EXCEDIDA"; break;
                    case 28: r.linha1 = "QTDE MAX ACESSOS"; r.linha2 = "EXCEDIDA NO MES"; log = "QTDE MAX ACESSOS MES"; break;
                    case 29: r.linha1 = "DEPOSITE O SEU"; r.linha2 = "CRACHA NA URNA"; log = "DEPOSITE CRACHA URNA"; break;
                    case 30: r.linha1 = "ACESSO NEGADO"; r.linha2 = "NESTE CANAL"; log = "NEGADO NESTE CANAL"; break;
                    case 31: r.linha1 = "UTILIZE"; r.linha2 = "O CRACHA"; break;
                    case 32: r.linha1 = "UTILIZE"; r.linha2 = "A DIGITAL"; break;
                    case 33: r.linha1 = "DEPOSITE O SEU"; r.linha2 = "CRACHA NA URNA"; log = "DEPOSITE CRACHA URNA"; break;
                    case 34: r.linha1 = "DEPOSITE O SEU"; r.linha2 = "CRACHA NA URNA"; log = "DEPOSITE CRACHA URNA"; break;
                    case 35: r.linha1 = "DEPENDENTE COM"; r.linha2 = "IDADE EXCEDIDA"; log = r.linha2; break;
                    case 36: r.linha1 = "SOCIO SEM"; r.linha2 = "COTA DEFINIDA"; log = "SEM COTA DEFINIDA"; break;
                    case 37: r.linha1 = "PEDESTRE"; r.linha2 = "BLOQUEADO"; break;
                    case 38: r.linha1 = "EXAME MEDICO"; r.linha2 = "VENCIDO"; break;
                    case 39: r.linha1 = "AVALIACAO FISICA"; r.linha2 = "VENCIDA"; break;
                    case 40: r.linha1 = "CRACHA MESTRE"; r.linha2 = "INFORME O CRACHA"; log = "MESTRE INFORME CRACHA"; break;
                    case 41: r.linha1 = "DIAS DE ACESSO"; r.linha2 = "EXCEDIDO NO MES"; log = "ACESSO EXCEDIDO MES"; break;
                    case 42: r.linha1 = "DIGITAL NAO"; r.linha2 = "CONFERE"; break;
                    // Unlike case 0, an empty DesSentido is not replaced here, so the second line
                    // becomes just "LIBERADA".
                    case 43: r.libera_acesso = true; r.linha1 = Nome; if (DesSentido == "ACESSO ") r.linha2 = DesSentido + "LIBERADO"; else r.linha2 = DesSentido + "LIBERADA"; break;
                    case 44: r.linha1 = "  COMPARECER A  "; r.linha2 = "    CANTINA     "; break;
                    case 45: r.linha1 = "    PEDESTRE    "; r.linha2 = "    INATIVO     "; break;
                    case 46: r.linha1 = "NUMERO MAXIMO DE"; r.linha2 = "   PEDESTRES    "; break;
                    case 48: r.linha1 = "  PEDESTRE EM   "; r.linha2 = "  DIA DE FOLGA  "; break;
                    case 49: r.linha1 = "    TAG NAO     "; r.linha2 = "   REGISTRADA   "; break;
                    case 50: r.linha1 = "  VEICULO NAO   "; r.linha2 = "   CADASTRADO   "; break;
                    case 51: r.linha1 = "   BLOQUEADO    "; r.linha2 = "     AUTUMN     "; break;
                    case 52: r.linha1 = "   BLOQUEADO    "; r.linha2 = "  ESTADO CIVIL  "; break;
                    case 53: r.linha1 = "   MATRICULA    "; r.linha2 = "   TRANCADA     "; break;
                    case 55: r.linha1 = "   AGUARDANDO   "; r.linha2 = "   RESPONSAVEL  "; break;
                    case 56: r.linha1 = "   RESPONSAVEL  "; r.linha2 = "     INATIVO    "; break;
                    case 57: r.linha1 = "      CURSO     "; r.linha2 = "     VENCIDO    "; break;
                    case 99: r.linha1 = "FALHA NO"; r.linha2 = "ACESSO"; break;
                }
                // Centraliza cuts each line to 16 characters, so longer texts set above lose their
                // tail.
                r.linha1 = Functions.Centraliza(r.linha1, 16);
                r.linha2 = Functions.Centraliza(r.linha2, 16);


                // Cases that set no log text get one built from both trimmed lines, cut to 20
                // characters.
                if (log == "")
                {
                    log = r.linha1.Trim() + " " + r.linha2.Trim();
                    log = CortaString(log, 20);
                }
                r.linha1 = log;
            }
            catch (Exception e)
            {
                // Exceptions are only printed, and r keeps whatever was assigned before the
                // failure.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Counts whole calendar days from d2 to d1, ignoring times. Late on one day minus early on
        /// the previous day gives 1, not a fraction, and d1 before d2 gives a negative number.
        /// </summary>
        public static int DiasEntre(DateTime d1, DateTime d2)
        {
            d2 = d2.Date;
            d1 = d1.Date;
            return (int)d1.Subtract(d2).TotalDays;
        }

        /// <summary>
        /// Produces a quoted literal ready to embed in SQL text. The ':' in a custom format string
        /// is the current culture's time separator.
        /// </summary>
        public static string DataHoraToSQL(DateTime d)
        {
            return "'" + d.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

        /// <summary>
        /// Only an exact uppercase "S" maps to "SIM"; everything else, including null, yields
        /// "NAO".
        /// </summary>
        public static string ProveuBoolean(string s)
        {
            if (s == "S") return "SIM";
            return "NAO";
        }

        /// <summary>
        /// Truncates without failing on null: null becomes "", and strings longer than aLength keep
        /// their first aLength characters.
        /// </summary>
        public static string CortaString(string s, int aLength)
        {
            if (s == null) s = "";
            if (s.Length > aLength)
            {
                return s.Substring(0, aLength);
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// Resolves h through DNS and returns the first listed address as text, which may be an
        /// IPv6 address. Any failure or an empty address list gives "".
        /// </summary>
        public static string getIPFromHost(string h)
        {
            try
            {
                IPHostEntry host = Dns.GetHostEntry(h);
                if (host.AddressList.Length > 0)
                {
                    IPAddress ip = host.AddressList[0];
                    return ip.ToString();
                }
            }
            catch
            { }

            return "";
        }
    }

    /// <summary>
    /// Holds two display lines and an access flag filled by ResultadotoString. A new instance has
    /// access off and a centered "FALHA NO ACESSO" on the first line until a result is applied.
    /// </summary>
    public class RespostaCatraca
    {
        public string linha1 = "";
        public string linha2 = "";
        public bool libera_acesso = false;

        public RespostaCatraca()
        {
            linha1 = Functions.Centraliza("FALHA NO ACESSO", 16);
        }
    }
}
