/*
 * Contract for the central store of databases. It keeps the collection of all database view
 * models, the root folders for each kind of data, and which databases currently play the active,
 * selected and special roles. It also offers basic file operations alongside creating, renaming,
 * importing and deleting databases and map caches. UpdateDBsInfo refreshes the information AllDBs
 * shows, and Dispose ends the store's use.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;

namespace LanraVia.Db
{
    /// <summary>
    /// AllDBs is an ObservableCollection, so bound views see additions and removals as they happen;
    /// replacing it through the setter hands them a new collection to follow.
    /// </summary>
    public interface IAllDatatabases
    {
        // all
        ObservableCollection<ViewModel> AllDBs { get; set; }

        // update all dbs info
        void UpdateDBsInfo();

        List<string> AllDBsNames();

        string RootFolder { get; }
        string RootFolderDbs { get; }
        string RootFolderMaps { get; }
        string RootFolderGpx { get; }
        string RootFolderPic { get; }
        string RootFolderRouting { get; }
        string RootFolderPackages { get; }

        // active db connection
        ViewModel ActiveDb { get; set; }

        // other dbs
        ViewModel GpsOnlineLogs { get; set;}
        ViewModel SharedLocations { get; set; }
        ViewModel MyData { get; set; }

        // always selected for mapmarking or other operation
        ViewModel SelectedDb { get; set; }

        // selected category
        Categorie SelectedCat { get; set; }

        // Basic IO
        Task<Stream> GetReadFileStream(string file);
        string CreateFileName(string name, string path, bool create_unique_filename);
        Task<Stream> GetWriteFileStream(string file);
        string CopyFile(string file, string destpath, bool move_file, bool overwrite_if_exists);
        bool DeleteFile(string file);
        bool DeleteFolder(string folder, bool delete_all_files_also);
        string FilenameInData(string pathfile);
        void SetFileLastWriteTime(string file, System.DateTime datetime);
        long GetFileSize(string filename);
        bool GetFileExists(string filename);
        /// <summary>
        /// One call can both check for a folder and create it when it is missing.
        /// </summary>
        bool GetDirExist(string path, bool create_if_not_exist);
        List<string> GetFiles(string path, string searchPattern, bool search_subfolders);

        //
        // Special Db
        //

        // Get the active map cache
        ViewModel GetMapCache(string map_name);
        string GetMapCacheName(string map_name, out long size);

        // Standard Db
        ViewModel CreateStandardDb(string name, EnumsConsts.eDatatypes flags);
        /// <summary>
        /// The longer overload adds English and German names and create_if_not_exist; the shorter
        /// one takes only a name and the data type flags.
        /// </summary>
        ViewModel CreateStandardDb(string name,  string english_name, string german_name, EnumsConsts.eDatatypes flags, bool create_if_not_exist);

        // Delete
        bool Delete(ViewModel db);

        // Ren
        ViewModel RenameDb(ViewModel db, string newname);

        // Import a qvd database
        ViewModel Import(string path);

        // dispose
        void Dispose();

        //
        // Platform depended functions not yet in LanraVia
        //

        void BroadcastNewFile(string file);
        /// <summary>
        /// Returns a SQLite.SQLiteConnectionEx for the file, opened read-only when open_readonly is
        /// true.
        /// </summary>
        SQLite.SQLiteConnectionEx OpenNewSqliteDb(string file, bool open_readonly);
    }
}
