/*
 * Stands in for the download servers and the map shop. Download lists are made from the files
 * of a local folder: data/downloads/packages for the program's own download server (FileList XML,
 * servers.xml names one more server per further subfolder), data/downloads/oam for the
 * OpenAndroMaps list (its own XML layout) and its files. The shop (data/shop.csv) is a sign-in and
 * licence stand-in: it needs a user and password, lists its maps, counts none as bought and
 * refuses every map check.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebServices
{
    public class Downloads
    {
        readonly string _root, _shop;

        public Downloads(string datafolder)
        {
            _root = Path.Combine(datafolder, "downloads");
            _shop = Path.Combine(datafolder, "shop.csv");
        }

        const string Own = "https://downloads.trailmaps.example/";

        public Answer Files(Req r)
        {
            if (r.Host.EndsWith("openandromaps.org"))
            {
                if (r.Path.EndsWith("/oam_maps_download_list.xml")) return OamList();
                return File(Path.Combine(_root, "oam", Path.GetFileName(r.Path)));
            }
            if (r.Path == "/servers.xml")
                return Answer.Xml(new XElement("ArrayOfServer", Directory.GetDirectories(_root).Select(Path.GetFileName).Where(d => d != "packages" && d != "oam").OrderBy(d => d)
                    .Select(d => new XElement("Server", new XElement("Name", d), new XElement("Type", "Normal"), new XElement("Url", Own + d + "/filelist.xml")))).ToString());
            if (r.Path == "/filelist.xml") return List("packages", "Downloads");
            var parts = r.Path.Trim('/').Split('/');
            if (parts.Length == 2 && parts[1] == "filelist.xml") return List(parts[0], parts[0]);
            // A single path segment names a file in packages, for example "/a.zip" →
            // packages/a.zip. Longer paths map onto subfolders, for example "/x/a.zip" → x/a.zip.
            return File(Path.Combine(_root, parts.Length == 1 ? Path.Combine("packages", parts[0]) : Path.Combine(parts)));
        }

        Answer File(string path)
        {
            var full = Path.GetFullPath(path);
            // A resolved path outside the downloads folder, for example through "..", is answered
            // as not found.
            if (!full.StartsWith(Path.GetFullPath(_root)) || !System.IO.File.Exists(full)) return Answer.NotFound(Path.GetFileName(path));
            return new Answer { ContentType = "application/octet-stream", Body = System.IO.File.ReadAllBytes(full) };
        }

        /// <summary>
        /// FileList XML of the files in one subfolder, each with its size, date and type as category.
        /// </summary>
        Answer List(string folder, string name)
        {
            var dir = Path.Combine(_root, folder);
            if (!Directory.Exists(dir)) return Answer.NotFound(folder);
            var x = new XElement("FileList", new XElement("Name", name), new XElement("Info", Directory.GetFiles(dir).Length + " files"), new XElement("OriginalUrl", Own),
                new XElement("Files", Directory.GetFiles(dir).OrderBy(f => f).Select(f => new XElement("File",
                    new XElement("Name", Path.GetFileNameWithoutExtension(f)),
                    new XElement("Info", Path.GetFileName(f)),
                    new XElement("SizeMB", Geo.F(new FileInfo(f).Length / 1048576.0, "0.000000")),
                    new XElement("Url", Own + (folder == "packages" ? "" : folder + "/") + Uri.EscapeDataString(Path.GetFileName(f))),
                    new XElement("Date", System.IO.File.GetLastWriteTimeUtc(f).ToString("s")),
                    new XElement("Categories", new XElement("string", Path.GetExtension(f).TrimStart('.').ToUpper()))))));
            return Answer.Xml(x.ToString());
        }

        Answer OamList()
        {
            var files = Directory.GetFiles(Path.Combine(_root, "oam")).Where(f => Path.GetFileName(f) != "Elevate2.zip").OrderBy(f => f);
            var x = new XElement("FileList", new XElement("Name", "OpenAndroMaps"), new XElement("Info", "Maps for download"),
                new XElement("downloads", files.Select(f => new XElement("download",
                    new XElement("MapName", Path.GetFileNameWithoutExtension(f).Replace('_', ' ')),
                    new XElement("MapMainCat", "europe"), new XElement("MapSubCat", Path.GetFileNameWithoutExtension(f).Split('_')[0].ToLower()),
                    new XElement("MapDate", System.IO.File.GetLastWriteTimeUtc(f).ToString("s")),
                    new XElement("SizeMB", (int)Math.Ceiling(new FileInfo(f).Length / 1048576.0)),
                    new XElement("coverage", "http://download2.openandromaps.org/thumbnails/" + Path.GetFileNameWithoutExtension(f) + ".png"),
                    new XElement("MapLink", "http://download2.openandromaps.org/mapsV4/europe/" + Path.GetFileName(f)),
                    new XElement("NotesCoverage", "gridSizeInDegree=1.0"), new XElement("NotesMiscV4", "")))));
            return Answer.Xml(x.ToString());
        }

        #region Shop
        public Answer Shop(Req r)
        {
            if (string.IsNullOrEmpty(r.User) || string.IsNullOrEmpty(r.Password))
                return Answer.Text("Please sign in", "text/plain", 401);
            switch (r.Path)
            {
                case "/maps/catalogue.xml":
                    // Each shop.csv line not starting with '#' and not blank is read as
                    // name;info;size;date;file. The file name is appended to the download URL.
                    var maps = System.IO.File.ReadAllLines(_shop).Where(l => !l.StartsWith("#") && l.Trim() != "").Select(l => l.Split(';'));
                    return Answer.Xml(new XElement("FileList", new XElement("Name", "Shop"), new XElement("Info", "Commercial maps"),
                        new XElement("Files", maps.Select(m => new XElement("File", new XElement("Name", m[0]), new XElement("Info", m[1]), new XElement("SizeMB", m[2]),
                            new XElement("Url", "https://shop.trailmaps.example/maps/files/" + m[4]), new XElement("Date", m[3]),
                            new XElement("Categories", new XElement("string", "Map"), new XElement("string", "Shop")))))).ToString());
                case "/maps/purchased.xml":
                    return Answer.Xml(new XElement("FileList", new XElement("Name", "Purchased by " + r.User), new XElement("Info", "No maps bought"), new XElement("Files")).ToString());
                case "/maps/check":
                    return Answer.Text("NOT PURCHASED: module " + r.Q("module") + " is not licensed to " + r.User);
                default:
                    return Answer.Text("no licence", "text/plain", 403);
            }
        }
        #endregion
    }
}
