/*
 * Covers the geodesy helpers: a Proj4 projection given a datum with its own ellipsoid and
 * seven-parameter shift, great-circle distance and course, latitude normalisation over the pole,
 * and the byte round trip of a polygon with a hole. It also runs HelperWeb downloads against a
 * local HttpListener that serves one error reply and one XML reply.
 */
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
        [Fact]
        public void DatumShiftAndEllipseReachTheProjection()
        {
            // The datum's proj string carries a Bessel ellipsoid and a towgs84 shift. The expected
            // coordinates only hold if both reach the transverse Mercator projection built from
            // ProjParams.
            var potsdam = new GeoDatum { Name = "Potsdam", ParameterForProj4 = "+proj=latlong +ellps=bessel +towgs84=598.1,73.7,418.2,0.202,0.045,-2.455,6.7" };
            var gk = new Proj4(new CalibrationInfo { CalMode = CalMode.Proj4, ProjParams = "+proj=tmerc +lon_0=9 +k=1 +x_0=3500000", Datum = potsdam });
            // Latitude comes first, then longitude. A point on the central meridian 9 would map to
            // exactly x_0 = 3500000, so the expected offset of about 76 m in x shows that the
            // datum conversion moved the point.
            gk.LatLon2XY(48, 9, out var x, out var y);
            Assert.Equal(3500076.3772, x, 3);
            Assert.Equal(5317987.3595, y, 3);

            // web mercator keeps its sphere: WGS84 adds neither ellipse nor shift
            new Proj4(CalibrationInfo.CreateMercator(256, 256)).LatLon2XY(45, 7, out x, out y);
            // On the sphere, x is the radius times the longitude in radians: 6378137 × 7π/180 ≈
            // 779236.4 m.
            Assert.Equal(779236.4356, x, 3);
            Assert.Equal(5621521.4862, y, 3);
        }

        [Fact]
        public void DistanceAndCourseBetweenTwoPoints()
        {
            // Munich to Berlin: about 504 km on the great circle, heading north-north-east
            var v = new LocationVector(new Coordinate(48.137, 11.575), new Coordinate(52.52, 13.405));
            // The ranges allow roughly ±500 m around the distance and a quarter-degree window for
            // the course.
            Assert.InRange(v.Distance, 503800, 504800);
            Assert.InRange(v.Course, 14.1, 14.35);
        }

        [Fact]
        public void NormalizeTakesALatitudeOverThePoleToTheOtherSide()
        {
            // Latitude 100 lies 10° past the north pole, so it folds back to 180 − 100 = 80, and
            // the longitude moves half a turn, 10 − 180 = −170.
            var c = new Coordinate(100, 10);
            c.Normalize();
            Assert.Equal(80, c.Latitude, 9);
            Assert.Equal(-170, c.Longitude, 9);
        }

        [Fact]
        public void AreaWithAHoleKeepsItsRingsThroughTheBlob()
        {
            var outer = new ListLatLon { new LatLon { Lat = 1, Lon = 1 }, new LatLon { Lat = 1, Lon = 5 }, new LatLon { Lat = 5, Lon = 5 } };
            var hole = new ListLatLon { new LatLon { Lat = 2, Lon = 2 }, new LatLon { Lat = 2, Lon = 3 }, new LatLon { Lat = 3, Lon = 3 } };
            // AddList appends the hole as an inner ring after the outer ring's three points. The
            // test expects OuterInnerIdx to hold each ring's start plus the total count, 0, 3, 6,
            // after the byte round trip.
            outer.AddList(hole);

            var back = ListLatLon.CreateFromBytes(outer.ToBytesArray());
            Assert.Equal(6, back.Count);
            Assert.Equal(new[] { 0, 3, 6 }, back.OuterInnerIdx);
            // Index 3 is the first point of the hole, so the ring boundary survived the byte round
            // trip.
            Assert.True(back[3].Equals(hole[0]));
        }

        [Fact]
        public async Task DownloadKeepsTheErrorBodyAndParsesXml()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // Binding to port 0 lets the OS pick a free port. The port is read and released so
            // HttpListener can use it, because HttpListener needs a concrete port in its prefix.
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var url = $"http://127.0.0.1:{port}/";
            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var server = Task.Run(async () =>
            {
                // The server answers exactly two requests, one for each download below, and then
                // ends, so awaiting it at the end shows that both calls reached it.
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

            // The 400 reply must still come back with its body: ErrorMessage starts with the
            // status code, and ResultAsString holds the JSON text unchanged.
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
