/*
 * Sends Wikidata and what3words searches through MultiSearch and checks the single result of each.
 * The what3words test runs a round trip: the words found for a coordinate are searched again and
 * must lead back to a point less than 3 m away.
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
    /// Wikidata and what3words through MultiSearch and the portal clients, answered by the stand-in.
    /// </summary>
    [Collection("web")]
    public class WordsAndWikidataTests
    {
        static Task<SearchResults> Run(SearchJob job) => MultiSearch.AsyncSearchJob(job);

        [Fact]
        public async Task WikidataFindsAPlaceWithItsCoordinate()
        {
            // The phrase matches the start of the name, and the result carries its coordinate to
            // five decimal places.
            var r = await Run(new SearchJob(eSearchWhere.Wikidata) { Phrase = "Zug", MaxResults = 10, Center = new Coordinate(47.49, 11.09), Radius_meter = 50000 });
            var w = (Waypoint)Assert.Single(r.Marks).Mark;
            Assert.Equal("Zugspitze", w.Name);
            Assert.Equal(47.42122, w.Lat, 5);
            Assert.Equal(10.98632, w.Lon, 5);
        }

        [Fact]
        public async Task What3WordsOfAPositionLeadBackToItsSquare()
        {
            var reverse = await Run(new SearchJob(eSearchWhere.What3WordsReverse) { Center = new Coordinate(47.42122, 10.98632) });
            var words = Assert.Single(reverse.Marks).Mark.Name;
            var forward = await Run(new SearchJob(eSearchWhere.What3WordsForward) { Phrase = words });
            var w = (Waypoint)Assert.Single(forward.Marks).Mark;
            Assert.Equal(words, w.Name);
            Assert.True(Calculations.CalcDistanceMeter(new Coordinate(47.42122, 10.98632), w.Coordinate) < 3);
            // A phrase that is not resolved gives an ErrorMessage mentioning three words.
            var bad = await Run(new SearchJob(eSearchWhere.What3WordsForward) { Phrase = "index.home.raft" });
            Assert.Contains("three words", bad.ErrorMessage);
        }
    }
}
