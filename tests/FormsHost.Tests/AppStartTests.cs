/*
 * Drives the program in the test's own process. Program.Start returns a command runner over a data
 * folder, and each Execute call runs one script command and returns what the screen then shows.
 * The runner's Host gives access to the visible page chain and to the app, which is sent to sleep
 * at the end.
 */
using System.IO;
using System.Linq;
using FormsHost;
using Xunit;

namespace FormsHost.Tests
{
    public class AppStartTests
    {
        [Fact]
        public void StartPageOpensTheDatabasePageWhoseNewDatabaseButtonAsksForAName()
        {
            var data = Path.Combine(Path.GetTempPath(), "formshost-test-" + Path.GetRandomFileName());
            var commands = Program.Start(data, new StringWriter());
            try
            {
                var start = commands.Execute("show");
                Assert.Contains("[Database]", start);

                var db = commands.Execute("tap Database");
                Assert.IsType<BraroTec.Db.DatabasePage>(commands.Host.VisibleChain.First(p => p is BraroTec.Db.DatabasePage));
                Assert.Contains("MyData", db);

                commands.Execute("tap New database");
                Assert.Contains("Entry", commands.Execute("show"));
            }
            finally
            {
                // Runs in finally so the app always gets its sleep event, even when an assertion
                // fails.
                commands.Host.App.SendSleep();
            }
        }
    }
}
