/*
 * Checks Proj4CSharp projections against fixed reference coordinates by transforming single points
 * in both directions. Make sends strings that contain '=' to ProjectionFactory and bare names such
 * as EPSG codes to ProjectionFactoryFromName. Run converts degrees to radians only when the source
 * is lat-long, and back only when the target is, so projected values stay in their own units. Near
 * then compares x and y separately within a tolerance.
 */
using System;
using System.Globalization;
using Xunit;

namespace Proj4CSharp.Tests
{
    public class FactoryTests
    {
        const string WGS84 = "+proj=latlong +datum=WGS84";

        // Reference values from PROJ 9.1.1 (cs2cs); lon, lat in degrees.
        static IProjection Make(string p)
        {
            return p.Contains("=") ? Proj4CSharp.ProjectionFactory(p) : Proj4CSharp.ProjectionFactoryFromName(p);
        }

        static double[] Run(string src, string dst, double x, double y)
        {
            IProjection s = Make(src), d = Make(dst);
            double f = s.IsLatLong ? Proj4CSharp.DEG_TO_RAD : 1;
            double[] xs = { x * f }, ys = { y * f }, zs = new double[1];
            s.Transform(d, 1, 0, xs, ys, zs);
            double g = d.IsLatLong ? Proj4CSharp.RAD_TO_DEG : 1;
            return new[] { xs[0] * g, ys[0] * g };
        }

        static void Near(double ex, double ey, double[] got, double tol)
        {
            Assert.Equal(ex, got[0], tol);
            Assert.Equal(ey, got[1], tol);
        }

        /// <summary>
        /// Both Mercator rows share x, because x = a·λ = 6378137 × 7 × π/180 ≈ 779236.44, while the
        /// ellipsoidal y is smaller than the spherical one. The second row also shows that
        /// parameters are accepted without '+'.
        /// </summary>
        [Theory]
        [InlineData("+proj=merc +a=6378137 +b=6378137", 7, 45, 779236.435553, 5621521.486192)]
        [InlineData("proj=merc ellps=WGS84", 7, 45, 779236.435553, 5591295.918553)]
        [InlineData("+proj=utm +zone=32 +datum=WGS84", 11.5, 48, 686482.6351, 5319324.5637)]
        [InlineData("+proj=tmerc +lat_0=40 +lon_0=9 +k=0.9996 +x_0=1000 +y_0=20 +ellps=intl", 11.5, 48, 187491.4364, 891615.4048)]
        public void ProjectsForwardAndBack(string proj, double lon, double lat, double x, double y)
        {
            // Forward results must match within a millimetre and the inverse within 1e-9 degrees.
            Near(x, y, Run(WGS84, proj, lon, lat), 1e-3);
            Near(lon, lat, Run(proj, WGS84, x, y), 1e-9);
        }

        [Fact]
        public void BuildsFromInitNames()
        {
            Assert.Equal("EPSG:3857", Proj4CSharp.ProjectionFactoryFromName("EPSG:3857").InitParameter);
            // EPSG:3857 from EPSG:4326 gives the same result as the spherical Mercator row above.
            Near(779236.435553, 5621521.486192, Run("EPSG:4326", "EPSG:3857", 7, 45), 1e-3);
            Near(184234.5311, 55476.1425, Run("+proj=latlong +ellps=clrk66", "NAD27:101", -85.5, 31), 1e-3);
        }

        [Fact]
        public void ShiftsDatumWithSevenParameters()
        {
            string bessel = "+ellps=bessel +towgs84=598.1,73.7,418.2,0.202,0.045,-2.455,6.7";
            // The three shifts, three rotations and scale move (7, 45) by about 0.00074° in
            // longitude and 0.00058° in latitude.
            Near(7.000735474, 45.000582035, Run(WGS84, "+proj=latlong " + bessel, 7, 45), 1e-8);
            Near(3500076.3772, 5317987.3595, Run(WGS84, "+proj=tmerc +lat_0=0 +lon_0=9 +k=1 +x_0=3500000 " + bessel, 9, 48), 1e-3);
        }

        /// <summary>
        /// On a sphere of radius 1 the results are in radians, and the y of wag3 and wink1 is 45° =
        /// π/4 ≈ 0.785398163. The inverse is checked only where the projection has one, and with a
        /// looser tolerance.
        /// </summary>
        [Theory]
        [InlineData("+proj=wag3 +R=1", 0.453449841, 0.785398163)]
        [InlineData("+proj=wag7 +R=1", 0.379448649, 0.848788418)]
        [InlineData("+proj=wink1 +R=1 +lat_ts=20", 0.431131075, 0.785398163)]
        public void ProjectsTheShippedProjections(string proj, double x, double y)
        {
            Near(x, y, Run("+proj=latlong +R=1", proj, 30, 45), 1e-9);
            if (Proj4CSharp.ProjectionFactory(proj).HasInverse)
                Near(30, 45, Run(proj, "+proj=latlong +R=1", x, y), 1e-6);
        }

        [Fact]
        public void UnknownProjectionAndCodeGiveTheirMessages()
        {
            CultureInfo ui = CultureInfo.CurrentUICulture;
            try
            {
                // The message language follows CurrentUICulture, which the finally block restores.
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("unknown projection", Assert.ThrowsAny<Exception>(() => Proj4CSharp.ProjectionFactory("+proj=nosuch")).Message);
                CultureInfo.CurrentUICulture = new CultureInfo("it-IT");
                Assert.Equal("la voce init non esiste o non contiene parametri", Assert.ThrowsAny<Exception>(() => Proj4CSharp.ProjectionFactoryFromName("EPSG:1")).Message);
            }
            finally
            {
                CultureInfo.CurrentUICulture = ui;
            }
        }
    }
}
