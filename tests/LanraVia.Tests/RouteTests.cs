/*
 * Tests RouteEx both alone and against a temporary SQLite file, covering offroad calculation,
 * point editing with undo, saving and reloading, and handing a route to ActiveNavi. Tests that
 * pass null build routes without any database. The others go through the lazy Db property, which
 * opens the file named in _file on first use. Dispose closes that connection before deleting the
 * file. A test that never touched Db leaves no file, and the File.Exists check allows for that.
 */
using System;
using System.IO;
using System.Linq;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Navi;
using LanraVia.Navi.Profiles;
using SQLite;
using Xunit;

namespace LanraVia.Tests
{
    public class RouteTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test its own database
        /// file.
        /// </summary>
        readonly string _file = Path.Combine(Path.GetTempPath(), "lvroute_" + Guid.NewGuid().ToString("N") + ".qvmdb");
        ViewModel _db;

        ViewModel Db => _db ??= new ViewModel(new SQLiteConnectionEx(_file, false), _file, "routes", EnumsConsts.eDatatypes.All);

        public void Dispose()
        {
            _db?.Close();
            if (File.Exists(_file)) File.Delete(_file);
        }

        static RouteWaypoint Rwp(string name, double lat, double lon) => new RouteWaypoint { Name = name, Coordinate = new Coordinate(lat, lon) };

        static RouteEx ThreePoints(ViewModel db)
        {
            // With no database the category id falls back to 0.
            var route = new RouteEx(new Route { Name = "Meridian", IdCat = db?.NewItemCategorieId(EnumsConsts.eDatatypes.Route) ?? 0 }, db);
            route.AddRouteWp(Rwp("A", 47, 11), false);
            route.AddRouteWp(Rwp("B", 48, 11), false);
            route.AddRouteWp(Rwp("C", 49, 11), false);
            return route;
        }

        [Fact]
        public void OffroadRouteOverThreePointsGivesDistanceAndTrack()
        {
            var route = ThreePoints(null);
            route.ApplyAndCalcOffroadProfile();

            Assert.IsType<NaviOffroad>(route.Navi);
            Assert.False(route.NeedRecalc);
            // two degrees of latitude along a meridian
            var length = (route.Mark as Route).LengthMeters;
            // One degree of latitude on a sphere of radius 6371 km is about 111.19 km, so two
            // degrees come to about 222.4 km, inside this range.
            Assert.InRange(length, 221000, 224000);
            // The last waypoint's running total equals the whole route length, to one decimal
            // place.
            Assert.Equal(length, route.RWPs[2].TotalMeters, 1);
            Assert.False(string.IsNullOrEmpty(route.Mark.Summary));

            // the track is read back from the stored result: a great circle from A over B to C
            Assert.NotNull((route.Mark as Route).Navitrack);
            var track = route.Track;
            // Having more points than the three waypoints shows that the track is filled in
            // between them.
            Assert.True(track.CountPoints > 3);
            Assert.Equal(47, track.GetPoint(0).Lat, 6);
            Assert.Equal(49, track.GetPoint(track.CountPoints - 1).Lat, 6);
            // Every point of the first segment keeps longitude 11, because the path never leaves
            // that meridian.
            Assert.All(track[0], p => Assert.Equal(11, p.Lon, 6));
        }

        [Fact]
        public void RoutePointsAreInsertedMovedDeletedRevertedAndUndone()
        {
            var route = ThreePoints(null);
            string Names() => string.Join("", route.RWPs.Select(r => r.Name));

            // InsertRouteWp takes a zero-based index, while Pos is renumbered from 1 after each
            // change.
            var x = Rwp("X", 47.5, 12);
            route.InsertRouteWp(x, 1);
            Assert.Equal("AXBC", Names());
            Assert.Equal(new[] { 1, 2, 3, 4 }, route.RWPs.Select(r => r.Pos));
            // +1 moves X one place toward the end, and MoveRouteWp then changes only its
            // coordinate, not its place.
            route.MovePosition(x, +1);
            Assert.Equal("ABXC", Names());
            route.MoveRouteWp(x, new Coordinate(48.5, 10));
            Assert.Equal(10, route.RWPs[2].Lon);
            route.DeleteRouteWp(x);
            Assert.Equal("ABC", Names());
            // Reversing renumbers from the new first point and marks the route for recalculation.
            route.RevertPoints();
            Assert.Equal("CBA", Names());
            Assert.Equal(1, route.RWPs[0].Pos);
            Assert.True(route.NeedRecalc);

            Assert.True(route.CanUndo);
            // Each UndoLast steps back one edit, first the reversal and then the deletion, and X
            // comes back with the coordinate it had been moved to.
            route.UndoLast();
            Assert.Equal("ABC", Names());
            route.UndoLast();
            Assert.Equal("ABXC", Names());
            Assert.Equal(10, route.RWPs[2].Lon);
        }

