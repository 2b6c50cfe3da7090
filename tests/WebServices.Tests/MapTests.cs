/*
 * Checks weather, elevation, package-list and shop calls against the server set up for the web
 * collection. Elevations are compared with WebServices.Geo.Elevation at the same coordinates, both
 * for a single point and for a track posted as Segments.
 */
using System.Linq;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Packages;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// Weather forecast, elevations, download lists and the shop's map check.
    /// </summary>
    [Collection("web")]
    public class MapTests
    {
        [Fact]
        public async Task ForecastForFiveDaysAtThePosition()
        {
            // The forecast must succeed, name the place, and give five entries, each with a .png
            // icon.
            var w = await WeatherOnline.OpenWeathermapOrg.GetWeather(new Coordinate(47.49, 11.09), WeatherOnline.eMode.Five_days_at_my_location);
            Assert.True(w.ok, w.error);
            Assert.Equal("Garmisch-Partenkirchen DE", w.place);
            Assert.Equal(5, w.forecasts.Count);
            Assert.All(w.forecasts, f => Assert.EndsWith(".png", f.iconname));
        }

        [Fact]
        public async Task ElevationAtTheCursor()
        {
            var c = new Coordinate(47.42122, 10.98632);
            // GetElevation writes the height into the coordinate it is given.
            Assert.True(await BingElevation.GetElevation(c));
            Assert.Equal(WebServices.Geo.Elevation(47.42122, 10.98632), c.Altitude);
        }

        [Fact]
        public async Task ElevationsOfATrackArePosted()
        {
            var seg = new Segment { new Trackpoint { Lat = 47.49, Lon = 11.09 }, new Trackpoint { Lat = 47.27, Lon = 11.40 } };
            // Heights are written into each trackpoint's Alt, and the second point is checked.
            Assert.True(await BingElevation.GetElevation(new Segments { seg }));
            Assert.Equal(WebServices.Geo.Elevation(47.27, 11.40), seg[1].Alt);
        }

        [Fact]
        public async Task PackageDownloadListsOfTheDefaultServers()
        {
            var qv = new QvFiles();
            // GetServers reads the default mobile list; the first server lists one package and the
            // second lists two, in this order.
            var servers = await qv.GetServers(null, QvFiles.DefaultServerListMobile);
            var own = await qv.GetFiles(servers[0], null);
            Assert.Equal("Alpen-Huetten", Assert.Single(own.Files).Name);
            var oam = await qv.GetFiles(servers[1], null);
            Assert.Equal(new[] { "Rendertheme Elevate2", "Alps Sample" }, oam.Files.Select(f => f.Name));
        }

        [Fact]
        public async Task ShopRefusesTheMapLicence()
        {
            var user = new LanraVia.User.Authentification { Username = "user@example.org", Password = "secret" };
            // A refusal returns false and leaves LastError set.
            Assert.False(await QvShopCommercialMaps.OnlineCheckMap("module-1", user));
            Assert.True(QvShopCommercialMaps.LastError);
        }
    }
}
