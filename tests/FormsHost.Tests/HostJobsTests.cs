/*
 * Runs whole scripts through StartProcess.Run, a separate program process per test, and checks the
 * printed transcript, in which each script command shows up as a line starting with "> ". Tests
 * that need online data pass "start:" plus a free port as the services setting, and the XY test
 * passes null. Each test writes its own GPX input into the data folder before the run.
 */
using System;
using System.IO;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// jobs that need a part of the platform head, run from the program's start with a script in their own process
    /// </summary>
    public class HostJobsTests
    {
        [Fact]
        public void XyTabOfATrackDrawsItsDiagramAndSwitchesAxes()
        {
            var data = StartProcess.NewDataFolder();
            var gpx = Path.Combine(data, "QVM_Data", "GPX");
            Directory.CreateDirectory(gpx);
            // Three track points 20 minutes apart, with altitudes 700, 900 and 800, give a
            // 40-minute, hill-shaped profile for the diagram.
            File.WriteAllText(Path.Combine(gpx, "hike.gpx"), "<gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\"><trk><name>Hike</name><trkseg>"
                + "<trkpt lat=\"47.50\" lon=\"11.25\"><ele>700</ele><time>2024-06-01T08:00:00Z</time></trkpt>"
                + "<trkpt lat=\"47.51\" lon=\"11.26\"><ele>900</ele><time>2024-06-01T08:20:00Z</time></trkpt>"
                + "<trkpt lat=\"47.52\" lon=\"11.28\"><ele>800</ele><time>2024-06-01T08:40:00Z</time></trkpt></trkseg></trk></gpx>");
            // The file picker is walked with ".." and then GPX to reach the folder where hike.gpx
            // was written; after the import, back returns to the track list so "Hike" can be
            // tapped.
            var output = StartProcess.Run(data, null, "tap Database", "tab Tracks", "tap Menu", "answer Import", "tap ..", "tap GPX", "tap hike.gpx",
                "tap Start Import", "waitfor Imported", "back", "tap Hike", "tab XY", "show", "tap 5", "answer Time", "tap 6", "answer Altitude", "show");
            Assert.DoesNotContain("[error]", output);
            // Cutting at the first "> tab XY" drops the earlier screens, so the asserts see only
            // the diagram and what follows it.
            var first = output.Substring(output.IndexOf("> tab XY"));
            Assert.Contains("labels 0 | 1 | 2 | 3 | 4 | Distance km", first);   // the axes laid out at the view's size
            // Cut again at "> tap 5" so that the Speed check applies to the diagram as first
            // drawn, before any axis is switched.
            Assert.Contains("| 2.00 | Speed", first.Substring(0, first.IndexOf("> tap 5")));
            var switched = output.Substring(output.LastIndexOf("> show"));
            // With Time on the x axis, the labels run in 10-minute steps across the 08:00 to 08:40
            // span of the points.
            Assert.Contains("labels 08:00 | 08:10 | 08:20 | 08:30 | 08:40 | Time", switched);
            // The Altitude axis ends at 1000, above the highest point of 900.
            Assert.Contains("| 900 | 1000 | Altitude", switched);
            Assert.Contains("(sketch) 1 elements", switched);   // the curve
        }

        [Fact]
        public void SharedLocationsAddedByKeyAreListedAgainLater()
        {
            var output = StartProcess.Run(StartProcess.NewDataFolder(), "start:" + StartProcess.FreePort(), "tap Live", "tab Shared", "tap +",
                "pick Server Spot", "type 4 YOUR_SPOT_GLID", "tap Add key", "waitfor added", "back", "tap Live", "tab Shared", "show");
            // Only the last show is checked, taken after leaving and reopening the Shared tab, so
            // the row has to come from the stored list and not from the add dialog.
            Assert.Contains("row 1: Segler", output.Substring(output.LastIndexOf("> show")));
        }

        [Fact]
        public void OpenedGpxFileAndUrlAreImported()
        {
            var data = StartProcess.NewDataFolder();
            var file = Path.Combine(data, "trip.gpx");
            Directory.CreateDirectory(data);
            File.WriteAllText(file, "<gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\"><wpt lat=\"47.61\" lon=\"11.41\"><name>Alm</name></wpt>"
                + "<rte><name>Tour</name><rtept lat=\"47.6\" lon=\"11.4\"/><rtept lat=\"47.62\" lon=\"11.43\"/></rte></gpx>");
            // The same import dialog handles a local file and a web address; for the address, the
            // script waits for "Size" before tapping Start.
            var output = StartProcess.Run(data, "start:" + StartProcess.FreePort(), "open " + file, "tap Start", "waitfor Done", "show",
                "open https://downloads.trailmaps.example/Alpen-Huetten.gpx", "waitfor Size", "tap Start", "waitfor Done", "show", "back", "back", "tap Database");
            Assert.DoesNotContain("timed out", output);
            // The opened file holds one waypoint and one route, which matches the counts in this
            // summary.
            Assert.Contains("Imported 1 waypoint, 1 route. - Done.", output);
            Assert.Contains("Imported 3 Waypoints. - Done.", output);
            Assert.Contains("Alpen-Huetten | 3 Waypoints", output);
        }
    }
}
