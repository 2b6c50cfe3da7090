/*
 * Computes sun, moon and dawn times with SunMonnRiseSet and checks that their Full texts contain
 * the pieces of the pipe-separated AstroTimes and AstroSunMoon resources.
 */
using System;
using LanraVia.Geo;
using LanraVia.Localization;
using Xunit;

namespace LanraVia.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void SunAndMoonTextIsBuiltFromTheSplitStrings()
        {
            // Innsbruck, 21 June: the sun rises and sets, the moon text carries its phase
            var sun = SunMonnRiseSet.CalcAstro(SunMonnRiseSet.SolarObject.Sun, 47.27, 11.39, new DateTime(2024, 6, 21), 2);
            var moon = SunMonnRiseSet.CalcAstro(SunMonnRiseSet.SolarObject.Moon, 47.27, 11.39, new DateTime(2024, 6, 21), 2);
            var dawn = SunMonnRiseSet.CalcAstro(SunMonnRiseSet.SolarObject.Dawn, 47.27, 11.39, new DateTime(2024, 6, 21), 2);

            // The indices tie the order of pieces inside each resource string to the texts, so
            // reordering a resource breaks these asserts.
            var times = AppResources.AstroTimes.Split('|');
            Assert.Contains(times[0], sun.Full);
            Assert.Contains(times[5], sun.Full);
            Assert.Contains(times[4], moon.Full);
            Assert.StartsWith(AppResources.AstroSunMoon.Split('|')[2], dawn.Full);
        }
    }
}
