// Stand-in for SmartCardCFGLibrary, the outside library that reads a smart-card reader
// configuration file (sector, block, offset, key and digit count). This one reads a plain text
// file of "Name=value" lines (Setor, Bloco, OffSet, ChaveCriptografia, QtdDigitos).
using System;
using System.IO;
using System.Linq;

namespace SmartCardCFGLibrary
{
    public class SmartCardProperties
    {
        public int Setor { get; set; }
        public int Bloco { get; set; }
        public int OffSet { get; set; }
        public string ChaveCriptografia { get; set; }
        public int QtdDigitos { get; set; }
    }

    public class SmartCardFileHandlerFacade
    {
        public SmartCardFileHandlerFacade(string applicationId)
        {
        }

        public SmartCardProperties ReadFile(string fileName)
        {
            // Callers join the folder and the name with a backslash.
            if (!File.Exists(fileName))
                fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            // The library runs where file names match whatever their case (callers upper-case the folder).
            if (!File.Exists(fileName))
                fileName = FindIgnoringCase(fileName) ?? fileName;

            var properties = new SmartCardProperties();
            foreach (string line in File.ReadAllLines(fileName))
            {
                int separator = line.IndexOf('=');
                if (separator < 0)
                    continue;

                string name = line.Substring(0, separator).Trim();
                string value = line.Substring(separator + 1).Trim();
                switch (name)
                {
                    case "Setor": properties.Setor = int.Parse(value); break;
                    case "Bloco": properties.Bloco = int.Parse(value); break;
                    case "OffSet": properties.OffSet = int.Parse(value); break;
                    case "ChaveCriptografia": properties.ChaveCriptografia = value; break;
                    case "QtdDigitos": properties.QtdDigitos = int.Parse(value); break;
                }
            }
            return properties;
        }

        private static string FindIgnoringCase(string path)
        {
            string current = Path.GetPathRoot(path);
            foreach (string part in path.Substring(current.Length).Split(Path.DirectorySeparatorChar))
            {
                if (part.Length == 0)
                    continue;
                if (!Directory.Exists(current))
                    return null;
                string match = Directory.EnumerateFileSystemEntries(current)
                    .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                if (match == null)
                    return null;
                current = match;
            }
            return current;
        }
    }
}
