/*
 * Download lists: servers that publish a list of files (maps, packages, renderthemes) with name,
 * info, size, date, thumbnail, url and categories. A server brings the function that reads its list;
 * without one the list is the XML form of FileList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using LanraVia.Localization;

namespace LanraVia.Packages
{
    /// <summary>
    /// A server's own reader for the downloaded list text; GetFiles treats a null result as failure
    /// and reports ex's message when ex is set, otherwise the server's URL.
    /// </summary>
    public delegate QvFiles.FileList DeserialiseFileList(string xml, out Exception ex);

    public class QvFiles
    {
        public class Server
        {
            public enum Types { Normal, ShopMaps }

            public string Name { get; set; }
            public Types Type { get; set; }
            public string Url { get; set; }
            /// <summary>
            /// Not serialised, so servers read from XML in GetServers have no reader and GetFiles
            /// falls back to reading the text as FileList XML.
            /// </summary>
            [XmlIgnore]
            public DeserialiseFileList DeserialiseFunc { get; set; }
            /// <summary>
            /// Also excluded from XML, so it holds only a list set at run time.
            /// </summary>
            [XmlIgnore]
            public FileList FileList { get; set; }

            public override string ToString() => Name;
        }

        public class FileList
        {
            public string Name { get; set; }
            public string Info { get; set; }
            public string OriginalUrl { get; set; }
            public List<File> Files { get; set; }

            /// <summary>
            /// "All" first, then every category of the files once, in the order met.
            /// </summary>
            public List<string> GetCategories()
            {
                // "All" leads; null Files or null Categories count as empty, and Contains skips
                // repeats, e.g. files with [maps, hiking] and [hiking, bike] give [All, maps,
                // hiking, bike].
                var cats = new List<string> { AppResources.TextAll };
                foreach (var f in Files ?? new List<File>())
                    foreach (var c in f.Categories ?? new List<string>())
                        if (!cats.Contains(c)) cats.Add(c);
                return cats;
            }
        }

        public class File
        {
            public string Name { get; set; }
            public string Info { get; set; }
            public float SizeMB { get; set; }
            public string Thumbnail { get; set; }
            public string Url { get; set; }
            public DateTime Date { get; set; }
            /// <summary>
            /// Starts as an empty list so CheckPackageStatus can add a status name to it without a
            /// null check.
            /// </summary>
            public List<string> Categories { get; set; } = new List<string>();
            /// <summary>
            /// Excluded from XML; it is set at run time by CheckPackageStatus or by
            /// QvShopCommercialMaps.ModifyFileList.
            /// </summary>
            [XmlIgnore]
            public PackageManager.eNewPackageStatus VersionInfo { get; set; }

            /// <summary>
            /// Below 1 MB the size is shown in KB with no decimals, e.g. 0.5 MB gives 512 KB;
            /// otherwise at most one decimal, e.g. 12.34 gives 12.3 MB.
            /// </summary>
            public string SizeFormatted => SizeMB < 1 ? string.Format("{0:0} KB", SizeMB * 1024) : string.Format("{0:0.#} MB", SizeMB);
            /// <summary>
            /// Short date in the current culture, then the categories, then SizeFormatted, all
            /// joined by commas.
            /// </summary>
            public string DateCatSize => Date.ToString("d") + ", " + string.Join(", ", Categories) + ", " + SizeFormatted;
        }

        /// <summary>
        /// GetServers derives the URL of the server list from this URL, so it must end in
        /// filelist.xml.
        /// </summary>
        public static Server QvDownloadServer = new Server
        {
            Name = "QV Downloads",
            Type = Server.Types.Normal,
            Url = "https://downloads.trailmaps.example/filelist.xml",
        };

        /// <summary>
        /// Builds a new list on each read, so a caller may add or remove entries without changing
        /// later results; the Server objects are shared.
        /// </summary>
        public static List<Server> DefaultServerListMobile => new List<Server> { QvDownloadServer, MapsForge.OpenAndroMapsServer };

        /// <summary>
        /// The given servers plus those the download server lists (a list of Server in XML) when it
        /// can be reached.
        /// </summary>
        public async Task<List<Server>> GetServers(ReportProgressDelegate report, List<Server> defaults)
        {
            // Copies the defaults so the caller's list is left as it was.
            var servers = new List<Server>(defaults);
            // The server list sits beside the file list: ".../filelist.xml" becomes
            // ".../servers.xml".
            var web = await HelperWeb.DownloadAsyncResult(QvDownloadServer.Url.Replace("filelist.xml", "servers.xml"), HelperWeb.eWhat.text);
            // When the download or the XML fails, only the defaults come back and nothing is
            // reported.
            if (web.IsOk)
            {
                var more = HelperX.DeserialiseXmlString<List<Server>>(web.ResultAsString, out Exception ex);
                // Servers whose Name is already in the list are skipped, so a default keeps its
                // entry.
                if (more != null)
                    servers.AddRange(more.Where(s => !servers.Any(x => x.Name == s.Name)));
            }
            return servers;
        }

        public async Task<FileList> GetFiles(Server server, ReportProgressDelegate report)
        {
            // Reports the server's name before the download starts.
            report?.Invoke(server.Name, eReportStatus.Progress);
            // Only shop servers send credentials, the "user:password" text stored by
            // QvShopCommercialMaps.SetAuthentification.
            var web = await HelperWeb.DownloadAsyncResult(server.Url, HelperWeb.eWhat.text,
                server.Type == Server.Types.ShopMaps ? QvShopCommercialMaps.UserPassword : null);
            // A failed download is reported as an error and gives null.
            if (!web.IsOk)
            {
                report?.Invoke(web.ErrorMessage, eReportStatus.Error);
                return null;
            }
            Exception ex;
            var list = server.DeserialiseFunc != null ? server.DeserialiseFunc(web.ResultAsString, out ex) : HelperX.DeserialiseXmlString<FileList>(web.ResultAsString, out ex);
            if (list == null)
            {
                report?.Invoke(ex?.Message ?? server.Url, eReportStatus.Error);
                return null;
            }
            // A list that names its own OriginalUrl keeps it; otherwise it gets the URL it was
            // loaded from.
            list.OriginalUrl = list.OriginalUrl ?? server.Url;
            // Done is reported with the list's Info, or its Name when Info is null.
            report?.Invoke(list.Info ?? list.Name, eReportStatus.Done);
            return list;
        }
    }
}
