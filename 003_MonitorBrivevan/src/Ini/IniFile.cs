using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Ini
{
    /// <summary>
    /// Reads and writes one .ini file of "[Section]" headers and "Key=Value" lines. Section and key
    /// names match without regard to case; a missing file, section or key reads as "".
    /// </summary>
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path)) return "";
            bool naSecao = false;
            foreach (string linha in File.ReadAllLines(path, Encoding.Default))
            {
                string l = linha.Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                {
                    naSecao = string.Equals(l.Substring(1, l.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                }
                else if (naSecao && l.IndexOf('=') > 0 &&
                    string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                {
                    string valor = l.Substring(l.IndexOf('=') + 1).Trim();
                    if (valor.Length >= 2 && valor[0] == '"' && valor[valor.Length - 1] == '"')
                        valor = valor.Substring(1, valor.Length - 2);
                    return valor;
                }
            }
            return "";
        }

        /// <summary>
        /// Replaces the key's value, or adds the key at the end of its section, or adds the section
        /// at the end of the file; the file is created when missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> linhas = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            int fimSecao = -1;
            bool naSecao = false;
            for (int i = 0; i < linhas.Count; i++)
            {
                string l = linhas[i].Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                {
                    if (naSecao) break;
                    naSecao = string.Equals(l.Substring(1, l.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (naSecao) fimSecao = i + 1;
                }
                else if (naSecao)
                {
                    if (l.IndexOf('=') > 0 &&
                        string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        linhas[i] = Key + "=" + Value;
                        File.WriteAllLines(path, linhas.ToArray(), Encoding.Default);
                        return;
                    }
                    if (l != "") fimSecao = i + 1;
                }
            }
            if (fimSecao < 0)
            {
                linhas.Add("[" + Section + "]");
                fimSecao = linhas.Count;
            }
            linhas.Insert(fimSecao, Key + "=" + Value);
            File.WriteAllLines(path, linhas.ToArray(), Encoding.Default);
        }
    }
}
