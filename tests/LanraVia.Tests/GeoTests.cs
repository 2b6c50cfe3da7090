using System;
using LanraVia.Maps.Projection;
using Xunit;

namespace LanraVia.Tests
{
    public class GeoTests
    {
        const double Deg = Math.PI / 180;

        // the chain of Proj4.LatLon2XY: WGS84 -> datum of the map -> map projection with the datum's ellipse
        static (double x, double y) ToMap(GeoDatum datum, string projparams, double lon, double lat)
        {
            var x = new[] { lon * Deg };
            var y = new[] { lat * Deg };
            var wgs84 = GeoDatum.CreateProj(GeoDatum.WGS84.ParameterForProj4);
            var proj = GeoDatum.CreateProj(datum.AddEllipseToProjparams(projparams));
            if (datum.NeedConversion)
            {
                var convert = GeoDatum.CreateProj(datum.ParameterForProj4);
                wgs84.Transform(convert, 1, 0, x, y, new double[1]);
                convert.Transform(proj, 1, 0, x, y, new double[1]);
            }
            else
                wgs84.Transform(proj, 1, 0, x, y, new double[1]);
            return (x[0], y[0]);
        }

        [Fact]
        public void DatumShiftAndEllipseReachTheProjection()
        {
            var potsdam = new GeoDatum { Name = "Potsdam", ParameterForProj4 = "+proj=latlong +ellps=bessel +towgs84=598.1,73.7,418.2,0.202,0.045,-2.455,6.7" };
            var gk = ToMap(potsdam, "+proj=tmerc +lon_0=9 +k=1 +x_0=3500000", 9, 48);
            Assert.Equal(3500076.3772, gk.x, 3);
            Assert.Equal(5317987.3595, gk.y, 3);

            // web mercator keeps its sphere: WGS84 adds neither ellipse nor shift
            var merc = ToMap(GeoDatum.WGS84, "+proj=merc +a=6378137 +b=6378137", 7, 45);
            Assert.Equal(779236.4356, merc.x, 3);
            Assert.Equal(5621521.4862, merc.y, 3);
        }
    }
}
