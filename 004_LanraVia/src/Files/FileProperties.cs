/*
 * Holds one file's metadata, built either from a local path or from a remote source object, and
 * renders it as text. A remote file has no local path until SetDownloaded records where it was
 * stored, and the read-only-only constructor leaves name and path null.
 */
using System;
using System.IO;

namespace LanraVia.Files
{
    public class FileProperties
    {
        public string Name { get; }
        public string LocalPathFile { get; private set; }
        public DateTime LastTimeWriteUtc { get; }
        public long SizeBytes { get; }
        public object ForeignSource { get; }
        public bool ReadOnly { get; set; }

        public FileProperties(string localfilename)
        {
            Name = Path.GetFileNameWithoutExtension(localfilename);
            LocalPathFile = localfilename;
        }

        public FileProperties(bool isreadonly)
        {
            ReadOnly = isreadonly;
        }

        /// <summary>
        /// Only the path changes; Name and ForeignSource stay, and Info then shows this path
        /// instead of the name.
        /// </summary>
        public void SetDownloaded(string dest) { LocalPathFile = dest; }

        public FileProperties(string localfilename, DateTime lasttimewriteutc, long sizebytes, bool isreadonly)
        {
            Name = Path.GetFileNameWithoutExtension(localfilename);
            LocalPathFile = localfilename;
            LastTimeWriteUtc = lasttimewriteutc;
            SizeBytes = sizebytes;
            ReadOnly = isreadonly;
        }
        public FileProperties(object foreignsource, string name, DateTime lasttimewriteutc, long sizebytes, bool isreadonly)
        {
            ForeignSource = foreignsource;
            Name = name;
            LastTimeWriteUtc = lasttimewriteutc;
            SizeBytes = sizebytes;
            ReadOnly = isreadonly;
        }

        /// <summary>
        /// The path, or else the name, comes first, then the local write time; size is added only
        /// when nonzero.
        /// </summary>
        public string Info()
        {
            string folder = !string.IsNullOrEmpty(LocalPathFile) ? LocalPathFile : Name;
            return SizeBytes == 0 ? $"{folder}{Environment.NewLine}{LastTimeWriteUtc.ToLocalTime()}" : $"{folder}{Environment.NewLine}{LastTimeWriteUtc.ToLocalTime()}, {Geo.Units.FormatSizeMem(SizeBytes)}";
        }

        public override string ToString()
        {
            // Time stays in UTC and size is the raw byte count.
            return $"{LastTimeWriteUtc}\t {SizeBytes}\t {Name}\n";
        }
    }
}
