/*
 * Checks that a database made through AllDatabases after it has started gives its display name and
 * a non-empty info text, and that a rename shows on the same object. Each run works in its own
 * temporary app-data folder, which is removed afterwards.
 */
using System;
using System.IO;
using LanraVia;
using LanraVia.Db;
using Xunit;

namespace LanraVia.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so this test and PackagesTests cannot
    /// set the static PlatformDependant.AppDataRootFolder at the same time.
    /// </summary>
    [Collection("PlatformDependant")]
    public class DbListInfoTests
    {
        [Fact]
        public void DatabaseCreatedOrRenamedAfterTheStartShowsItsNameInTheList()
        {
            var folder = Path.Combine(Path.GetTempPath(), "dblist_" + Guid.NewGuid().ToString("N"));
            PlatformDependant.AppDataRootFolder = folder;
            var all = new AllDatabases(new MemorySettings());
            try
            {
                var trip = all.CreateStandardDb("Trip", EnumsConsts.eDatatypes.All);
                Assert.Equal("Trip", trip.DisplayName);
                Assert.False(string.IsNullOrEmpty(trip.DisplayInfo));
                all.RenameDb(trip, "Tour");
                Assert.Equal("Tour", trip.DisplayName);
            }
            finally
            {
                all.Dispose();
                Directory.Delete(folder, true);
            }
        }
    }
}
