/*
 * Asks three online routing engines for the same three-station route and checks each answer with
 * AssertRoute. Stations returns a new list on every call, so an engine that changes the waypoints
 * cannot affect another test. Progress returns true on every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Db;
using LanraVia.Navi;
using LanraVia.Navi.Profiles;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// A route by each online engine, Garmisch - Mittenwald - Innsbruck: about 14.2 + 20.8 km in straight lines.
    /// </summary>
    [Collection("web")]
    public class RoutingTests
    {
        static List<RouteWaypoint> Stations() => new List<RouteWaypoint>
        {
            new RouteWaypoint { Name = "Garmisch", Lat = 47.49209, Lon = 11.09576 },
            new RouteWaypoint { Name = "Mittenwald", Lat = 47.44221, Lon = 11.26155 },
            new RouteWaypoint { Name = "Innsbruck", Lat = 47.26921, Lon = 11.40410 },
        };

        static bool Progress(string message, eReportStatus status, int percent) => true;

        static void AssertRoute(NaviStatus status, INavi navi, double kmh)
        {
            // If the result is not OK, the failure message shows the summary and the error.
            Assert.True(status.ResultOk, status.ResultSummary + status.Error);
            Assert.InRange(status.LengthMeters, 34000, 36000);
            // The duration must lie within 60 s of the length divided by the speed in m/s; for
            // example, 35000 m at 60 km/h (16.67 m/s) gives 2100 s, so 2040 to 2160 s.
            Assert.InRange(status.DurationSeconds, status.LengthMeters / (kmh / 3.6) - 60, status.LengthMeters / (kmh / 3.6) + 60);
            Assert.True(navi.ResultTrack.Count >= 3);
        }

        [Fact]
        public async Task OsrmCalculatesTheShortestCarRoute()
        {
            var rwps = Stations();
            var navi = new NaviOsrm(new Route(), rwps);
            var status = await navi.CalcRouteAsync(rwps, new Profile(OptionFlags.EngineOSRM | OptionFlags.VehicleCar | OptionFlags.VehicleShortest), Progress);
            AssertRoute(status, navi, 60);
            // The running totals on the last track point must equal the overall length and
            // duration within 1 m and 1 s.
            var last = navi.ResultTrack[navi.ResultTrack.Count - 1];
            Assert.InRange(last.TotalMeters, status.LengthMeters - 1, status.LengthMeters + 1);
            Assert.InRange(last.TotalSeconds, status.DurationSeconds - 1, status.DurationSeconds + 1);
        }

        [Fact]
        public async Task GraphhopperCalculatesABicycleRoute()
        {
            var rwps = Stations();
            var navi = new NaviGraphhopper(new Route(), rwps);
            var status = await navi.CalcRouteAsync(rwps, new Profile(OptionFlags.EngineGraphhopper | OptionFlags.VehicleBicycle), Progress);
            AssertRoute(status, navi, 18);
        }

        [Fact]
        public async Task GoogleCalculatesAWalkingRoute()
        {
            var rwps = Stations();
            var navi = new NaviGoogle(new Route(), rwps);
            var status = await navi.CalcRouteAsync(rwps, new Profile(OptionFlags.EngineOnroadGoogle | OptionFlags.VehicleWalking), Progress);
            AssertRoute(status, navi, 5);
        }
    }
}
