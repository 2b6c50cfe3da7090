/*
 * Imports KML through KmlManager. A Point placemark inside a Folder must become a Waypoint, and a
 * LineString placemark must become a TrackEx. A truncated file must set Error and leave Marks
 * null.
 */
using System.IO;
using System.Linq;
using System.Text;
using LanraVia.Db;
using LanraVia.Xml;
using Xunit;

namespace LanraVia.Tests
{
    public class KmlTests
    {
        static MemoryStream Stream(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void Kml_PointAndLine_BecomeWaypointAndTrack()
        {
            // KML writes each coordinate as longitude,latitude,altitude, and the tuples are
            // separated by whitespace that here includes line breaks and leading spaces.
            var kml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><name>D</name>" +
                "<Style id=\"s\"><LineStyle><color>ff0000ff</color><width>3</width></LineStyle></Style><Folder><name>F</name>" +
                "<Placemark><name>Summit</name><description>top</description><Point><coordinates>10.5,46.25,3000</coordinates></Point></Placemark></Folder>" +
                "<Placemark><name>Path</name><styleUrl>#s</styleUrl><LineString><tessellate>1</tessellate><coordinates>\n 10.1,46.1,900 10.2,46.2,950\n 10.3,46.3,1000 </coordinates></LineString></Placemark>" +
                "</Document></kml>";

            var imported = new KmlManager(Stream(kml));

            Assert.Null(imported.Error);
            Assert.Equal(2, imported.Marks.Count);
            var wp = Assert.IsType<Waypoint>(imported.Marks[0].Mark);
            // The tuple 10.5,46.25,3000 must become Lat 46.25, Lon 10.5, Alt 3000, so the
            // longitude-first order is swapped on import.
            Assert.Equal(("Summit", 46.25, 10.5, 3000.0), (wp.Name, wp.Lat, wp.Lon, wp.Alt));
            var trex = Assert.IsType<TrackEx>(imported.Marks[1]);
            Assert.Equal("Path", trex.Mark.Name);
            // All segments of the track are flattened in order, so the check does not depend on
            // how many segments the line was split into.
            var points = Enumerable.Range(0, trex.Track.Count).SelectMany(i => Enumerable.Range(0, trex.Track[i].Count).Select(j => trex.Track[i][j]));
            Assert.Equal(new[] { (46.1, 10.1, 900.0), (46.2, 10.2, 950.0), (46.3, 10.3, 1000.0) }, points.Select(p => (p.Lat, p.Lon, p.Alt)));
        }

        [Fact]
        public void MalformedFile_GivesTheManagersError()
        {
            var imported = new KmlManager(Stream("<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Placemark><Point><coordinates>1,2"));

            Assert.NotNull(imported.Error);
            Assert.Null(imported.Marks);
        }
    }
}
