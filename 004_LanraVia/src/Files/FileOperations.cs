/*
 * File-system contract for copying, deleting to the trash, listing, properties, reading, existence
 * and size checks, and the read-only attribute. FileOperationErrorOption names how a clash with an
 * existing file is handled.
 */
using System.Collections.Generic;
using System.IO;

namespace LanraVia.Files
{
    public enum FileOperationErrorOption
    {
        OverwriteIfExists = 1,
        ThrowExeption = 2
    }

    public interface IFileOperations
    {
        string CopyFile(string sourcepathfile, string destpathfile, bool movefile, bool overwrite_if_exists);
        void DeleteToTrashbin(string pathorfile);
        /// <summary>
        /// includefileinfo sets how much each listing gathers, and recursivesubdirectories sets
        /// whether it descends into subfolders.
        /// </summary>
        List<FileProperties> GetFiles(string path, string searchPattern, bool includefileinfo, bool recursivesubdirectories);
        FileProperties GetFileProperties(string filename);
        Stream OpenRead(string filename);
        bool FileExists(string filename);
        bool DirectoryExists(string path);
        long GetSize(string path);
        bool IsReadonly(string file);
        void SetReadonly(string file, bool read_only);
    }
}
