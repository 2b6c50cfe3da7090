/*
 * Builds a vector map file with VectorMap, reads it back, registers it in the user database and
 * searches its points. It also checks StyleTags value lookup and the database name list.
 * AppDataRootFolder is static, so it is set to a fresh temporary folder before AllDatabases is
 * built. The PlatformDependant collection keeps other tests that set it from running at the same
 * time. Dispose releases the databases before removing the folder and everything in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Cyterix;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Portal;
using Xunit;

namespace LanraVia.Tests
{
    [Collection("PlatformDependant")]
    public class VectorMapAndDbNameTests : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "lvvecmap_" + Guid.NewGuid().ToString("N"));
        readonly AllDatabases _all;

        public VectorMapAndDbNameTests()
        {
            PlatformDependant.AppDataRootFolder = _folder;
            _all = new AllDatabases(new MemorySettings());
        }

        public void Dispose()
        {
            _all.Dispose();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task VectorMapMadeByTheWriterIsImportedAndItsPoisFoundByLabelAndInfo()
        {
            var file = Path.Combine(_all.RootFolderMaps, "Huts.cyterix");
            using (var writer = new VectorMap(_all.OpenNewSqliteDb(file, false)))
            {
                writer.CreateNewWithMarkex(new MapItem { Name = "Huts" });
                writer.AddWaypoint(new Waypoint { Name = "Meilerhuette", Info = "below the Dreitorspitze", Coordinate = new Coordinate(47.4167, 11.1392) }, new byte[0]);
                writer.AddWaypoint(new Waypoint { Name = "Knorrhuette", Info = "on the Zugspitzplatt", Coordinate = new Coordinate(47.4089, 11.0203) }, new byte[0]);
                // The progress callback returns true on every call.
                writer.FinalizeNewMapWithMarkex((m, s, p) => true);
            }
            MapItem map;
            using (var reader = new VectorMap(_all.OpenNewSqliteDb(file, true)))
            {
                reader.OpenForRead();
                map = reader.Map;
            }
            Assert.Equal("Huts", map.Name);
            // The map is saved as a new record with a new category and its file path as Url, and
            // the searches below then find its points.
            map.Id = 0;
            map.IdCat = _all.MyData.NewItemCategorieId(EnumsConsts.eDatatypes.Map);
            map.Url = file;
            _all.MyData.SaveMap(map);

            var none = new Coordinate();
            // The lower-case phrase still finds Meilerhuette, and only the Name field is searched
            // here.
            var bylabel = await SearchTools.SeachDatabasesLocal("meiler", eSearchRegion.EntireCountry, 0, none, none, eSearchDbFieldsFlags.Name, eSearchInWhichDbs.Qmvs, _all);
            Assert.Equal(new[] { "Meilerhuette" }, bylabel.Marks.Select(m => m.Mark.Name));
            // When Info is searched, the phrase matches inside the second hut's text and not the
            // first's.
            var byinfo = await SearchTools.SeachDatabasesLocal("Zugspitz", eSearchRegion.EntireCountry, 0, none, none, eSearchDbFieldsFlags.Info, eSearchInWhichDbs.Qmvs, _all);
            Assert.Equal(new[] { "Knorrhuette" }, byinfo.Marks.Select(m => m.Mark.Name));
        }

        [Fact]
        public void StyleTagsGiveAValueAmongCommaSeparatedTags()
        {
            // The value comes back without the space that follows the comma separator.
            Assert.Equal("Old Road", new StyleTags { Tags = "highway=primary, name=Old Road" }.GetValue("name"));
        }

        [Fact]
        public void DatabaseNamesAreGivenAsTheNameCheckComparesThem()
        {
            _all.CreateStandardDb("Trip", EnumsConsts.eDatatypes.All);
            var names = _all.AllDBsNames();
            // The new database is listed in lower case, as is the user database's name.
            Assert.Contains("trip", names);
            Assert.Contains(_all.MyData.Name.ToLower(), names);
        }
    }
}
