/*
 * Shares positions and reads them back through the live-location clients. The Azure test writes a
 * record under a freshly made random key, so reading that key sees only this test's entry. The
 * other tests read from the Spot, InReach and tracking-gateway servers through
 * LiveLocation.GetServer and check names and coordinates.
 */
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Geo;
using LanraVia.Live;
using LanraVia.Live.Azure;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// Sharing a position and seeing shared positions through each live-location server.
    /// </summary>
    [Collection("web")]
    public class LiveTests
    {
        [Fact]
        public async Task SharedPositionIsSeenUnderItsKey()
        {
            var key = HelperAzure.CreateRandomKey();
            var me = new AzureRestClient();
            // An empty record id creates a new record. LastResult carries its id, which the second
            // call passes to update that record with a new position.
            await me.ShareMyLocation("", new Coordinate(47.3, 11.1), "Tester", key, r => { }, "unterwegs");
            Assert.True(me.LastResult.Ok, me.LastResult.Status);
            Assert.False(string.IsNullOrEmpty(me.LastResult.NewRecordId));
            await me.ShareMyLocation(me.LastResult.NewRecordId, new Coordinate(47.4, 11.2), r => { }, "weiter");

            // The cast reaches GetAllShared through ILiveLocation.
            var seen = await ((ILiveLocation)new AzureRestClient()).GetAllShared(key, null);
            // The single entry keeps the name from the first call and the position from the
            // second.
            var wp = Assert.Single(seen);
            Assert.Equal("Tester", wp.Name);
            Assert.Equal(47.4, wp.Lat, 5);
        }

        [Fact]
        public async Task SpotFeedGivesItsMessengers()
        {
            var seen = await LiveLocation.GetServer(eLiveLocationServer.Spot, "").GetAllShared("YOUR_SPOT_GLID", null);
            Assert.Equal(new[] { "Segler", "Wanderer" }, seen.Select(w => w.Name).OrderBy(n => n));
        }

        [Fact]
        public async Task InReachMapShareGivesTheLastPosition()
        {
            // The credentials and the share id travel as one comma-separated string.
            var seen = await LiveLocation.GetServer(eLiveLocationServer.InReach, "").GetAllShared("YOUR_PASSWORD,YOUR_MAPSHARE_ID", null);
            var wp = Assert.Single(seen);
            Assert.Equal("Bergsteiger", wp.Name);
            Assert.Equal(11.4041, wp.Lon, 4);
        }

        [Fact]
        public async Task TrackingGatewayGivesTheUsersDevices()
        {
            // Joining the enum to a string gives the enum's name, so source starts with
            // QV_TrackingGateway followed by two credential fields. The same string both selects
            // the server and is passed to GetAllShared.
            var source = eLiveLocationServer.QV_TrackingGateway + ",YOUR_USERNAME,YOUR_PASSWORD";
            var seen = await LiveLocation.GetServer(source).GetAllShared(source, null);
            Assert.Equal(new[] { "Motorrad 1", "Motorrad 2" }, seen.Select(w => w.Name).OrderBy(n => n));
            Assert.Equal(47.5, seen.First(w => w.Name == "Motorrad 1").Lat, 4);
        }
    }
}
