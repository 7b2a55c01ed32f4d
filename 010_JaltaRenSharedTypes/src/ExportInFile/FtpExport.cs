/*
 * Carries out the export operations against an FTP server, sending one request per call with the
 * stored user and password. The object keeps a current target URL built from a base path and a
 * file name. Appends, reads and deletes act on that URL, while existence checks, directory
 * creation and listings add their argument to it. Move retargets it three times to copy, append
 * and delete. Listings parse each detail line at fixed column positions, recurse into
 * subdirectories and make a separate timestamp request for each kept file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using JaltaRen.SharedTypes.DTO;

namespace JaltaRen.SharedTypes.ExportInFile
{
    internal class FtpExport : ExportStrategy
    {
        private string _pathFile;
        private string _fileName;
        /// <summary>
        /// Target URL for Export, Read and Delete, and the prefix that the directory, file and
        /// listing calls extend with their argument.
        /// </summary>
        private string _fullFilePath;
        private string _user;
        private string _password;

        /// <summary>
        /// Path and file name are joined with no separator added, so the path must already end with
        /// one for the URL to name the file.
        /// </summary>
        public FtpExport(string path, string fileName, string user, string password)
        {
            _pathFile = path;
            _fileName = fileName;
            _fullFilePath = _pathFile + _fileName;
            _user = user;
            _password = password;
        }

        public override void SetFileName(string filename)
        {
            _fileName = filename;
            _fullFilePath = _pathFile + _fileName;
        }

        /// <summary>
        /// Replaces only the target URL; _pathFile and _fileName keep their values, so a later
        /// SetFileName or Move rebuilds the target from the old base path.
        /// </summary>
        public override void SetFileFullPath(string fileFullPath)
        {
            _fullFilePath = fileFullPath;
        }

        /// <summary>
        /// Appends rather than overwrites, so repeated calls on one target grow the remote file.
        /// The response is closed before any error is thrown, so a non-2xx status still releases
        /// the response and then surfaces as a WebException carrying the code and description.
        /// </summary>
        public override void Export(StringBuilder data)
        {
            var strError = string.Empty;
            var request = (FtpWebRequest)WebRequest.Create(_fullFilePath);
            request.Method = System.Net.WebRequestMethods.Ftp.AppendFile;
            request.ContentLength = data.Length;
            request.Credentials = new NetworkCredential(_user, _password);
            var fs = request.GetRequestStream();
            var buffer = Encoding.UTF8.GetBytes(data.ToString());
            fs.Write(buffer, 0, buffer.Length);
            fs.Flush();
            fs.Close();
            var response = (FtpWebResponse)request.GetResponse();
            if ((int)response.StatusCode < 200  || (int)response.StatusCode > 299)
            {
                strError = string.Format("Ftp error - StatusCode: {0} - msg.: {1} ", (int)response.StatusCode, response.StatusDescription);
            }
            response.Close();

            if (!string.IsNullOrEmpty(strError))
            {
                throw new WebException(strError);
            }
        }

        /// <summary>
        /// Lists the user folder under the target URL and flattens the whole tree into files only,
        /// sorted by name; the entries are already filtered and dated by GetDirectoryInformation.
        /// </summary>
        public override List<ServerFileItemDTO> GetFileList(string userDir)
        {
            var fileList = new List<ServerFileItemDTO>();
            var dirList = GetDirectoryInformation(_fullFilePath + userDir, _user, _password);
            foreach (var dir in dirList)
            {
                AppendFileFromSubDirForFtp(dir, fileList);
            }
            return fileList.OrderBy(x => x.FileName).ToList();
        }

        public override List<ServerFileItemDTO> GetFileListInCurrentDirectory()
        {
            var fileList = new List<ServerFileItemDTO>();
            var dirList = GetDirectoryInformation(_fullFilePath, _user, _password);
            foreach (var dir in dirList)
            {
                // Only top-level files are returned; GetDirectoryInformation still lists
                // subdirectories recursively, but their contents are dropped here.
                if (!dir.IsDirectory)
                {
                    fileList.Add(new ServerFileItemDTO() { FileDate = dir.DateCreated, FileName = dir.Name, FilePath = dir.AbsolutePath });
                }
            }
            return fileList.OrderBy(x => x.FileName).ToList();
        }

        /// <summary>
        /// Downloads the whole target file into memory in one call and decodes it as UTF-8;
        /// failures from WebClient propagate.
        /// </summary>
        public override string Read()
        {
            var webClient = new WebClient();
            webClient.Credentials = new NetworkCredential(_user, _password);
            var result = webClient.DownloadData(_fullFilePath);
            var str1 = Encoding.UTF8.GetString(result);
            return str1;
        }

        public override bool DirectoryExists(string dir)
        {
            var dirExists = false;
            try
            {
                // The trailing slash makes the URL name a directory; any successful listing counts
                // as existing, even an empty one.
                var request = (FtpWebRequest)WebRequest.Create(_fullFilePath + dir + "/");
                request.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(_user, _password);
                using (var response = (FtpWebResponse)request.GetResponse())
                {
                    dirExists = true;
                }
            }
            catch (WebException w)
            {
                // A WebException with any other status also ends in false, because dirExists
                // starts false; exceptions of other types propagate.
                if (w.Response != null && ((FtpWebResponse)w.Response).StatusCode == System.Net.FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    dirExists = false;
                }

            }
            return dirExists;
        }

        public override void CreateDirectory(string dir)
        {
            // Unlike DirectoryExists, no trailing slash is added, and errors from GetResponse are
            // not caught.
            var request = (FtpWebRequest)WebRequest.Create(_fullFilePath + dir);
            request.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;
            request.Credentials = new NetworkCredential(_user, _password);
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();
        }

        /// <summary>
        /// Lists the URL formed by the target plus fileName and returns true only if a returned
        /// line equals fileName exactly and case-sensitively: fileName "a.txt" needs a line
        /// "a.txt", not "A.txt" or a path. Any exception yields false.
        /// </summary>
        public override bool FileExists(string fileName)
        {
            var request = (FtpWebRequest)WebRequest.Create(_fullFilePath + fileName);
            request.Method = System.Net.WebRequestMethods.Ftp.ListDirectory;
            request.Credentials = new NetworkCredential(_user, _password);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            string[] filePaths = null;

            try
            {
                using (var response = (FtpWebResponse)request.GetResponse())
                {
                    using (var responseStream = new StreamReader(response.GetResponseStream()))
                    {
                        filePaths = responseStream.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            
            if (filePaths != null && filePaths.Count() > 0)
            {
                return filePaths.ToList().Exists(x => x == fileName);
            }
            return false;
        }

        public override void Delete()
        {
            var request = (FtpWebRequest)WebRequest.Create(_fullFilePath);
            request.Method = System.Net.WebRequestMethods.Ftp.DeleteFile;
            request.Credentials = new NetworkCredential(_user, _password);
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();
        }

        /// <summary>
        /// Copies by reading the source, appending its text to the destination and deleting the
        /// source, with every URL built from _pathFile, so a target set by SetFileFullPath is
        /// ignored. An existing destination gets the text appended, not replaced. If Export fails,
        /// the source remains. Afterwards the target URL points at the deleted source.
        /// </summary>
        public override void Move(string fileName, string destFileName)
        {
            _fullFilePath = _pathFile + fileName;
            var strData = Read();
            _fullFilePath = _pathFile + destFileName;
            Export(new StringBuilder(strData));
            _fullFilePath = _pathFile + fileName;
            Delete();
        }

        /// <summary>
        /// Append in a list file information of a FTP directory.
        /// </summary>
        /// <param name="dirItem">DirectoryItemDTO add to list</param>
        /// <param name="lstFile">list of file</param>
        private void AppendFileFromSubDirForFtp(DirectoryItemDTO dirItem, List<ServerFileItemDTO> lstFile)
        {
            // Recursive flattener: files become ServerFileItemDTO entries and directories are
            // walked through their already loaded Items, so this method makes no requests.
            if (!dirItem.IsDirectory)
            {
                var serverFileItem = new ServerFileItemDTO();
                serverFileItem.FilePath = dirItem.AbsolutePath;
                serverFileItem.FileName = dirItem.Name;
                serverFileItem.FileDate = dirItem.DateCreated;
                lstFile.Add(serverFileItem);
            }
            else
            {
                foreach (var item in dirItem.Items)
                {
                    if (!item.IsDirectory)
                    {
                        var serverFileItem = new ServerFileItemDTO();
                        serverFileItem.FilePath = item.AbsolutePath;
                        serverFileItem.FileName = item.Name;
                        serverFileItem.FileDate = item.DateCreated;
                        lstFile.Add(serverFileItem);
                    }
                    else
                    {
                        AppendFileFromSubDirForFtp(item, lstFile);
                    }
                }
            }
        }

        /// <summary>
        /// Get creation file date from FTP.
        /// </summary>
        /// <param name="address">FTP address</param>
        /// <param name="username">FTP user</param>
        /// <param name="password">FTP pass</param>
        /// <returns>DateTime of creation</returns>
        private DateTime getFileCreatedDateTime(string address, string username, string password)
        {
            // Uses the FTP timestamp command and returns the server's last-modified time, which
            // callers store as the creation date. Any failure is rethrown as a plain Exception
            // holding only the message, so the WebException type and its response are not passed
            // on.
            var request = (FtpWebRequest)WebRequest.Create(address);
            request.Credentials = new NetworkCredential(username, password);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
            try
            {
                using (var response = (FtpWebResponse)request.GetResponse())
                {
                    return response.LastModified;
                }
            }
            catch (Exception error)
            {
                throw new Exception(error.Message);
            }
        }

        /// <summary>
        /// Get all directory name from FTP.
        /// </summary>
        /// <param name="address">FTP address</param>
        /// <param name="username">FTP user</param>
        /// <param name="password">FTP pass</param>
        /// <returns></returns>
        private List<string> GetDirectoryList(string address, string username, string password)
        {
            // Returns only the names of directory entries, after the same full recursive listing
            // that GetDirectoryInformation performs.
            return (GetDirectoryInformation(address, username, password).Where(x => x.IsDirectory).Select(y => y.Name)).ToList();
        }

        /// <summary>
        /// Get all file informations from FTP.
        /// </summary>
        /// <param name="address">FTP address</param>
        /// <param name="username">FTP user</param>
        /// <param name="password">FTP pass</param>
        /// <returns>List whith DirectoryItemDTO</returns>
        private List<DirectoryItemDTO> GetDirectoryInformation(string address, string username, string password)
        {
            // Requests a detailed listing and builds one DirectoryItemDTO per kept line. Each
            // directory recurses into its own listing and each file costs one extra timestamp
            // request, so the request count grows with the size of the tree.
            var request = (FtpWebRequest)WebRequest.Create(address);
            request.Method = System.Net.WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = new NetworkCredential(username, password);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;
            var lstItemDir = new List<DirectoryItemDTO>();

            string[] filePaths = null;
            using (var response = (FtpWebResponse)request.GetResponse())
            {
                using (var responseStream = new StreamReader(response.GetResponseStream()))
                {
                    filePaths = responseStream.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
			
			 // Only folder entries and entries whose line ends in ".txt" are kept.
			 foreach (var item in filePaths.Where(x => x.EndsWith(".txt") || x.IndexOf("<dir>", StringComparison.InvariantCultureIgnoreCase) >= 0))
            {
                // Columns are fixed. The first 24 characters are dropped, the next 5 are compared
                // with <dir>, and 15 more (5 plus 10) are removed, so the name starts at index 39
                // of the original line. A kept line shorter than 39 characters throws
                // ArgumentOutOfRangeException.
                var initialDivider = item.Remove(0, 24);
                var isDir = initialDivider.Substring(0, 5).Equals("<dir>", StringComparison.InvariantCultureIgnoreCase);
                var itemName = initialDivider.Remove(0, 5).Remove(0, 10);

                // If the remaining text still contains a colon, 23 more characters are cut, so the
                // name then starts at index 62 of the original line.
                if (itemName.Contains(":"))
                {
                    itemName = itemName.Remove(0, 23);
                }

                var dirItem = new DirectoryItemDTO();
                dirItem.BaseUri = new Uri(address);
                if (!isDir)
                {
                    // Files get a date from a separate request built from the item's AbsolutePath
                    // plus the parsed name; directories make no date request.
                    dirItem.DateCreated = getFileCreatedDateTime(dirItem.AbsolutePath + itemName, username, password);
                }
                dirItem.IsDirectory = isDir;
                dirItem.Name = itemName;
                // Directories are listed recursively from their AbsolutePath; files get null
                // Items, which AppendFileFromSubDirForFtp never iterates.
                dirItem.Items = dirItem.IsDirectory ? GetDirectoryInformation(dirItem.AbsolutePath, username, password) : null;
                lstItemDir.Add(dirItem);
            }
            return lstItemDir;
        }
    }
}
