using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using JaltaRen.SharedTypes.DTO;
using JaltaRen.SharedTypes.Util;

namespace JaltaRen.SharedTypes.ExportInFile
{
    /// <summary>
    /// Forwards every call to the strategy given at construction, so local and FTP storage share
    /// one interface.
    /// </summary>
    internal class ExportData
    {
        private ExportStrategy _exportStrategy;

        /// <summary>
        /// Create a new classe for export records from sync total files.
        /// </summary>
        /// <param name="exportstrategy"></param>
        public ExportData(ExportStrategy exportstrategy)
        {
            // The strategy is never replaced after construction.
            _exportStrategy = exportstrategy;
        }

        /// <summary>
        /// Write a file with records.
        /// </summary>
        /// <param name="data">String with records</param>
        public void Write(StringBuilder data)
        {
           _exportStrategy.Export(data);
        }

        /// <summary>
        /// Get a list with all sync files.
        /// </summary>
        /// <param name="userDir">user directory</param>
        /// <returns>list with files names from user directory</returns>
        public List<ServerFileItemDTO> GetFileList(string userDir)
        {
            // Each strategy appends userDir to its full path.
            return _exportStrategy.GetFileList(userDir);
        }

        /// <summary>
        /// Read a sync file.
        /// </summary>
        /// <returns>string with all records from sync file</returns>
        public string Read()
        {
            return _exportStrategy.Read();
        }

        /// <summary>
        /// Verify if directory exists
        /// </summary>
        /// <param name="dir">directory name</param>
        /// <returns>true is exist else false</returns>
        public bool DirectoryExists(string dir)
        {
            return _exportStrategy.DirectoryExists(dir);
        }

        /// <summary>
        /// Create a new directory
        /// </summary>
        /// <param name="dir">directory name</param>
        public void CreateDirectory(string dir)
        {
            _exportStrategy.CreateDirectory(dir);
        }

        /// <summary>
        /// Verify if file exists.
        /// </summary>
        /// <param name="fileName">file name exemple: nameFile.txt</param>
        /// <returns>true is file exists, else false</returns>
        public bool FileExists(string fileName)
        {
            // The strategy joins fileName onto its current full path by simple string
            // concatenation.
            return _exportStrategy.FileExists(fileName);
        }

        /// <summary>
        /// Delete a file.
        /// </summary>
        public void Delete()
        {
            // Deletes the file at the strategy's current full path, not one chosen by argument.
            _exportStrategy.Delete();
        }

        /// <summary>
        /// Set a file name.
        /// </summary>
        /// <param name="filename"></param>
        public void SetFileName(string filename)
        {
            _exportStrategy.SetFileName(filename);
        }

        /// <summary>
        /// Set a path and the file name.
        /// </summary>
        /// <param name="fileFullPath">full path and file name</param>
        public void SetFileFullPath(string fileFullPath)
        {
            _exportStrategy.SetFileFullPath(fileFullPath);
        }

        /// <summary>
        /// Move a file from directory to other directory.
        /// </summary>
        /// <param name="fileName">source file name</param>
        /// <param name="destFileName">destination file name</param>
        public void Move(string fileName, string destFileName)
        {
            _exportStrategy.Move(fileName, destFileName);
        }

        /// <summary>
        /// Get a list whit all file names in the actual directory. This method does not search for files in subdirectories.
        /// </summary>
        /// <returns>List sf files names</returns>
        public List<ServerFileItemDTO> GetFileListInCurrentDirectory()
        {
            return _exportStrategy.GetFileListInCurrentDirectory();
        }

    }
}
