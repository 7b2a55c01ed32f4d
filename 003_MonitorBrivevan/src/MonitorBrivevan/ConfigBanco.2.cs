/*
 * Builds a Firebird connection string from an INI file beside the executable and an optional
 * encrypted password file. The constructor reads the Config_BD StringConexao entry and splits it
 * into server, optional port and database path. It then gets the password from sis.dat through
 * descriptar_ldz, which uses converter_ldz to turn hex pairs into characters and then reverses a
 * rolling-key XOR. Every property is set in the constructor, so an instance is ready as soon as it
 * is created.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using Ini;
namespace MonitorBrivevan
{
    public class ConfigBanco
    {
        public string DataBase { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public string StringConnection { get; set; }
        public ConfigBanco()
        {
            // Default port, kept unless the server part carries a port after a slash.
            this.Port = 5123;

            string caminho = System.String.Concat(Ixveren.Functions.getExePath(), "Termcontrol.ini");
            var iniFile = new IniFile(caminho);
            string stringConexao = iniFile.IniReadValue("Config_BD", "StringConexao");

            // The entry is split at its first colon, so "host/3050:C:\db.fdb" gives server
            // "host/3050" and database "C:\db.fdb". An entry with no colon makes pos -1, and
            // Substring throws.
            int pos = stringConexao.IndexOf(":");
            this.Server = stringConexao.Substring(0, pos);

            if (this.Server.IndexOf("/") >= 0)
            {
                // 5123 is passed again as the fallback for StrToIntDef. The server name is then
                // cut back to the text before the slash.
                this.Port = Ixveren.Functions.StrToIntDef(this.Server.Substring(this.Server.IndexOf("/") + 1), 5123);
                this.Server = this.Server.Substring(0, this.Server.IndexOf("/"));
            }

            string senha = "";
            string caminhosls = System.String.Concat(Ixveren.Functions.getExePath(), "sis.dat");
            if (File.Exists(caminhosls))
            {
                try
                {
                    // Lê o arquivo original
                    string sisDatContent = File.ReadAllText(caminhosls);
                    string cleanedContent = sisDatContent.Replace("\r\n", ""); // Remove CRLF
                    // Descriptografa o conteúdo
                    senha = descriptar_ldz(cleanedContent, 2024);
                }
                catch (Exception ex)
                {
                    // A read or decode failure is only written to the console; senha stays empty
                    // and the connection string is still built.
                    Console.WriteLine("Erro ao ler o arquivo do banco de dados: " + ex.Message);
                }
            }
            else
            {
                // Without sis.dat, a fixed built-in password is used.
                senha = "masterkey";
            }

            DataBase = stringConexao.Substring(pos + 1);
            // Only {0} to {2} are placeholders, filled with the database path, the server and the
            // port.
            StringConnection = string.Format("User=SYSDBA;Password=" + senha + ";Database={0};DataSource={1};Port={2};Dialect=3;Charset=WIN1252;Connection lifetime=10;Pooling=false;Packet Size=8192;LockTimeoutWaitTransactions=3;ServerType=0;",
                DataBase, Server, this.Port.ToString());
        }


        /// <summary>
        /// Each output character is the input byte XOR the high byte of key. The key then becomes
        /// (input byte + key) * 52845 + 22719, cut to 16 bits. Every character therefore depends on
        /// all the ones before it, and decoding has to start at the first character.
        /// </summary>
        internal static string descriptar_ldz(string senha, ushort key)
        {
            var hexToText = converter_ldz(senha);

            var decryptedText = new System.Text.StringBuilder(hexToText.Length);
            for (var i = 0; i < hexToText.Length; i++)
            {
                var nextChar = (char)((byte)hexToText[i] ^ (key >> 8));
                decryptedText.Append(nextChar);

                key = (ushort)((((byte)hexToText[i]) + key) * 52845 + 22719);

            }

            return decryptedText.ToString();
        }

        /// <summary>
        /// Reads the text two characters at a time as hex, so "4142" gives "AB". An odd length
        /// makes the last Substring throw, and a pair that is not hex makes Convert.ToByte throw.
        /// </summary>
        internal static string converter_ldz(string hex)
        {
            var returnText = new System.Text.StringBuilder(hex.Length / 2);
            for (var i = 0; i < hex.Length; i += 2)
            {
                var chrValue = hex.Substring(i, 2);
                returnText.Append((char)Convert.ToByte(chrValue, 16));
            }
            return returnText.ToString();
        }

    }
}
