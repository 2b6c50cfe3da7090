/*
 * Checks that Units formats and parses distances, speeds and altitudes in the unit system chosen
 * by Units.Init, which is static state. Tests in one xUnit collection run one after another, so
 * the shared setting is not changed under them.
 */
using System.Globalization;
using LanraVia.Geo;
using Xunit;
using static LanraVia.Geo.Units;

namespace LanraVia.Tests
{
    [Collection("UnitsAndCoordinatesystems")]
    public class UnitsTests
    {
        [Theory]
        [InlineData(eUnits.Metric, "1.61 km", "100 km/h", "305 m")]
        [InlineData(eUnits.American, "1.00 mi", "62 mph", "1000 ft")]
        public void TextFollowsTheUnitSystem(eUnits units, string dist, string speed, string alt)
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Units.Init(units);
            try
            {
                // 1609.344 m is exactly one mile, 100 km/h is about 62.1 mph and 304.8 m is
                // exactly 1000 ft.
                Assert.Equal(dist, Units.ToStringDist(1609.344));
                Assert.Equal(speed, Units.ToStringSpeed(100));
                Assert.Equal(alt, Units.ToStringAlt(304.8));
            }
            finally
            {
                // Resetting to Metric and to the old culture keeps later tests from seeing this
                // run's settings.
                Units.Init(eUnits.Metric);
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AltitudeTextInFeetIsReadAsMeters()
        {
            // 1000 ft × 0.3048 gives 304.8 m, while text without a readable number returns false.
            Assert.True(Units.ParseAlt("1000 ft", out double meter));
            Assert.Equal(304.8, meter, 6);
            Assert.False(Units.ParseAlt("high", out _));
        }
    }
}
