/*
 * Runs searches through MultiSearch.AsyncSearchJob, one per target chosen by eSearchWhere, and
 * checks the names, coordinates and flags of the returned marks. Area searches give a center with
 * a radius, or a LocationArea for the tour database. Phrase searches give Phrase, and some targets
 * also get a Key or a UserId. First picks the first Waypoint whose name contains the given text.
 */
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Portal;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// Address, POI and tour searches through MultiSearch and the portal clients, answered by the stand-in.
    /// </summary>
    [Collection("web")]
    public class SearchTests
    {
        static Task<SearchResults> Run(SearchJob job) => MultiSearch.AsyncSearchJob(job);

        static Waypoint First(SearchResults r, string name) => r.Marks.Select(m => m.Mark).OfType<Waypoint>().First(w => w.Name.Contains(name));

        [Fact]
        public async Task NominatimFindsAnAddressInsideTheViewbox()
        {
            // The 20 km radius around Garmisch limits the results, so only one of the matching
            // streets comes back.
            var r = await Run(new SearchJob(eSearchWhere.Nominatim) { Phrase = "Bahnhofstraße", MaxResults = 5, Center = new Coordinate(47.49, 11.09), Radius_meter = 20000 });
            var w = First(r, "Bahnhofstraße");
            Assert.Single(r.Marks);   // the Zurich one lies outside the box
            Assert.Equal(47.4915, w.Lat, 4);
        }

        [Fact]
        public async Task NominatimReverseGivesTheAddressAtTheCursor()
        {
            // Reverse search fills Address rather than Marks, down to the road surface.
            var r = await Run(new SearchJob(eSearchWhere.NominatimReverse) { Center = new Coordinate(47.4916, 11.0962), ZoomLevel = 18 });
            Assert.Null(r.ErrorMessage);
            Assert.Equal("Bahnhofstraße", r.Address.Road);
            Assert.Equal("82467", r.Address.Postcode);
            Assert.Equal("asphalt", r.Address.Surface);
        }

        [Fact]
        public async Task GoogleGeocodingPrefersPlacesInTheRegion()
        {
            // With the center in Zurich, the Zurich street comes first of the two results.
            var r = await Run(new SearchJob(eSearchWhere.GoogleGeocode) { Phrase = "Bahnhofstr", Center = new Coordinate(47.37, 8.54), Radius_meter = 10000 });
            Assert.Null(r.ErrorMessage);
            Assert.Equal(2, r.Marks.Count);
            Assert.StartsWith("Bahnhofstrasse, Zürich", r.Marks[0].Mark.Name);
        }

        [Fact]
        public async Task GooglePlacesFindsLodgingAround()
        {
            // The names are sorted before comparing, so the order in which the service returns
            // them does not matter.
            var r = await Run(new SearchJob(eSearchWhere.GooglePlaces) { Key = "100", Center = new Coordinate(47.492, 11.095), Radius_meter = 1000 });
            Assert.Equal(new[] { "Gästehaus Loisach", "Hotel Zugspitzblick" }, r.Marks.Select(m => m.Mark.Name).OrderBy(n => n));
        }

        [Fact]
        public async Task GeoNamesFindsNamesStartingWithThePhrase()
        {
            // Only names starting with the phrase come back, and here there is one.
            var r = await Run(new SearchJob(eSearchWhere.GeoNamesOrg) { Key = "all", Phrase = "Salz", UserId = "demo" });
            Assert.Equal("Salzburg", Assert.Single(r.Marks).Mark.Name);
        }

        [Fact]
        public async Task OverpassFindsFuelStationsAround()
        {
            var r = await Run(new SearchJob(eSearchWhere.OsmOverpass) { Key = "401", Center = new Coordinate(47.492, 11.095), Radius_meter = 2000 });
            Assert.Equal(new[] { "Tankstelle am Bahnhof", "Tankstelle Partenkirchen" }, r.Marks.Select(m => m.Mark.Name).OrderBy(n => n));
        }

        [Fact]
        public async Task GpsiesFindsToursAround()
        {
            var r = await Run(new SearchJob(eSearchWhere.GPSies) { Center = new Coordinate(47.49, 11.09), Radius_meter = 5000 });
            var t = Assert.Single(r.Marks).Mark;
            Assert.Equal("Loisachrunde Garmisch", t.Name);
            // DataTests shows this flag cleared to 0 once the full data is downloaded.
            Assert.Equal(65536, t.Flags);   // full data on demand
        }

        [Fact]
        public async Task EasyRoutesOffersOnlyFreeToursForDownload()
        {
            var r = await Run(new SearchJob(eSearchWhere.easyROUTES) { Center = new Coordinate(47.55, 11.2), Radius_meter = 30000 });
            Assert.Equal(new[] { "Kesselbergstraße", "Loisachrunde Garmisch" }, r.Marks.Select(m => m.Mark.Name).OrderBy(n => n));
            // Only the free tour carries flag 65536.
            Assert.Equal(65536, r.Marks.Single(m => m.Mark.Name.StartsWith("Loisach")).Mark.Flags);
            Assert.NotEqual(65536, r.Marks.Single(m => m.Mark.Name.StartsWith("Kessel")).Mark.Flags);   // premium, not bought
        }

        [Fact]
        public async Task TourDatabaseListsToursInTheArea()
        {
            // The tour database takes a LocationArea rather than a center and radius, and the Key
            // chooses what is listed.
            var r = await Run(new SearchJob(eSearchWhere.TourenfahrerDB) { Key = "json", PointsInArea = new LocationArea(47.7, 10.9, 47.4, 11.5) });
            Assert.Equal(new[] { "Kesselbergstraße", "Loisachrunde Garmisch" }, r.Marks.Select(m => m.Mark.Name).OrderBy(n => n));
        }

        [Fact]
        public async Task TourDatabaseListsPartnerHotelsInTheArea()
        {
            // With Key set to hotels, the same target returns partner hotels in a smaller area.
            var r = await Run(new SearchJob(eSearchWhere.TourenfahrerDB) { Key = "hotels", PointsInArea = new LocationArea(47.6, 11.0, 47.4, 11.2) });
            Assert.Equal("Hotel Zugspitzblick", Assert.Single(r.Marks).Mark.Name);
        }

        [Fact]
        public async Task OpenWeatherGivesTheWeatherAsAWaypoint()
        {
            // OpenWeather is called directly rather than through MultiSearch, and returns one
            // waypoint whose name holds °C, hPa and % values.
            var r = await OpenWeather.Instance().Search(new SearchJob(eSearchWhere.OpenWeatherMapOrg) { Center = new Coordinate(48.14, 11.58) });
            var w = Assert.Single(r.Marks).Mark as Waypoint;
            Assert.Matches(@"°C \d+hPa \d+%", w.Name);
        }
    }
}
