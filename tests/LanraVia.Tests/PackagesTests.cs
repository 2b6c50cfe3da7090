/*
 * Exercises packages and maps in a per-test app-data folder. A zipped .qmp package is opened,
 * unpacked, checked against a listed download and deleted. An mbtiles database is read for
 * metadata and a tile, and a .qmz archive opens only with the key whose MD5 hash it holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Packages;
using LanraVia.Tiles;
using SQLite;
using Xunit;

namespace LanraVia.Tests
{
    [Collection("PlatformDependant")]
    public class PackagesTests : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "lvpack_" + Guid.NewGuid().ToString("N"));
        readonly AllDatabases _all;

        public PackagesTests()
        {
            // The static app-data root is set before AllDatabases is created, so every file lands
            // in the temporary folder that Dispose deletes.
            PlatformDependant.AppDataRootFolder = _folder;
            _all = new AllDatabases(new MemorySettings());
        }

        public void Dispose()
        {
            _all.Dispose();
            Directory.Delete(_folder, true);
        }

        static void AddEntry(ZipArchive zip, string name, string text)
        {
            // Disposing the writer closes the entry, which ZipArchive requires before the next
            // entry can be created in create mode.
            using (var w = new StreamWriter(zip.CreateEntry(name).Open()))
                w.Write(text);
        }

        [Fact]
        public async Task PackageIsUnpackedListedAsInstalledAndDeleted()
        {
            var qmp = Path.Combine(_folder, "Alps.qmp");
            using (var zip = ZipFile.Open(qmp, ZipArchiveMode.Create))
            {
                // The info entry names the map table Alps, which the unpack callback receives
                // alongside each file.
                AddEntry(zip, PackageManager.INFO_ENTRY, "<PackageInfo><MyDataMapTable>Alps</MyDataMapTable><MapZoomLevel>9</MapZoomLevel></PackageInfo>");
                AddEntry(zip, "Routing/alps.qmr", "routing");
            }
            var pm = new PackageManager(_all);
            await pm.OpenPackage(qmp);
            Assert.Equal(9, pm.Info.MapZoomLevel);
            var imported = new List<string>();
            // The callback is given each unpacked file with its table and returns true. Only the
            // routing file is reported, not the info entry.
            var dest = await pm.UnpackFiles((file, table) => { imported.Add(Path.GetFileName(file) + "@" + table); return true; });
            pm.Dispose();
            Assert.Equal(new[] { "alps.qmr@Alps" }, imported);
            Assert.True(File.Exists(Path.Combine(dest, "Routing", "alps.qmr")));

            // A listing dated a day before now counts as the installed, current version; a date a
            // day ahead counts as a newer version.
            var listed = new QvFiles.File { Url = "https://downloads.example/maps/Alps.qmp", Date = DateTime.Now.AddDays(-1) };
            await pm.CheckPackageStatus(listed);
            Assert.Equal(PackageManager.eNewPackageStatus.InstalledAndCurrent, listed.VersionInfo);
            listed.Date = DateTime.Now.AddDays(1);
            await pm.CheckPackageStatus(listed);
            Assert.Equal(PackageManager.eNewPackageStatus.NewVersionAvailable, listed.VersionInfo);

            // DeleteFiles returns null here. After it, the same listing reads as only available
            // for download.
            Assert.Null(pm.DeleteFiles(listed.Url));
            await pm.CheckPackageStatus(listed);
            Assert.Equal(PackageManager.eNewPackageStatus.AvailableForDownload, listed.VersionInfo);
        }

        [Fact]
        public void MbtilesMetadataAndTileAreRead()
        {
            var file = Path.Combine(_folder, "alps.mbtiles");
            using (var conn = new SQLiteConnection(file))
            {
                conn.Execute("CREATE TABLE metadata (name text, value text)");
                conn.Execute("CREATE TABLE tiles (zoom_level integer, tile_column integer, tile_row integer, tile_data blob)");
                foreach (var kv in new[] { ("name", "Alps"), ("maxzoom", "14"), ("bounds", "10.5,46.5,12.5,47.75") })
                    conn.Execute("INSERT INTO metadata VALUES (?, ?)", kv.Item1, kv.Item2);
                // mbtiles rows count from the south. At zoom 1, top-down row 0 is stored as
                // tile_row 2^1 − 1 − 0 = 1, so GetTile(1, 0, 0) must return this tile.
                conn.Execute("INSERT INTO tiles VALUES (1, 0, 1, ?)", Encoding.ASCII.GetBytes("north-west"));
            }
            var map = new MapItem();
            using (var mbtiles = new MapBoxTileManager(_all.OpenNewSqliteDb(file, true)))
            {
                mbtiles.ReadMetas(map);
                Assert.Equal("north-west", Encoding.ASCII.GetString(mbtiles.GetTile(1, 0, 0)));
                // Top-down row 1 maps to tile_row 0, which holds no tile.
                Assert.Null(mbtiles.GetTile(1, 0, 1));
            }
            Assert.Equal("Alps", map.Name);
            Assert.Equal(14, map.MaxZoomLevel);
            // The bounds are west,south,east,north, so AreaNorth takes the fourth value.
            Assert.Equal(47.75, map.AreaNorth);
        }

        [Fact]
        public void QmzOpensOnlyWithItsKey()
        {
            var bytes = new MemoryStream();
            using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create, true))
            {
                AddEntry(zip, QmzManager.MAPINFO_ENTRY, "<MapItem><Name>Topo</Name></MapItem>");
                // The key entry holds the MD5 hash string of the key. The manager opens only when
                // the given key hashes to the same string; otherwise its constructor throws.
                AddEntry(zip, QmzManager.KEY_ENTRY, Crypt.MD5.MD5.GetHashString("K3y"));
            }
            using (var qmz = new QmzManager(new MemoryStream(bytes.ToArray()), null, "K3y"))
                Assert.Equal("Topo", qmz.MapInfo.Name);
            Assert.Throws<UnauthorizedAccessException>(() => new QmzManager(new MemoryStream(bytes.ToArray()), null, "wrong"));
        }
    }
}
