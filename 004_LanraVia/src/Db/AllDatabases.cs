/*
 * The set of .qvmdb databases the app works on, on a plain file system: the data folder
 * (QVM_Data or LANRAVIA_Data under PlatformDependant.AppDataRootFolder) with its sub folders,
 * every database of the DBs folder and of the installed packages, the default databases of DefaultDbs (created on first use),
 * the map tile caches of the Cache folder, and which database is active (kept in
 * AppSettings.ActiveDatabaseName) and selected. The program's start creates it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Declares;

namespace LanraVia.Db
{
    public class AllDatabases : IAllDatatabases
    {
        readonly AppSettings _settings;
        ViewModel _activeDb;
        readonly Dictionary<string, ViewModel> _mapCaches = new Dictionary<string, ViewModel>();

        public AllDatabases(AppSettings settings)
        {
            _settings = settings;
            RootFolder = Path.Combine(PlatformDependant.AppDataRootFolder, PlatformDependant.IsLanraVia ? Constants.ROOT_FOLDER_LANRAVIA : Constants.ROOT_FOLDER_QVM);
            foreach (var folder in new[] { RootFolder, RootFolderDbs, RootFolderMaps, RootFolderGpx, RootFolderPic, RootFolderRouting, RootFolderPackages })
                GetDirExist(folder, true);

            AllDBs = new ObservableCollection<ViewModel>();
            foreach (var file in GetFiles(RootFolderDbs, "*" + Constants.DB_DOT_EXTENSION, false).Concat(GetFiles(RootFolderPackages, "*" + Constants.DB_DOT_EXTENSION, true)))
            {
                var db = OpenDb(file, EnumsConsts.eDatatypes.None);
                if (db != null)
                    AllDBs.Add(db);
            }
            foreach (DefaultDbs.DbType dbtype in Enum.GetValues(typeof(DefaultDbs.DbType)))
                InitDefaultDb(dbtype);

            ActiveDb = AllDBs.FirstOrDefault(db => db.Path == _settings.ActiveDatabaseName) ?? MyData;
            SelectedDb = _activeDb;
            AllDBs.CollectionChanged += (s, e) => UpdateDBsInfo(); // a database created or imported later shows in the list too
        }

        void InitDefaultDb(DefaultDbs.DbType dbtype)
        {
            var name = DefaultDbs.GetDbNameAndProperties(dbtype, out var flags, out var tables, out var alternativename);
            var english = HelperX.IsGerman ? alternativename : name;
            var german = HelperX.IsGerman ? name : alternativename;
            // MyData, GpsOnline and SharedLocations the program can't run without; the others only while CreateDefaultDbs is on
            var db = CreateStandardDb(name, english, german, flags, _settings.CreateDefaultDbs || dbtype <= DefaultDbs.DbType.SharedLocations);
            if (db == null)
                return;
            db.DbType = dbtype;
            db.IsStandardDb = true;
            foreach (var table in tables)
                db.GetOrCreateCategorieId(table.Name, table.Datatype);
            switch (dbtype)
            {
                case DefaultDbs.DbType.MyData: MyData = db; break;
                case DefaultDbs.DbType.GpsOnline: GpsOnlineLogs = db; break;
                case DefaultDbs.DbType.SharedLocations: SharedLocations = db; break;
            }
        }

        /// <summary>
        /// Opens a database file; null when it is no database or one this version can't use.
        /// </summary>
        ViewModel OpenDb(string file, EnumsConsts.eDatatypes flags)
        {
            var conn = OpenNewSqliteDb(file, false);
            try
            {
                var db = new ViewModel(conn, file, Path.GetFileNameWithoutExtension(file), flags);
                if (!db.CantUse)
                    return db;
            }
            catch (Exception)
            {
            }
            conn.Dispose();
            return null;
        }

        static bool SameName(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public ObservableCollection<ViewModel> AllDBs { get; set; }

        public void UpdateDBsInfo()
        {
            foreach (var db in AllDBs)
            {
                db.DisplayName = db.Name;
                var counts = new List<string>();
                if (db.HasWps) counts.Add(DbHelper.CountRecords(EnumsConsts.eDatatypes.Waypoint, db.CountWaypoints));
                if (db.HasRoutes) counts.Add(DbHelper.CountRecords(EnumsConsts.eDatatypes.Route, db.CountRoutes));
                if (db.HasTracks) counts.Add(DbHelper.CountRecords(EnumsConsts.eDatatypes.Track, db.CountTracks));
                if (db.HasMaps) counts.Add(DbHelper.CountRecords(EnumsConsts.eDatatypes.Map, db.CountMaps));
                db.DisplayInfo = string.Join(", ", counts);
            }
        }

        public List<string> AllDBsNames() => AllDBs.Select(db => db.Name.ToLower()).ToList();

        public string RootFolder { get; }
        public string RootFolderDbs => Path.Combine(RootFolder, Constants.DBS_FOLDER);
        public string RootFolderMaps => Path.Combine(RootFolder, Constants.MAPS_FOLDER);
        public string RootFolderGpx => Path.Combine(RootFolder, Constants.GPX_FOLDER);
        public string RootFolderPic => Path.Combine(RootFolder, Constants.PIC_FOLDER);
        public string RootFolderRouting => Path.Combine(RootFolder, Constants.ROUTING_FOLDER);
        public string RootFolderPackages => Path.Combine(RootFolder, Constants.PACKAGE_FOLDER);

        public ViewModel ActiveDb
        {
            get => _activeDb;
            set
            {
                _activeDb = value;
                _settings.ActiveDatabaseName = value?.Path ?? "";
            }
        }

        public ViewModel GpsOnlineLogs { get; set; }
        public ViewModel SharedLocations { get; set; }
        public ViewModel MyData { get; set; }
        public ViewModel SelectedDb { get; set; }
        public Categorie SelectedCat { get; set; }

        #region Basic IO
        public Task<Stream> GetReadFileStream(string file) => Task.FromResult<Stream>(File.OpenRead(file));

        public Task<Stream> GetWriteFileStream(string file)
        {
            GetDirExist(Path.GetDirectoryName(file), true);
            return Task.FromResult<Stream>(File.Create(file));
        }

        /// <summary>
        /// The full name of a file name in a folder (relative ones lie in the data folder), with
        /// the characters a file name can't hold replaced; with create_unique_filename an
        /// existing file gives name_1, name_2, ...
        /// </summary>
        public string CreateFileName(string name, string path, bool create_unique_filename)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            var folder = FilenameInData(path);
            GetDirExist(folder, true);
            var file = Path.Combine(folder, name);
            for (int i = 1; create_unique_filename && File.Exists(file); i++)
                file = Path.Combine(folder, Path.GetFileNameWithoutExtension(name) + "_" + i + Path.GetExtension(name));
            return file;
        }

        /// <summary>
        /// Copies or moves the file into destpath and returns its new name; null when it exists
        /// there and may not be overwritten.
        /// </summary>
        public string CopyFile(string file, string destpath, bool move_file, bool overwrite_if_exists)
        {
            GetDirExist(destpath, true);
            var dest = Path.Combine(destpath, Path.GetFileName(file));
            if (string.Equals(Path.GetFullPath(dest), Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase))
                return dest;
            if (File.Exists(dest) && !overwrite_if_exists)
                return null;
            if (move_file)
                File.Move(file, dest, overwrite_if_exists);
            else
                File.Copy(file, dest, overwrite_if_exists);
            return dest;
        }

        public bool DeleteFile(string file)
        {
            try
            {
                if (File.Exists(file))
                    File.Delete(file);
                return !File.Exists(file);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DeleteFolder(string folder, bool delete_all_files_also)
        {
            try
            {
                Directory.Delete(folder, delete_all_files_also);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A file name as stored in the data ({qvdata}/... or relative to the data folder) as full name.
        /// </summary>
        public string FilenameInData(string pathfile)
        {
            if (string.IsNullOrEmpty(pathfile))
                return pathfile;
            pathfile = pathfile.Replace(Constants.ROOTPLACEHOLDER, RootFolder);
            return Path.IsPathRooted(pathfile) ? pathfile : Path.Combine(RootFolder, pathfile);
        }

        public void SetFileLastWriteTime(string file, DateTime datetime) => File.SetLastWriteTime(file, datetime);

        public long GetFileSize(string filename) => File.Exists(filename) ? new FileInfo(filename).Length : 0;

        public bool GetFileExists(string filename) => File.Exists(filename);

        public bool GetDirExist(string path, bool create_if_not_exist)
        {
            if (!Directory.Exists(path) && create_if_not_exist)
                Directory.CreateDirectory(path);
            return Directory.Exists(path);
        }

        public List<string> GetFiles(string path, string searchPattern, bool search_subfolders)
        {
            if (!Directory.Exists(path))
                return new List<string>();
            return Directory.GetFiles(path, searchPattern, search_subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).OrderBy(f => f).ToList();
        }
        #endregion

        #region Special Db
        public string GetMapCacheName(string map_name, out long size)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
                map_name = map_name.Replace(c, '_');
            var file = Path.Combine(RootFolder, Constants.CACHE_FOLDER, map_name + Constants.MAPCACHE_DOT_EXTENSION);
            size = GetFileSize(file);
            return file;
        }

        public ViewModel GetMapCache(string map_name)
        {
            var file = GetMapCacheName(map_name, out _);
            if (!_mapCaches.TryGetValue(file, out var cache))
            {
                GetDirExist(Path.GetDirectoryName(file), true);
                cache = OpenDb(file, EnumsConsts.eDatatypes.MapTile);
                if (cache != null)
                    _mapCaches[file] = cache;
            }
            return cache;
        }
        #endregion

        #region Standard Db
        public ViewModel CreateStandardDb(string name, EnumsConsts.eDatatypes flags) =>
            CreateStandardDb(name, null, null, flags, true);

        /// <summary>
        /// The database of that name (or of its English or German name) in the DBs folder; a new
        /// one when there is none and create_if_not_exist is set, else null.
        /// </summary>
        public ViewModel CreateStandardDb(string name, string english_name, string german_name, EnumsConsts.eDatatypes flags, bool create_if_not_exist)
        {
            var db = AllDBs.FirstOrDefault(d => SameName(d.Name, name))
                ?? AllDBs.FirstOrDefault(d => SameName(d.Name, english_name) || SameName(d.Name, german_name));
            if (db != null)
                return db;
            if (!create_if_not_exist)
                return null;
            db = OpenDb(Path.Combine(RootFolderDbs, name + Constants.DB_DOT_EXTENSION), flags);
            if (db != null)
                AllDBs.Add(db);
            return db;
        }

        /// <summary>
        /// Closes the database, deletes its file and takes it from AllDBs. The active one can't
        /// be deleted; a default database is created anew, empty.
        /// </summary>
        public bool Delete(ViewModel db)
        {
            if (db == null || db == ActiveDb)
                return false;
            db.Dispose();
            if (!DeleteFile(db.Path))
                return false;
            AllDBs.Remove(db);
            if (SelectedDb == db)
                SelectedDb = ActiveDb;
            if (db.IsStandardDb)
                InitDefaultDb(db.DbType);
            return true;
        }

        /// <summary>
        /// Renames the file of the database; null when a database of that name exists already.
        /// </summary>
        public ViewModel RenameDb(ViewModel db, string newname)
        {
            var newfile = Path.Combine(Path.GetDirectoryName(db.Path), newname + Path.GetExtension(db.Path));
            if (AllDBs.Any(d => d != db && SameName(d.Name, newname)) || File.Exists(newfile))
                return null;
            var readOnly = db.IsReadOnly;
            db.Close();
            File.Move(db.Path, newfile);
            db.ReOpen(newfile, readOnly);
            if (db == ActiveDb)
                ActiveDb = db;
            UpdateDBsInfo();
            return db;
        }

        /// <summary>
        /// Adds a database file to AllDBs; null when it is no database this version can use.
        /// </summary>
        public ViewModel Import(string path)
        {
            var db = AllDBs.FirstOrDefault(d => string.Equals(d.Path, path, StringComparison.OrdinalIgnoreCase));
            if (db != null)
                return db;
            if (!File.Exists(path))
                return null;
            db = OpenDb(path, EnumsConsts.eDatatypes.None);
            if (db != null)
                AllDBs.Add(db);
            return db;
        }
        #endregion

        public void Dispose()
        {
            foreach (var db in AllDBs.Concat(_mapCaches.Values))
                db.Dispose();
            _mapCaches.Clear();
        }

        /// <summary>
        /// A plain file system keeps no index of media files that would need telling.
        /// </summary>
        public void BroadcastNewFile(string file)
        {
        }

        public SQLite.SQLiteConnectionEx OpenNewSqliteDb(string file, bool open_readonly) =>
            new SQLite.SQLiteConnectionEx(file, open_readonly);
    }
}
