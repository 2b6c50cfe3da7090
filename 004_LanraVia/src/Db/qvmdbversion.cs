/*
 * Checks a SQLite database's stored schema version against a fixed constant and brings older files
 * up to it. CheckVersion treats a file with no tables as new and accepts a matching version. It
 * also leaves two path patterns untouched, and refuses read-only files or newer versions with a
 * reason string. Otherwise it calls CreateTable for each recognized table the file holds, then
 * WriteVersion stamps the constant so the next check returns early.
 */
using System;
using System.IO;

using static SQLite.SQLiteExtensions;
using System.Linq;

namespace LanraVia.Db
{
    class QvmdbVersion
    {
        /// <summary>
        /// The digit separator is cosmetic; the value stored and compared is 20007.
        /// </summary>
        const int QVMDB_VERSION = 200_07;

        /// <summary>
        /// writes current version number to sqlite "PRAGMA user_version=n" 
        /// </summary>
        internal static void WriteVersion(SQLite.SQLiteConnectionEx conn)
        {
            // Stored in the SQLite header field user_version, which CheckVersion reads back.
            conn.Execute($"PRAGMA user_version={QVMDB_VERSION}");
        }

        /// <summary>
        /// checks the version of the db, performs migration
        /// </summary>
        internal static bool CheckVersion(SQLite.SQLiteConnectionEx conn, out bool isnewdb, out string cantusereason)
        {
            isnewdb = false;
            cantusereason = "";

            try
            {
                // A database without tables returns before any version read and without stamping a
                // version.
                if (conn.GetTableCounts() == 0)
                {
                    isnewdb = true;
                    return true;
                }

                int current_version = conn.ExecuteScalar<int>("PRAGMA user_version");

                // A file already stamped 20007 returns here without touching any table.
                if (current_version == QVMDB_VERSION)
                    return true;

                // some special databases shall stay untouched for now
                if (conn.DatabasePath.ContainsCaseInvariant("projections.qvmdb"))
                    return true;

                if (conn.DatabasePath.EndsWithCaseInvariant(".poi"))
                    return true;

                // Checked before the newer-version test, so a read-only file with a higher version
                // gets the write-protected message.
                if (conn.IsReadOnly)
                {
                    cantusereason = $"CheckVersion: The db needs upgrade, but is write-protected: {Path.GetFileName(conn.DatabasePath)}, version is {current_version}.";
                    return false;
                }

                if (current_version > QVMDB_VERSION)
                {
                    cantusereason = $"CheckVersion: The internal version of {Path.GetFileName(conn.DatabasePath)} is {current_version} and incompatible with this app-version.\nPlease update your app to the latest version.";
                    return false;
                }

                // tables that may have been changed
                foreach (var tableitem in conn.GetTables().ToList())
                {
                    var tablename = tableitem.name;
                    switch (tablename)
                    {
                        case "MapTile":  // we don't need to upgrade these, they are never changed.
                            continue;

                        case "Waypoint":
                            conn.CreateTable<Waypoint>();
                            continue;

                        case "Track":
                            conn.CreateTable<Track>();
                            continue;

                        case "Trackpoint":
                            conn.CreateTable<Trackpoint>();
                            continue;

                        case "Route":
                            conn.CreateTable<Route>();
                            continue;

                        case "RouteWaypoint":
                            conn.CreateTable<RouteWaypoint>();
                            continue;

                        case "MapItem":
                            conn.CreateTable<MapItem>();
                            continue;

                        case "Project":
                            conn.CreateTable<Project>();
                            continue;

                        case "ProjectItem":
                            conn.CreateTable<ProjectItem>();
                            continue;

                        case "Categorie":
                            conn.CreateTable<Categorie>();
                            continue;
                    }
                }


                // write version number flag
                WriteVersion(conn);

                // Reached only after every table call succeeded, so an exception leaves the old
                // version and the upgrade runs again on the next check.
                return true;

            }
            catch (Exception)
            {
                // Rethrows with the original stack; cantusereason stays empty in that case.
                throw;
            }
        }
    }
}
