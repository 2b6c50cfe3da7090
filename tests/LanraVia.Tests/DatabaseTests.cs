/*
 * Exercises the database layer on real files. Each test gets its own AllDatabases over a fresh
 * temp folder, which is set as the static AppDataRootFolder. Settings are kept in memory, so a
 * second AllDatabases can read what the first one stored. The tests create tables, save and
 * reorder points, hide, delete and restore items, copy between tables, append tracklog points and
 * undo edits. Dispose closes all databases before the folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using SQLite;
using Xunit;

namespace LanraVia.Tests
{
    /// <summary>
    /// The collection keeps tests that set the static root folder from running at the same time.
    /// </summary>
    [Collection("PlatformDependant")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "lvdata_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Both AllDatabases instances in the first test share these settings, which carry the
        /// active table across the reopen.
        /// </summary>
        readonly MemorySettings _settings = new MemorySettings();
        readonly AllDatabases _all;

        public DatabaseTests()
        {
            PlatformDependant.AppDataRootFolder = _folder;
            _all = new AllDatabases(_settings);
        }

        public void Dispose()
        {
            _all.Dispose();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Creates a table with all data types through AllDatabases, so its file lands in
        /// RootFolderDbs.
        /// </summary>
        ViewModel NewDb(string name) => _all.CreateStandardDb(name, EnumsConsts.eDatatypes.All);

        Waypoint SaveWp(ViewModel db, string name, double lat = 47, double lon = 11)
        {
            var wp = new Waypoint { Name = name, Coordinate = new Coordinate(lat, lon), Visible = true };
            // Gives the waypoint the table's default category when it has none, before it is
            // saved.
            db.SetDefaultCategorieIfNull(wp);
            db.SaveWaypoint(wp);
            return wp;
        }

        [Fact]
        public void DatabasesAreCreatedRenamedDeletedImportedAndKept()
        {
            Assert.NotNull(_all.MyData);
            Assert.Same(_all.MyData, _all.ActiveDb);
            Assert.Contains("Tracklogs", _all.GpsOnlineLogs.GetCategories(EnumsConsts.eDatatypes.Track).Select(c => c.Name));

            var tour = NewDb("Tour");
            Assert.True(File.Exists(Path.Combine(_all.RootFolderDbs, "Tour.qvmdb")));
            // Creating "tour" returns the existing Tour, so table names match regardless of case.
            Assert.Same(tour, NewDb("tour"));
            // Renaming to MyData's name is refused with null.
            Assert.Null(_all.RenameDb(tour, _all.MyData.Name));
            Assert.Same(tour, _all.RenameDb(tour, "Alps"));
            Assert.True(File.Exists(Path.Combine(_all.RootFolderDbs, "Alps.qvmdb")));
            SaveWp(tour, "Summit");
            _all.ActiveDb = tour;
            // The active table is not deleted, and Delete returns false.
            Assert.False(_all.Delete(tour));

            var notadb = Path.Combine(_folder, "notes.qvmdb");
            File.WriteAllText(notadb, "no database");
            // A file that is not a database is not imported, and Import returns null.
            Assert.Null(_all.Import(notadb));

            _all.Dispose();
            // Reopening with the same settings restores Alps as the active table, together with
            // its saved waypoint.
            var again = new AllDatabases(_settings);
            Assert.Equal("Alps", again.ActiveDb.Name);
            Assert.Equal("Summit", again.ActiveDb.GetWaypoints(0).Single().Name);
            // Switching the active table first lets Alps be deleted, which removes both its file
            // and its lowercase name from the list.
            again.ActiveDb = again.MyData;
            var alps = again.AllDBs.Single(d => d.Name == "Alps");
            Assert.True(again.Delete(alps));
            Assert.False(File.Exists(Path.Combine(again.RootFolderDbs, "Alps.qvmdb")));
            Assert.DoesNotContain("alps", again.AllDBsNames());
            again.Dispose();
        }

        [Fact]
        public void WaypointsRoutesAndTracksAreSavedReadSortedHiddenDeletedAndRestored()
        {
            var db = NewDb("Marks");
            foreach (var name in new[] { "Bravo", "Alpha", "Charlie" })
                SaveWp(db, name);
            var catid = db.NewItemCategorieId(EnumsConsts.eDatatypes.Waypoint);
            // Sorting by name A to Z returns Alpha, Bravo, Charlie, although they were saved as
            // Bravo, Alpha, Charlie.
            var names = db.GetCategorieRecords(EnumsConsts.eDatatypes.Waypoint, catid, Sorting.OrderBy(Sorting.Mode.NameAZ)).Select(m => m.Name);
            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, names);

            var route = new Route { Name = "Loop" };
            db.SetDefaultCategorieIfNull(route);
            db.SaveRoute(route);
            // Route points are saved in reverse, at Pos 2, 1 and 0, yet they are read back by Pos
            // as R0, R1, R2.
            for (int i = 2; i >= 0; i--)
                db.SavePoint(new RouteWaypoint { IdParent = route.Id, Pos = i, Name = "R" + i, Coordinate = new Coordinate(47 + i, 11) });
            Assert.Equal(new[] { "R0", "R1", "R2" }, db.GetRouteWaypoints(route).Select(p => p.Name));

            var track = new Track { Name = "Walk" };
            db.SetDefaultCategorieIfNull(track);
            db.SaveTrack(track);
            // Point i gets Pos 2 − i and longitude 11 + i, so ordered by Pos the longitudes are
            // 13, 12, 11.
            db.SavePointsAdd(Enumerable.Range(0, 3).Select(i => new Trackpoint { IdParent = track.Id, Pos = 2 - i, Coordinate = new Coordinate(47, 11 + i) }).ToList());
            Assert.Equal(new[] { 13.0, 12.0, 11.0 }, db.GetTrackPoints(track).Select(p => p.Lon));
            // InsertAtPos moves the points from Pos 1 onward up by one, which frees Pos 1 for the
            // point saved next: 13, 12.5, 12, 11.
            db.InsertAtPos(track, 1, 1);
            db.SavePoint(new Trackpoint { IdParent = track.Id, Pos = 1, Coordinate = new Coordinate(48, 12.5) });
            Assert.Equal(new[] { 13.0, 12.5, 12.0, 11.0 }, db.GetTrackPoints(track).Select(p => p.Lon));

            // Hiding all marks empties the visible waypoints; showing them again lists the 3
            // waypoints and the route.
            db.SetAllMarksVisible(false);
            Assert.Empty(db.VisibleWaypoints());
            db.SetAllMarksVisible(true);
            Assert.Equal(3, db.VisibleWaypoints().Count());
            Assert.Single(db.VisibleRoutes());

            var bravo = db.GetWaypoints(0).Single(w => w.Name == "Bravo");
            // Marked as deleted, Bravo drops out of the count and out of lookups but keeps its id,
            // so RestoreItem brings it back under the same id.
            db.DeleteItemKeepId(bravo, DeleteMode.MarkAsDeleted);
            Assert.Equal(2, db.CountWaypoints);
            Assert.Null(db.GetWaypoint(bravo.Id));
            db.RestoreItem(bravo);
            Assert.Equal("Bravo", db.GetWaypoint(bravo.Id).Name);

            // Of the 4 track points, one is marked deleted, which leaves a count of 3; deleting
            // the track itself leaves no points at all.
            db.DeleteTrackpoint(db.GetTrackPoints(track).First().Id, DeleteMode.MarkAsDeleted);
            Assert.Equal(3, db.GetPointsCount(track));
            db.DeleteTrack(track.Id, DeleteMode.Delete);
            Assert.Null(db.GetTrack(track.Id));
            Assert.Equal(0, db.GetPointsCount(track));
        }

        [Fact]
        public void CopyPastePutsClonesIntoAnotherTable()
        {
            var source = NewDb("Source");
            var dest = NewDb("Dest");
            var wp = SaveWp(source, "Well", 46.5, 10.5);
            var sourcecat = source.GetCategorie(wp.IdCat);
            // GetOrCreateCategorie makes a Water waypoint category in the target table.
            var destcat = dest.GetOrCreateCategorie("Water", EnumsConsts.eDatatypes.Waypoint, out _);

            CopyPaste.InitCopy(source, sourcecat, false);
            CopyPaste.AddToClip(wp);
            var tracks = dest.GetOrCreateCategorie(null, EnumsConsts.eDatatypes.Track, out _);
            // Pasting a waypoint into a track category is refused, returning null ids and a
            // non-empty reason.
            Assert.Null(CopyPaste.Paste(dest, tracks, out var refused));
            Assert.False(string.IsNullOrEmpty(refused));

            // Into a waypoint category the paste returns the new ids; the clone takes the target
            // category, and the source still holds its one waypoint.
            var ids = CopyPaste.Paste(dest, destcat, out _);
            var copy = dest.GetWaypoint(ids.Single());
            Assert.Equal("Well", copy.Name);
            Assert.Equal(destcat.Id, copy.IdCat);
            Assert.Equal(46.5, copy.Lat);
            Assert.Single(source.GetWaypoints(0));
        }

        [Fact]
        public void TracklogPointsAreAppended()
        {
            var db = _all.GpsOnlineLogs;
            // A fresh tracklog table needs a new online track; once points have been added, it no
            // longer does.
            Assert.True(db.NeedNewOnlineTrack(true));
            var track = db.GetOnlineTrack("Tracklog", true);
            // The first point is passed true and comes back with Fp set, and the positions are
            // given in order as 0 and 1.
            db.AddTrackPoint(track, new Coordinate(47, 11), true);
            db.AddTrackPoint(track, new Coordinate(47.001, 11), false);
            Assert.False(db.NeedNewOnlineTrack(true));
            var points = db.GetTrackPoints(track).ToList();
            Assert.Equal(new[] { 0, 1 }, points.Select(p => p.Pos));
            Assert.True(points[0].Fp);
            // Asking again by name returns the same Track instance.
            Assert.Same(track, db.GetOnlineTrack("Tracklog"));
        }

        [Fact]
        public void PointCursorFindsAPointByIdBeforeItsFirstItem()
        {
            var db = _all.GpsOnlineLogs;
            var track = db.GetOnlineTrack("Tracklog", true);
            db.AddTrackPoint(track, new Coordinate(47, 11), true);
            db.AddTrackPoint(track, new Coordinate(47.001, 11), false);
            var second = db.GetTrackPoints(track).Last().Id;
            // GetItem by id works on a new cursor before any item has been read from it, here
            // finding the second point at 47.001.
            Assert.Equal(47.001, new CursorPoint(db.GetTrackPoints(track), db, track).GetItem(second).Lat);
        }

        [Fact]
        public void UndoRestoresAnEditedWaypoint()
        {
            var db = NewDb("Undo");
            var wp = SaveWp(db, "Old name");
            // UndoRedo works on its own connection to the table's file and records the changes
            // made through db.
            using (var conn = new SQLiteConnection(db.Path))
            {
                var undo = new UndoRedo(conn);
                wp.Name = "New name";
                db.SaveWaypoint(wp);
                Assert.Equal("New name", db.GetWaypoint(wp.Id).Name);
                // Undoing the rename reports Update and restores the old name; undoing the hard
                // delete reports Delete and brings the row back.
                Assert.Equal(UndoStatus.Update, undo.Undo());
                Assert.Equal("Old name", db.GetWaypoint(wp.Id).Name);

                db.DeleteWaypoint(wp.Id, DeleteMode.Delete);
                Assert.Equal(UndoStatus.Delete, undo.Undo());
                Assert.Equal("Old name", db.GetWaypoints(0).Single().Name);
            }
        }
    }
}
