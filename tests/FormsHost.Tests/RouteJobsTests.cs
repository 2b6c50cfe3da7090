/*
 * Runs route-editing scripts, each in its own process. The Run helper writes tour.gpx with the
 * points R1, R2 and R3 into QVM_Data/GPX, imports it on the Routes tab and then appends the test's
 * own commands, so every script starts from the same imported route, Tour.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// the route jobs run from the program's start with a script, each in its own process and data folder,
    /// on a route R1-R2-R3 imported from a GPX file
    /// </summary>
    public class RouteJobsTests
    {
        static string Run(string services, params string[] script)
        {
            var data = StartProcess.NewDataFolder();
            Directory.CreateDirectory(Path.Combine(data, "QVM_Data", "GPX"));
            File.WriteAllText(Path.Combine(data, "QVM_Data", "GPX", "tour.gpx"), "<gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\"><rte><name>Tour</name>"
                + "<rtept lat=\"47.50\" lon=\"11.25\"><name>R1</name></rtept><rtept lat=\"47.505\" lon=\"11.26\"><name>R2</name></rtept>"
                + "<rtept lat=\"47.51\" lon=\"11.27\"><name>R3</name></rtept></rte></gpx>");
            // The import steps come first and end with back, so the test's own commands start
            // right after the import screen.
            return StartProcess.Run(data, services, new[] { "tap Database", "tab Routes", "tap Menu", "answer Import", "tap ..", "tap GPX", "tap tour.gpx",
                "tap Start Import", "waitfor Imported", "back" }.Concat(script).ToArray());
        }

        [Fact]
        public void RoutePointsTabMovesDeletesAndPastesTheChosenPoint()
        {
            // Hut is created and cut first, so that Paste before has a point in the clip later on.
            var output = Run(null, "tab Waypoints", "tap New waypoint", "type 11 Hut", "type 14 N 47° 30.600' E 011° 15.000'",
                "tap Save and close", "tap 7", "tap Menu", "answer Cut", "tab Routes", "tap Tour", "tab Route points",
                "tap R2", "tap Edit RWPs", "answer Move up", "waitfor 2.80", "show",
                "tap R3", "tap Edit RWPs", "answer Cancel", "tap R1", "tap Delete", "yes", "tab Info", "show",
                "tab Route points", "tap R3", "tap Edit RWPs", "answer Paste before", "waitfor Hut", "show");
            // After Move up, R2 sits at row 0 and keeps the selection, with R1 and R3 following
            // it.
            Assert.Contains("row 0: R2  (selected)" + Environment.NewLine + "  #7 row 1: R1 | 935 m" + Environment.NewLine + "  #8 row 2: R3 | 2.80 km", output);
            var r3 = output.Substring(output.IndexOf("[dialog] R3"));
            // R3 is the last point, so its menu, up to Cancel, has no Move down.
            Assert.DoesNotContain("Move down", r3.Substring(0, r3.IndexOf("Cancel")));
            // Deleting R1 leaves R2 and R3, 934 m apart, as the Info tab shows.
            Assert.Contains("Length 934 m,  RWPs 2", output);
            // Hut, at 30.600' = 0.51° above 47, so 47.51, is pasted before R3 and becomes row 1.
            Assert.Contains("row 1: Hut | 934 m" + Environment.NewLine + "  #8 row 2: R3 | 2.44 km", output);
        }

        [Fact]
        public void RoutingOptionsWithAnOnlineEngineShowItsSummary()
        {
            // An online routing engine needs the services, so this run gets a free port; the
            // summary shows length, time and point counts, then the engine and its profile.
            var output = Run("start:" + StartProcess.FreePort(), "tap Tour", "tap Routing options", "pick Routing Graphhopper (online)", "waitfor points", "tap OK", "show");
            Assert.Contains("1.87 km, 2 min, 3 points (5)" + Environment.NewLine + "Graphhopper (online) MotorcycleCurvy", output.Substring(output.LastIndexOf("> show")));
        }
    }
}
