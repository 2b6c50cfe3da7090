/*
 * Installs a package, each time in a separate process. The first run makes a user database with
 * the package's own name and one waypoint, then installs and deletes the package and checks that
 * the user's data survives. The second run builds a .qmp zip from that database file and imports
 * it, and a third start has to list the result.
 */
using System.IO;
using System.IO.Compression;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// installed packages (Downloads > maps, or a .qmp opened), run from the program's start with a script in their own process
    /// </summary>
    public class PackageJobsTests
    {
        [Fact]
        public void PackageDeleteKeepsTheUsersDatabaseAndAPackagesDatabaseIsListedAfterARestart()
        {
            var data = StartProcess.NewDataFolder();
            // The user database gets the same name as the package, alpen-huetten, and the later
            // package delete has to leave it in place.
            var output = StartProcess.Run(data, "start:" + StartProcess.FreePort(), "tap Database", "tap New database", "type 1 alpen-huetten", "tap OK",
                "tab Waypoints", "tap New waypoint", "type 11 Mine", "type 14 N 47° 30.000' E 011° 15.000'", "tap Save and close", "back",
                "tap Downloads", "answer Download Maps", "tap Alpen-Huetten", "answer Download", "waitfor Imported",
                "tap Alpen-Huetten", "answer Delete", "yes", "waitfor deleted", "back", "tap Database");
            Assert.DoesNotContain("timed out", output);
            var after = output.Substring(output.LastIndexOf("> tap Database"));
            // The breadcrumb shows the user's table is still the open one after the package
            // delete.
            Assert.Contains("[Start > alpen-huetten]", after);
            Assert.Contains("My Waypoints | 4 Waypoints", after);   // the user's waypoint and the package's three

            var qmp = Path.Combine(data, "Huts.qmp");
            // The .qmp is a zip holding the database file under the entry name Huts.qvmdb, which
            // becomes the imported table's name, Huts.
            using (var zip = ZipFile.Open(qmp, ZipArchiveMode.Create))
                zip.CreateEntryFromFile(Path.Combine(data, "QVM_Data", "DBs", "alpen-huetten.qvmdb"), "Huts.qvmdb");
            Assert.Contains("Huts. in MyData - Done.", StartProcess.Run(data, null, "open " + qmp, "tap Start", "waitfor Imported", "show", "quit"));
            // A fresh start still lists Huts with all 4 waypoints, so the import was stored on
            // disk.
            Assert.Contains("Huts | 4 Waypoints", StartProcess.Run(data, null, "tap Database"));
        }
    }
}
