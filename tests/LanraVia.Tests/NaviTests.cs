/*
 * Runs offroad navigation against a real SQLite file in the temp folder. A route is built and
 * stored as the active route, and ActiveNavi is then created from the settings, as after an app
 * restart. Location updates along the route must bring the remaining distance to zero.
 */
using System;
using System.IO;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Navi;
using SQLite;
using Xunit;

namespace LanraVia.Tests
{
    public class NaviTests : IDisposable
    {
        readonly string _file = Path.Combine(Path.GetTempPath(), "lvnavi_" + Guid.NewGuid().ToString("N") + ".qvmdb");
        readonly ViewModel _db;

        public NaviTests()
        {
            _db = new ViewModel(new SQLiteConnectionEx(_file, false), _file, "navi", EnumsConsts.eDatatypes.All);
        }

        public void Dispose()
        {
            // Closing the database first releases the file, so Delete can remove it.
            _db.Close();
            File.Delete(_file);
        }

        [Theory]
        [InlineData(2.0)]   // a stored length above the points' own totals
        [InlineData(0.4)]   // and one below them
        public void ResumedOffroadNavigationHasNoDistanceLeftAtTheDestination(double storedlengthfactor)
        {
            // navigation along A-B-C starts: the route is calculated offroad and stored as the active route
            var route = new RouteEx(new Route { Name = "Tour", IdCat = _db.ActiveRoutesCategorieId }, _db);
            foreach (var lat in new[] { 47.50, 47.51, 47.52 })
                route.AddRouteWp(new RouteWaypoint { Coordinate = new Coordinate(lat, 11.25) }, false);
            route.ApplyAndCalcOffroadProfile();
            double total = route.RWPs[2].TotalMeters;
            (route.Mark as Route).LengthMeters = total * storedlengthfactor;
            route.Save(true);
            var settings = new MemorySettings { ActiveRouteID = route.Mark.Id };

            // the app starts again while navigating
            var navi = new ActiveNavi(settings, _db).ActiveRoute.Navi;
            NaviStatus status = null;
            navi.NewLocation(new Coordinate(47.50, 11.25), s => status = s);
            // At the start point the whole route total remains, compared in whole metres.
            Assert.Equal(total, status.DestDistMeter, 0);
            navi.NewLocation(new Coordinate(47.51, 11.25), s => status = s);
            navi.NewLocation(new Coordinate(47.52, 11.25), s => status = s);
            Assert.Equal(0, status.DestDistMeter, 0);
        }
    }
}
