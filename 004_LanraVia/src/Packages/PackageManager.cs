/*
 * Map packages (.qmp): a zip of maps, routing files and databases with an info entry
 * (package.xml) that names the map table, the map centre and zoom and what to unload first. A
 * package is unpacked into its own folder below the packages folder; that folder tells whether
 * it is installed and how new it is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Db;

namespace LanraVia.Packages
{
    public class PackageManager : IDisposable
    {
        public const string INFO_ENTRY = "package.xml";
        /// <summary>
        /// Kept in the package's folder when the install of a GPX package made the database it was imported into.
        /// </summary>
        public const string DB_MADE_ENTRY = "database.made";

        public enum eNewPackageStatus
        {
            AvailableForDownload,
            InstalledAndCurrent,
            NewVersionAvailable,
            ForSaleInQvShop_PleaseOrder,
            CanBeDownloaded_WebpageOnly,
        }

        public class PackageInfo
        {
            public string Info { get; set; }
            public string MyDataMapTable { get; set; }
            public double MapCenterLat { get; set; }
            public double MapCenterLon { get; set; }
            public int MapZoomLevel { get; set; }
            public bool UnloadAllMarks { get; set; }
            public bool CloseAllMaps { get; set; }
        }

        readonly IAllDatatabases _alldbs;
        readonly ReportProgressDelegate _report;
        ZipArchive _zip;
        string _packagefile;

        public PackageInfo Info { get; private set; }

        public PackageManager(IAllDatatabases alldbs, ReportProgressDelegate report = null)
        {
            _alldbs = alldbs;
            _report = report;
        }

        public async Task OpenPackage(string file)
        {
            Dispose();
            _packagefile = file;
            _zip = new ZipArchive(await _alldbs.GetReadFileStream(file), ZipArchiveMode.Read);
            var entry = _zip.GetEntry(INFO_ENTRY);
            Info = new PackageInfo();
            if (entry != null)
                using (var reader = new StreamReader(entry.Open()))
                    Info = HelperX.DeserialiseXmlString<PackageInfo>(reader.ReadToEnd(), out Exception ex) ?? throw ex;
        }

        /// <summary>
        /// Unpacks every file into the package's folder and hands each to import_file with the map
        /// table; returns the folder, or null when import_file refused one or the user cancelled.
        /// </summary>
        public async Task<string> UnpackFiles(Func<string, string, bool> import_file)
        {
            var destfolder = GetDestPath(_packagefile, true);
            var entries = _zip.Entries.Where(e => e.FullName != INFO_ENTRY && !string.IsNullOrEmpty(e.Name)).ToList();
            for (int i = 0; i < entries.Count; i++)
            {
                var destfile = Path.Combine(destfolder, entries[i].FullName);
                if (_report != null && !_report(entries[i].Name, eReportStatus.Progress, (i + 1) * 100 / entries.Count))
                    return null;
                Directory.CreateDirectory(Path.GetDirectoryName(destfile));
                using (var src = entries[i].Open())
                using (var dest = await _alldbs.GetWriteFileStream(destfile))
                    await src.CopyToAsync(dest);
                if (!import_file(destfile, Info.MyDataMapTable))
                    return null;
            }
            return destfolder;
        }

        /// <summary>
        /// The folder of a package (its file name without extension) below the packages folder.
        /// </summary>
        public string GetDestPath(string url, bool create)
        {
            var folder = Path.Combine(_alldbs.RootFolderPackages, Path.GetFileNameWithoutExtension(url));
            _alldbs.GetDirExist(folder, create);
            return folder;
        }

        public async Task CheckPackageStatus(QvFiles.File file)
        {
            if (file.VersionInfo == eNewPackageStatus.ForSaleInQvShop_PleaseOrder)
                return;
            var name = Path.GetFileName(new Uri(file.Url, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(file.Url).AbsolutePath : file.Url);
            if (!PackageFileExtensions().Contains(Path.GetExtension(name).ToLowerInvariant()))
            {
                file.VersionInfo = eNewPackageStatus.CanBeDownloaded_WebpageOnly;
                return;
            }
            var folder = GetDestPath(file.Url, false);
            if (!Directory.Exists(folder) || !Directory.EnumerateFileSystemEntries(folder).Any())
                file.VersionInfo = eNewPackageStatus.AvailableForDownload;
            else
                file.VersionInfo = Directory.GetLastWriteTime(folder) < file.Date ? eNewPackageStatus.NewVersionAvailable : eNewPackageStatus.InstalledAndCurrent;
            if (file.VersionInfo != eNewPackageStatus.AvailableForDownload && !file.Categories.Contains(file.VersionInfo.ToString()))
                file.Categories.Add(file.VersionInfo.ToString());
            await Task.CompletedTask;
        }

        static List<string> PackageFileExtensions()
        {
            var l = new List<string>(Declares.Constants.MAP_DOT_EXTENSIONS) { Declares.Constants.PACKAGE_DOT_EXTENSION, Declares.Constants.ROUTING_DOT_EXTENSION, Declares.Constants.DB_DOT_EXTENSION, Declares.Constants.ZIP_DOT_EXTENSION, Declares.Constants.GPX_DOT_EXTENSION };
            return l;
        }

        /// <summary>
        /// The maps of all databases whose file lies in the package's folder.
        /// </summary>
        public async Task<List<IMarkEx>> GetInstalledMarkex(string url)
        {
            var folder = GetDestPath(url, false);
            var list = new List<IMarkEx>();
            foreach (var vm in _alldbs.AllDBs)
                foreach (var map in vm.GetMaps(0).Where(m => m.Url != null && m.Url.StartsWith(folder, StringComparison.OrdinalIgnoreCase)))
                    list.Add(DbHelper.NewMarkEx(map, vm));
            return await Task.FromResult(list);
        }

        /// <summary>
        /// Deletes the databases the install made (those in the package's folder, and the one a GPX
        /// file was imported into, named as the file, when the install made it: DB_MADE_ENTRY) and the
        /// package's folder; returns an error text or null.
        /// </summary>
        public string DeleteFiles(string url)
        {
            var folder = GetDestPath(url, false);
            foreach (var db in _alldbs.AllDBs.Where(d => d.Path.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                || (DbHelper.IsGpxFile(url) && string.Equals(d.Name, Path.GetFileNameWithoutExtension(url), StringComparison.OrdinalIgnoreCase)
                    && File.Exists(Path.Combine(folder, DB_MADE_ENTRY)))).ToList())
                if (!_alldbs.Delete(db))
                    return "Could not delete " + db.Name;
            return Directory.Exists(folder) && !_alldbs.DeleteFolder(folder, true) ? "Could not delete " + folder : null;
        }

        public void Dispose()
        {
            _zip?.Dispose();
            _zip = null;
        }
    }
}
