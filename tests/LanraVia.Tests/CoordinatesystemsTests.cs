/*
 * Checks the static Coordinatesystems: text written in one system parses back to the same point, a
 * known UTM point gives its grid values, and unreadable text is refused with a null result. The
 * chosen system is global state, so each test that changes it sets DDMMM again in finally. The
 * collection keeps these tests from running in parallel with other tests in it.
 */
using System.Globalization;
using LanraVia.Geo;
using Xunit;
using static LanraVia.Geo.Units;

namespace LanraVia.Tests
{
    [Collection("UnitsAndCoordinatesystems")]
    public class CoordinatesystemsTests
    {
        /// <summary>
        /// The tolerances follow the output precision: a thousandth of a minute is about
        /// 0.0000167°, so DDMMM rounds within 0.00001, while UTM in whole metres needs a little
        /// more.
        /// </summary>
        [Theory]
        [InlineData(eCoordinatesystem.DDMMM, 47.20575, 11.39093, 0.00001)]
        [InlineData(eCoordinatesystem.WGS84utmZone, -33.45694, -70.64827, 0.00002)]
        public void TextOutIsReadBackIn(eCoordinatesystem system, double lat, double lon, double tolerance)
        {
            var culture = CultureInfo.CurrentCulture;
            // The invariant culture fixes the decimal separator, so writing and reading agree.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Coordinatesystems.Init(system);
                var text = Coordinatesystems.ToStringCoo(new Coordinate(lat, lon));

                Assert.True(Coordinatesystems.TryParse(text, out var back), text);
                Assert.Equal(lat, back.Latitude, tolerance);
                Assert.Equal(lon, back.Longitude, tolerance);
            }
            finally
            {
                Coordinatesystems.Init(eCoordinatesystem.DDMMM);
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void KnownUtmPointGivesItsGridValues()
        {
            Coordinatesystems.Init(eCoordinatesystem.WGS84utmZone);
            try
            {
                // 48°N 9°E lies on the central meridian of zone 32: easting 500000, northing = 0.9996 × meridian arc (5318427.6 m) = 5316300
                Assert.Equal("32U 500000 5316300", Coordinatesystems.ToStringCoo(new Coordinate(48, 9)));
            }
            finally
            {
                Coordinatesystems.Init(eCoordinatesystem.DDMMM);
            }
        }

        /// <summary>
        /// The cases are text that is not a coordinate at all, a latitude of 95 (beyond 90), and
        /// 61.5 minutes (more than the 60 in a degree).
        /// </summary>
        [Theory]
        [InlineData("Main Street 5")]
        [InlineData("N 95° 10.000' E 011° 00.000'")]
        [InlineData("47 61.5 11 20.0")]
        public void UnreadableTextIsRefused(string text)
        {
            Assert.False(Coordinatesystems.TryParse(text, out var coo));
            // Refused text also sets the out value to null.
            Assert.Null(coo);
        }
    }
}
