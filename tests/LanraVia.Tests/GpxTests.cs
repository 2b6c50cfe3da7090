/*
 * Round-trips GPX through GpxManager. A document is imported from a stream, its Marks are exported
 * again, and both documents are compared as flat point lines rather than as XML text, so
 * formatting and namespace prefixes do not matter. Covers GPX 1.1 and 1.0, empty routes and
 * tracks, and a truncated file that must leave Error set and Marks null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LanraVia.Xml;
using Xunit;

namespace LanraVia.Tests
{
    public class GpxTests
    {
        /// <summary>
        /// The namespace is declared on the ShapingPoint element itself, so a route point can carry
        /// the extension without a declaration on the root.
        /// </summary>
        const string Trp = "xmlns:trp=\"http://www.garmin.com/xmlschemas/TripExtensions/v1\"";

        static MemoryStream Stream(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        // one line per wpt/rtept/trkpt: element, segment (for trkpt), lat, lon, ele, UTC time, name, shaping point
        static string[] Points(string xml) => XDocument.Parse(xml).Descendants()
            .Where(e => e.Name.LocalName == "wpt" || e.Name.LocalName == "rtept" || e.Name.LocalName == "trkpt")
            .Select(e =>
            {
                // Child matches on local name only, so GPX 1.0 and 1.1 elements compare alike. It
                // returns null when the element is missing, which the callers turn into an empty
                // field.
                string Child(string n) => e.Elements().FirstOrDefault(x => x.Name.LocalName == n)?.Value;
                // Times are parsed, adjusted to UTC and written in sortable form, so equal
                // instants in different notations give the same line.
                var time = Child("time") == null ? "" : DateTime.Parse(Child("time"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal).ToString("s");
                // The segment number is the count of trkseg siblings before the point's parent. A
                // point in the second trkseg gets 1.
                var seg = e.Name.LocalName == "trkpt" ? e.Parent.ElementsBeforeSelf().Count(x => x.Name.LocalName == "trkseg").ToString() : "";
                // The last field is True when any descendant of the point is a ShapingPoint,
                // whatever its namespace.
                return string.Join("|", e.Name.LocalName, seg, (decimal)e.Attribute("lat"), (decimal)e.Attribute("lon"),
                    Child("ele") == null ? "" : decimal.Parse(Child("ele"), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                    time, Child("name"), e.Descendants().Any(x => x.Name.LocalName == "ShapingPoint"));
            }).ToArray();

        static string Export(GpxManager imported)
        {
            var ms = new MemoryStream();
            // A separate GpxManager does the export, so only the imported Marks carry data from
            // the import into the output.
            new GpxManager().Export(ms, imported.Marks, "test", false);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        [Fact]
        public void Gpx11_WaypointsRouteAndTrack_ImportedAndExportedWithTheSamePoints()
        {
            var gpx = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\">" +
                "<wpt lat=\"47.5\" lon=\"8.25\"><ele>412.5</ele><time>2021-06-01T08:30:00Z</time><name>Hut</name></wpt>" +
                "<wpt lat=\"-33.85\" lon=\"151.2\"><name>Bay</name></wpt>" +
                "<rte><name>R</name><rtept lat=\"47.1\" lon=\"8.1\"><name>A</name></rtept>" +
                "<rtept lat=\"47.2\" lon=\"8.2\"><name>B</name><extensions><trp:ShapingPoint " + Trp + "/></extensions></rtept>" +
                "<rtept lat=\"47.3\" lon=\"8.3\"><name>C</name></rtept></rte>" +
                "<trk><name>T</name><trkseg><trkpt lat=\"47.01\" lon=\"8.01\"><ele>500</ele><time>2021-06-01T09:00:00Z</time></trkpt>" +
                "<trkpt lat=\"47.02\" lon=\"8.02\"><ele>510</ele><time>2021-06-01T09:01:00Z</time></trkpt></trkseg>" +
                "<trkseg><trkpt lat=\"47.03\" lon=\"8.03\"><ele>520</ele><time>2021-06-01T09:02:00Z</time></trkpt></trkseg></trk></gpx>";

            var imported = new GpxManager(Stream(gpx));

            Assert.Null(imported.Error);
            // Two waypoints, one route and one track make the four marks; the track's two segments
            // stay inside one mark.
            Assert.Equal(4, imported.Marks.Count);
            // The export must give the same point lines as the input, including the shaping point
            // on B and the track points in segments 0 and 1.
            Assert.Equal(Points(gpx), Points(Export(imported)));
        }

        [Fact]
        public void Gpx10_File_IsImported()
        {
            var gpx = "<?xml version=\"1.0\"?><gpx version=\"1.0\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/0\">" +
                "<wpt lat=\"46.5\" lon=\"7.5\"><ele>1200</ele><name>Alp</name><url>http://alp.example</url></wpt>" +
                "<rte><name>R</name><rtept lat=\"46.1\" lon=\"7.1\"><name>A</name></rtept><rtept lat=\"46.2\" lon=\"7.2\"><name>B</name></rtept></rte>" +
                "<trk><name>T</name><trkseg><trkpt lat=\"46.01\" lon=\"7.01\"><ele>800</ele><time>2020-05-01T06:00:00Z</time></trkpt></trkseg>" +
                "<trkseg><trkpt lat=\"46.02\" lon=\"7.02\"><ele>810</ele><time>2020-05-01T06:05:00Z</time></trkpt></trkseg></trk></gpx>";

            var imported = new GpxManager(Stream(gpx));

            Assert.Null(imported.Error);
            // The url element is not among the compared fields. The test expects the two GPX 1.0
            // trksegs to come out as one segment 0.
            Assert.Equal(new[]
            {
                "wpt||46.5|7.5|1200||Alp|False",
                "rtept||46.1|7.1|||A|False",
                "rtept||46.2|7.2|||B|False",
                "trkpt|0|46.01|7.01|800|2020-05-01T06:00:00||False",
                "trkpt|0|46.02|7.02|810|2020-05-01T06:05:00||False",
            }, Points(Export(imported)));
        }

        [Theory]
        [InlineData("http://www.topografix.com/GPX/1/0", "1.0")]
        [InlineData("http://www.topografix.com/GPX/1/1", "1.1")]
        public void RouteWithoutPointsAndTrackWithoutSegments_DoNotStopTheImport(string ns, string version)
        {
            // An empty rte, a trk without trkseg and an empty trkseg come before the real data.
            // Only route point A and the one track point may appear in the export.
            var gpx = "<?xml version=\"1.0\"?><gpx version=\"" + version + "\" creator=\"t\" xmlns=\"" + ns + "\">" +
                "<rte><name>Empty</name></rte><rte><name>R</name><rtept lat=\"46.1\" lon=\"7.1\"><name>A</name></rtept></rte>" +
                "<trk><name>None</name></trk><trk><name>T</name><trkseg></trkseg><trkseg><trkpt lat=\"46.01\" lon=\"7.01\"><ele>800</ele></trkpt></trkseg></trk></gpx>";

            var imported = new GpxManager(Stream(gpx));

            Assert.Null(imported.Error);
            Assert.Equal(new[] { "rtept||46.1|7.1|||A|False", "trkpt|0|46.01|7.01|800|||False" }, Points(Export(imported)));
        }

        [Fact]
        public void MalformedFile_GivesTheManagersError()
        {
            // The input breaks off inside the name element, so the XML never closes.
            var imported = new GpxManager(Stream("<gpx version=\"1.1\" xmlns=\"http://www.topografix.com/GPX/1/1\"><wpt lat=\"1\" lon=\"2\"><name>cut"));

            Assert.NotNull(imported.Error);
            Assert.Null(imported.Marks);
        }
    }
}
