using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JaltaRen.SharedTypes.DTO;

namespace JaltaRen.SharedTypes.ExportInFile
{
    /// <summary>
    /// Local folder storage; paths are built by concatenation, so the base path must end with a
    /// separator.
    /// </summary>
    internal class IOFileExport : ExportStrategy
    {
        private string _pathFile;
        private string _fileName;
        private string _fullFilePath;

        public IOFileExport(string path, string fileName)
        {
            _pathFile = path;
            _fileName = fileName;
            _fullFilePath = _pathFile + _fileName;
        }

        public override void SetFileName(string filename)
        {
            _fileName = filename;
            _fullFilePath = _pathFile + _fileName;
        }

        public override void SetFileFullPath(string fileFullPath)
        {
            _fullFilePath = fileFullPath;
        }

        public override void Export(StringBuilder data)
        {
            // Append mode creates the file when it is missing; FileShare.None locks out other
            // writers and readers while it is open.
            using (var fs = new FileStream(_fullFilePath, FileMode.Append, FileAccess.Write, FileShare.None))
            {
                using (var sw = new StreamWriter(fs))
                {
                    sw.Write(data);
                    sw.Flush();
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// Get a list with all file
        /// </summary>
        /// <param name="searchType">Specifies whether to search the current directory, or the current directory and all subdirectories</param>
        /// <param name="fileNameWithExt"><c>true</c> if filename is to be returned with extension; else <c>false.</c></param>
        /// <returns>list with all files names</returns>
        private List<ServerFileItemDTO> GetFileList(SearchOption searchType, bool fileNameWithExt)
        {
            return GetFileList(_fullFilePath, searchType, fileNameWithExt);
        }

        private List<ServerFileItemDTO> GetFileList(string folder, SearchOption searchType, bool fileNameWithExt)
        {
            var lstFile = new List<ServerFileItemDTO>();

            // Enumerates the current full path as a folder, so it must point to a directory, not a
            // file.
            foreach (var item in Directory.EnumerateFiles(folder, "*.*", searchType))
            {
                var serverFileItem = new ServerFileItemDTO();
                serverFileItem.FilePath = item;
                serverFileItem.FileName = Path.GetFileNameWithoutExtension(item) + (fileNameWithExt ? Path.GetExtension(item) : "");
                // Only the date part of the creation time is kept.
                serverFileItem.FileDate = File.GetCreationTime(item).Date;
                lstFile.Add(serverFileItem);
            }
            return lstFile;
        }

        /// <summary>
        /// Get a list with all sync files.
        /// </summary>
        /// <param name="userDir">user directory</param>
        /// <returns>list with files names from user directory</returns>
        public override List<ServerFileItemDTO> GetFileList(string userDir = null)
        {
            var fileList = new List<ServerFileItemDTO>();
            // A missing folder throws an exception with a message, rather than returning an empty
            // list.
            var folder = _fullFilePath + userDir;
            var strError = CheckPermissionsInDirectoryAsString(folder);
            if (string.IsNullOrEmpty(strError))
            {
                fileList = GetFileList(folder, SearchOption.AllDirectories, false);
                return fileList;
            }
            else
            {
                throw new Exception(strError);
            }
        }

        /// <summary>
        /// Get a list whit all file names in the actual directory. This method does not search for files in subdirectories.
        /// </summary>
        /// <returns>List sf files names</returns>
        public override List<ServerFileItemDTO> GetFileListInCurrentDirectory()
        {
            var fileList = new List<ServerFileItemDTO>();
            var strError = CheckPermissionsInDirectoryAsString(_fullFilePath);
            if (string.IsNullOrEmpty(strError))
            {
                fileList = GetFileList(SearchOption.TopDirectoryOnly, true);
                return fileList;
            }
            else
            {
                throw new Exception(strError);
            }
        }

        /// <summary>
        /// Read a sync file.
        /// </summary>
        /// <returns>string with all records from sync file</returns>
        public override string Read()
        {
            var sb = new StringBuilder();
            // ReadWrite sharing lets the file be read while another process writes to it.
            using (var fs = File.Open(_fullFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var b = new BufferedStream(fs))
            using (var reader = new StreamReader(b))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Line endings are rewritten as Environment.NewLine, and a final newline is
                    // always added when there is any text.
                    sb.AppendLine(line);
                }

            }
            return sb.ToString();
        }

        public override bool DirectoryExists(string dir)
        {
            return Directory.Exists(_fullFilePath + dir);
        }

        public override void CreateDirectory(string dir)
        {
            Directory.CreateDirectory(_fullFilePath + dir);
        }

        public override bool FileExists(string fileName)
        {
            return File.Exists(_fullFilePath + fileName);
        }

        public override void Delete()
        {
            File.Delete(_fullFilePath);
        }

        public override void Move(string fileName, string destFileName)
        {
            // Both names are joined onto the current full path; File.Move throws if the
            // destination already exists.
            File.Move(_fullFilePath + fileName, _fullFilePath + destFileName);
        }

        /// <summary>
        /// Verify permissions in directory
        /// </summary>
        /// <param name="folder">folder</param>
        /// <returns>string error messahe if caractch or void string if no error </returns>
        private string CheckPermissionsInDirectoryAsString(string folder)
        {
            var str = string.Empty;
            //Verfica se a pasta existe
            if (!new DirectoryInfo(folder).Exists)
            {
                return string.Format("Directory {0} not exists.", folder);
            }

            return str;
        }
    }
}
