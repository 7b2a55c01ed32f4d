using System.Collections.Generic;
using System.Text;
using JaltaRen.SharedTypes.DTO;
using JaltaRen.SharedTypes.Util;

namespace JaltaRen.SharedTypes.ExportInFile
{
    /// <summary>
    /// Public entry point; the constructor chosen decides whether files live in a local folder or
    /// on an FTP server.
    /// </summary>
    public class ExportRecords
    {
        private ExportData exportDataStrategy;

        /// <summary>
        /// Create a new class for export records from sync total files, with local directory.
        /// </summary>
        /// <param name="path">local path</param>
        /// <param name="fileName">full file name</param>
        public ExportRecords(string path, string fileName)
        {
            // path and fileName are joined by plain concatenation, so path must end with a
            // separator.
            exportDataStrategy = new ExportData(new IOFileExport(path, fileName));
        }

        /// <summary>
        /// Create a new class for export records from sync total files, with ftp directory.
        /// </summary>
        /// <param name="path">local path</param>
        /// <param name="fileName">full file name</param>
        /// <param name="ftpUser">ftp user name</param>
        /// <param name="ftpEncryptPass">ftp encrypted password</param>
        public ExportRecords(string path, string fileName, string ftpUser,string ftpEncryptPass)
        {
            // The password arrives Base64-encoded and encrypted; it is decoded first and then
            // decrypted, and the order matters.
            var password = Functions.Base64Decode(ftpEncryptPass);
            password = Functions.Decrypt(password);
            // The plain password is kept by the FTP strategy for every request it makes.
            exportDataStrategy = new ExportData(new FtpExport(path, fileName, ftpUser, password));
        }

        /// <summary>
        /// Write a file with records.
        /// </summary>
        /// <param name="data">String with records</param>
        public void Write(StringBuilder data)
        {
            exportDataStrategy.Write(data);
        }

        /// <summary>
        /// Get a list with all sync files.
        /// </summary>
        /// <param name="user">user</param>
        /// <returns>list with files names from user directory</returns>
        public List<ServerFileItemDTO> GetFileList(string user)
        {
            // With a local folder the user argument has no effect and all subfolders are scanned.
            return exportDataStrategy.GetFileList(user);
        }

        /// <summary>
        /// Read a sync file.
        /// </summary>
        /// <returns>string with all records from sync file</returns>
        public string Read()
        {
            return exportDataStrategy.Read();
        }

        /// <summary>
        /// Verify if directory exists
        /// </summary>
        /// <param name="dir">directory name</param>
        /// <returns>true is exist else false</returns>
        public bool DirectoryExists(string dir)
        {
            return exportDataStrategy.DirectoryExists(dir);
        }

        /// <summary>
        /// Create a new directory
        /// </summary>
        /// <param name="dir">directory name</param>
        public void CreateDirectory(string dir)
        {
            exportDataStrategy.CreateDirectory(dir);
        }

        /// <summary>
        /// Verify if file exists.
        /// </summary>
        /// <param name="fileName">file name exemple: nameFile.txt</param>
        /// <returns>true is file exists, else false</returns>
        public bool FileExists(string fileName)
        {
            return exportDataStrategy.FileExists(fileName);
        }

        /// <summary>
        /// Delete a file.
        /// </summary>
        public void Delete()
        {
            // Acts on the current full path, so call SetFileName or SetFileFullPath first when
            // targeting another file.
            exportDataStrategy.Delete();
        }

        /// <summary>
        /// Set a file name.
        /// </summary>
        /// <param name="filename"></param>
        public void SetFileName(string filename)
        {
            exportDataStrategy.SetFileName(filename);
        }

        /// <summary>
        /// Set a path and the file name.
        /// </summary>
        /// <param name="fileFullPath">full path and file name</param>
        public void SetFileFullPath(string fileFullPath)
        {
            // Replaces the whole path without keeping the base path, unlike SetFileName.
            exportDataStrategy.SetFileFullPath(fileFullPath);
        }

        /// <summary>
        /// Move a file from directory to other directory.
        /// </summary>
        /// <param name="fileName">source file name</param>
        /// <param name="destFileName">destination file name</param>
        public void Move(string fileName, string destFileName)
        {
            // The FTP strategy copies, then deletes, and resets the current path to the source
            // file.
            exportDataStrategy.Move(fileName, destFileName);
        }

        /// <summary>
        /// Get a list whit all file names in the actual directory. This method does not search for files in subdirectories.
        /// </summary>
        /// <returns>List sf files names</returns>
        public List<ServerFileItemDTO> GetFileListInCurrentDirectory()
        {
            return exportDataStrategy.GetFileListInCurrentDirectory();
        }
    }
}