        [Fact]
        public void RouteIsSavedAndReadBack()
        {
            var route = ThreePoints(Db);
            route.ApplyAndCalcOffroadProfile();
            // Saving gives the stored route a non-zero Mark.Id, while RouteEx.ID stays 0.
            route.Save(true);
            Assert.NotEqual(0, route.Mark.Id);
            Assert.Equal(0, route.ID);

            // Reading back restores the name, point order, coordinates, offroad profile and the
            // same number of track points.
            var loaded = new RouteEx(Db.GetRoute(route.Mark.Id), Db);
            Assert.Equal("Meridian", loaded.Mark.Name);
            Assert.Equal("ABC", string.Join("", loaded.RWPs.Select(r => r.Name)));
            Assert.Equal(49, loaded.RWPs[2].Lat);
            Assert.True(loaded.Profile.IsOffroad);
            Assert.Equal(route.Track.CountPoints, loaded.Track.CountPoints);

            // a full save after an edit replaces the stored points
            loaded.DeleteRouteWp(loaded.RWPs[1]);
            loaded.Save(true);
            // Only A and C remain stored, so B's old row does not outlast a full save.
            Assert.Equal(new[] { "A", "C" }, Db.GetRouteWaypoints(loaded.Mark).Select(r => r.Name));
        }

        [Fact]
        public void NavigationToAWaypointStartsAtMyLocationAndIsRestored()
        {
            var settings = new MemorySettings();
            // Both ActiveNavi instances share the same settings and database, and the second finds
            // the route that the first was given.
            var navi = new ActiveNavi(settings, Db);
            Assert.False(navi.IsNavigating);

            var dest = new Waypoint { Name = "Hut", Coordinate = new Coordinate(47.1, 11) };
            var naviroute = new RouteEx(dest, Db, (int)(OptionFlags.EngineOffroad | OptionFlags.VehicleShortest));
            var here = new Waypoint { Name = "Start", Coordinate = new Coordinate(47, 11) };
            // PrepareNavi puts the current position in front of the destination, giving a
            // two-point route.
            naviroute.PrepareNavi(here, Db, false);
            Assert.Equal(new[] { "Start", "Hut" }, naviroute.RWPs.Select(r => r.Name));
            naviroute.Calculate(null, false);
            naviroute.Save(true);
            navi.ActiveRoute = naviroute;

            var restored = new ActiveNavi(settings, Db);
            Assert.True(restored.IsNavigating);
            Assert.Equal(2, restored.ActiveRoute.PointsCount);
            NaviStatus status = null;
            restored.ActiveRoute.Navi.NewLocation(new Coordinate(47, 11) { Speed = 10 }, s => status = s);
            restored.ActiveRoute.Navi.NewLocation(new Coordinate(47.05, 11) { Speed = 10 }, s => status = s);
            // From latitude 47.05 to 47.1 along longitude 11 is 0.05 degrees, about 0.05 × 111.19
            // km ≈ 5.56 km.
            Assert.InRange(status.NextDistMeter, 5500, 5600);
            // With one leg left, the next point is the destination, so both distances match.
            Assert.Equal(status.NextDistMeter, status.DestDistMeter, 1);

            // going back from there leads to the start
            var back = restored.ActiveRoute.GetBackRoute(false);
            Assert.Equal("Start", back.RWPs.Last().Name);
        }
    }
}
