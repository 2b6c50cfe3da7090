/*
 * .qmz: a map exported together with its key. The container is a zip holding "mapinfo.xml" (the
 * map item in XML), the map's files, and "key.md5", the MD5 of the key it was exported with. It
 * opens only with the same key (the one set under Settings, Keys).
 */
using System;
using System.IO;
using System.IO.Compression;
using LanraVia.Db;

namespace LanraVia.Tiles
{
    public class QmzManager : IDisposable
    {
        public const string MAPINFO_ENTRY = "mapinfo.xml";
        public const string KEY_ENTRY = "key.md5";

        ZipArchive _zip;

        public MapItem MapInfo { get; private set; }

        public QmzManager(Stream stream, ReportProgressDelegate report, string key)
        {
            _zip = new ZipArchive(stream, ZipArchiveMode.Read);
            var keyentry = _zip.GetEntry(KEY_ENTRY);
            if (keyentry != null)
            {
                string stored;
                using (var reader = new StreamReader(keyentry.Open()))
                    stored = reader.ReadToEnd().Trim();
                if (string.IsNullOrEmpty(key) || !string.Equals(stored, Crypt.MD5.MD5.GetHashString(key), StringComparison.OrdinalIgnoreCase))
                    throw new UnauthorizedAccessException("The map was exported with another key.");
            }
            var info = _zip.GetEntry(MAPINFO_ENTRY) ?? throw new InvalidDataException(MAPINFO_ENTRY + " missing");
            using (var reader = new StreamReader(info.Open()))
                MapInfo = HelperX.DeserialiseXmlString<MapItem>(reader.ReadToEnd(), out Exception ex) ?? throw ex;
            report?.Invoke(MapInfo.Name, eReportStatus.Done);
        }

        public void Dispose()
        {
            _zip?.Dispose();
            _zip = null;
        }
    }
}
