/*
 * Checks offline features end to end. Each script starts the program in its own process on a fresh
 * data folder, with no services. The runs cover creating, editing, mapping and deleting a
 * waypoint, jumping from the map back into the database, the Find menu, GPX import and export
 * through QVM_Data/GPX, and a cursor route built from map taps. Assertions read the printed
 * transcript, often only the part after the last "> show".
 */
using System;
using System.IO;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// the offline jobs run from the program's start with a script, each in its own process and data folder
    /// </summary>
    public class OfflineJobsTests
    {
        [Fact]
        public void WaypointCreatedEditedShownOnTheMapAndDeletedThere()
        {
            var output = StartProcess.Run(StartProcess.NewDataFolder(), null, "tap Database", "tab Waypoints", "tap New waypoint", "type 11 Hut",
                "type 14 N 47° 30.000' E 011° 15.000'", "tap Save and close", "tap 6", "type 11 Hut2",
                "type 14 N 47° 31.000' E 011° 16.000'", "tap Save and close", "tap 6", "tap Show on map",
                "map mark Hut2", "answer Info", "tap Delete", "yes", "map");
            // N 47° 31.000' E 011° 16.000' becomes decimal degrees as 47 + 31/60 = 47.516667 and
            // 11 + 16/60 = 11.266667.
            Assert.Contains("* Waypoint Hut2 47.516667 11.266667", output);
            // EndsWith pins this map line as the very last output: after Hut2 is deleted, the map
            // stays centred where it was shown, with no cursor and no own position.
            Assert.EndsWith("> map" + Environment.NewLine + "(map) center 47.516667 11.266667  zoom 2.0  cursor -  me -", output.TrimEnd());
        }

        [Fact]
        public void WaypointInfoOnTheMapOpensTheDatabaseAtItsRow()
        {
            var output = StartProcess.Run(StartProcess.NewDataFolder(), null, "tap Database", "tab Waypoints", "tap New waypoint", "type 11 Hut",
                "type 14 N 47° 30.000' E 011° 15.000'", "tap Save and close", "tap 6", "tap Show on map", "tap mapdb.png", "tab Tracks", "back",
                "map mark Hut", "answer Info", "tap 10", "wait 1", "show");
            // Only the last screen counts here: it has to be the database at the Waypoints tab
            // with Hut selected, reached from the map's info dialog.
            var shown = output.Substring(output.LastIndexOf("> show"));
            Assert.Contains("[Waypoints]", shown);
            Assert.Contains("Hut | visible_true.png  (selected)", shown);
        }

        [Fact]
        public void FindMenuBeforeASearchOffersNoBlankChoice()
        {
            var output = StartProcess.Run(StartProcess.NewDataFolder(), null, "tap Find", "tap More", "answer 2");
            // With no earlier search, the menu lists just the options entry and Cancel, so "answer
            // 2" closes it; a blank choice would push Cancel to a later number.
            Assert.Contains("1) Search options..." + Environment.NewLine + "  2) Cancel", output);
            Assert.DoesNotContain("[error]", output);
        }

        [Fact]
        public void GpxImportedFromTheGpxFolderIntoATableAndExportedThere()
        {
            var data = StartProcess.NewDataFolder();
            var gpx = Path.Combine(data, "QVM_Data", "GPX");
            Directory.CreateDirectory(gpx);
            File.WriteAllText(Path.Combine(gpx, "trip.gpx"), "<gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
                + "<wpt lat=\"47.5\" lon=\"11.25\"><name>Alm</name></wpt><wpt lat=\"47.52\" lon=\"11.3\"><name>Peak</name></wpt>"
                + "<rte><name>Tour</name><rtept lat=\"47.5\" lon=\"11.25\"/><rtept lat=\"47.52\" lon=\"11.3\"/></rte></gpx>");
            var output = StartProcess.Run(data, null, "tap Database", "tab Waypoints", "tap Menu", "answer Import", "tap ..", "tap GPX", "tap trip.gpx",
                "tap Start Import", "waitfor Imported", "show", "back", "tap Menu", "answer Select all", "tap Menu", "answer Export",
                "pick Destination LocalFolder", "tap Start Export", "waitfor Done");
            // The two wpt elements in trip.gpx give this count of 2.
            Assert.Contains("Imported 2 Waypoints", output);
            Assert.DoesNotContain("timed out", output);
            // The exported file is named after the table followed by the exported count, and it is
            // written back into the same GPX folder.
            Assert.Contains("<name>Peak</name>", File.ReadAllText(Path.Combine(gpx, "My Waypoints_2 Waypoints.gpx")));
        }

        [Fact]
        public void CursorRouteOfThreePointsCalculatedOffroadShowsItsLength()
        {
            var output = StartProcess.Run(StartProcess.NewDataFolder(), null, "tap Map", "tap route.png", "map tap 47.50 11.25", "map tap 47.51 11.27", "map tap 47.52 11.30",
                "waitfor RWPs", "show", "tap undo.png", "waitfor 1.87", "show", "tap route_yellow.png", "answer Save", "back", "show");
            // Three map taps make a route of 3 points; undo removes one, so the later screen shows
            // 2 points and 1.87 km.
            Assert.Contains("Length 4.38 km,  RWPs 3", output);
            Assert.Contains("Length 1.87 km,  RWPs 2", output.Substring(output.LastIndexOf("> show")));
            // After Save, the yellow route button is still shown on the last screen.
            Assert.Contains("[route_yellow.png]", output.Substring(output.LastIndexOf("> show")));
        }
    }
}
