using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LanraVia.Cyterix;
using LanraVia.Geo;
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
    
        [Fact]
        public void DistanceAndCourseBetweenTwoPoints()
        {
            // Munich to Berlin: about 504 km on the great circle, heading north-north-east
            var v = new LocationVector(new Coordinate(48.137, 11.575), new Coordinate(52.52, 13.405));
            Assert.InRange(v.Distance, 503800, 504800);
            Assert.InRange(v.Course, 14.1, 14.35);
        }

        [Fact]
        public void AreaWithAHoleKeepsItsRingsThroughTheBlob()
        {
            var outer = new ListLatLon { new LatLon { Lat = 1, Lon = 1 }, new LatLon { Lat = 1, Lon = 5 }, new LatLon { Lat = 5, Lon = 5 } };
            var hole = new ListLatLon { new LatLon { Lat = 2, Lon = 2 }, new LatLon { Lat = 2, Lon = 3 }, new LatLon { Lat = 3, Lon = 3 } };
            outer.AddList(hole);

            var back = ListLatLon.CreateFromBytes(outer.ToBytesArray());
            Assert.Equal(6, back.Count);
            Assert.Equal(new[] { 0, 3, 6 }, back.OuterInnerIdx);
            Assert.True(back[3].Equals(hole[0]));
        }

        [Fact]
        public async Task DownloadKeepsTheErrorBodyAndParsesXml()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var url = $"http://127.0.0.1:{port}/";
            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var server = Task.Run(async () =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var c = await listener.GetContextAsync();
                    bool bad = c.Request.Url.AbsolutePath == "/bad";
                    c.Response.StatusCode = bad ? 400 : 200;
                    var body = Encoding.UTF8.GetBytes(bad ? "{\"message\":\"no route\"}" : "<r a=\"1\"/>");
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            });

            var bad = await HelperWeb.DownloadAsyncResult(url + "bad", HelperWeb.eWhat.text);
            Assert.False(bad.IsOk);
            Assert.StartsWith("400", bad.ErrorMessage);
            Assert.Equal("{\"message\":\"no route\"}", bad.ResultAsString);

            var xml = await HelperWeb.DownloadAsyncResult(url + "ok", HelperWeb.eWhat.xml);
            Assert.True(xml.IsOk);
            Assert.Equal("1", xml.ResultAsXml.Attribute("a").Value);
            await server;
        }
    }
}
