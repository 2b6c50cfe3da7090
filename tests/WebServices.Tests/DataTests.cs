/*
 * Runs downloads whose results end up in a database: full data for tours found by a search, and
 * map tiles written into a map cache. Each test gets its own AllDatabases under a fresh temporary
 * AppDataRootFolder, which is set before construction. Dispose releases the databases before the
 * folder is deleted. Tour searches 5 km around one point and requires exactly one result with the
 * given name.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Portal;
using LanraVia.Tiles;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// Jobs that keep what they download in a database: a chosen tour and a map's tile cache.
    /// </summary>
    [Collection("web")]
    public class DataTests : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "webtests_" + Guid.NewGuid().ToString("N"));
        readonly AllDatabases _all;

        public DataTests()
        {
            PlatformDependant.AppDataRootFolder = _folder;
            _all = new AllDatabases(new LanraVia.Tests.MemorySettings());
        }

        public void Dispose()
        {
            _all.Dispose();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Returns true on every call, whatever the message.
        /// </summary>
        static bool Progress(string message, eReportStatus status, int percent) => true;

        static async Task<IMarkEx> Tour(eSearchWhere where, string name)
        {
            var r = await MultiSearch.AsyncSearchJob(new SearchJob(where) { Center = new Coordinate(47.49, 11.09), Radius_meter = 5000 });
            return r.Marks.Single(m => m.Mark.Name == name);
        }

        [Fact]
        public async Task GpsiesTourIsDownloadedWhenChosen()
        {
            var tour = await Tour(eSearchWhere.GPSies, "Loisachrunde Garmisch");
            Assert.True(await OnlinePortal.DownloadFullData(tour, _all.MyData, Progress));
            Assert.Equal(37, tour.Track[0].Count);
            // A search leaves Flags at 65536, and after the download it is 0.
            Assert.Equal(0, tour.Mark.Flags);
        }

        [Fact]
        public async Task EasyRoutesTourIsDownloadedWithTrackAndRoute()
        {
            var tour = (RouteEx)await Tour(eSearchWhere.easyROUTES, "Loisachrunde Garmisch");
            Assert.True(await OnlinePortal.DownloadFullData(tour, _all.MyData, Progress));
            Assert.Equal(7, tour.RWPs.Count);   // every sixth of the 37 points
            Assert.Equal("Start", tour.RWPs[0].Name);
            // After the download the mark has no Source.
            Assert.Null(tour.Mark.Source);
        }

        [Fact]
        public async Task CacheFillStoresTheTilesOfAWebMap()
        {
            var cache = _all.GetMapCache("OpenStreetMap");
            // The tile list covers a 1000 m area at zoom 14.
            var tiles = WebTiles.TileListArea(new LocationArea(new Coordinate(47.49, 11.09), 1000), 14, 0, 100);
            // DownloadTile returns null for each tile it stores, and every tile lands in the
            // cache, so the counts match.
            foreach (var t in tiles)
                Assert.Null(await WebTiles.DownloadTile(t, "https://a.tile.openstreetmap.org/{0}/{1}/{2}.png", cache));
            Assert.Equal(tiles.Count, cache.CountTiles);
            var png = cache.GetMapTile(tiles[0].Z, tiles[0].X, tiles[0].Y).Tile;
            // The stored bytes start with the PNG file signature.
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        }
    }
}
