/*
 * Abstract contract for the export back ends. Each implementation keeps a current target path, set
 * through SetFileName or SetFileFullPath. Writing, reading and deleting act on that path.
 * Existence checks, directory creation and listings extend it with their argument.
 */
using System.Collections.Generic;
using System.Text;
using JaltaRen.SharedTypes.DTO;

namespace JaltaRen.SharedTypes.ExportInFile
{
    internal abstract class ExportStrategy
    {
        public abstract void Export(StringBuilder data);
        public abstract List<ServerFileItemDTO> GetFileList(string userDir);
        public abstract string Read();
        public abstract bool DirectoryExists(string dir);
        public abstract void CreateDirectory(string dir);
        public abstract bool FileExists(string fileName);
        public abstract void Delete();
        public abstract void SetFileName(string filename);

        public abstract void SetFileFullPath(string fileFullPath);
        public abstract void Move(string fileName, string destFileName);
        public abstract List<ServerFileItemDTO> GetFileListInCurrentDirectory();
    }
}
