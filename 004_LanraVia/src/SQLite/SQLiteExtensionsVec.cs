/*
 * The readers of the vector-map tables (Lines, Pois) that SQLiteConnectionEx calls on sqlite-net's
 * SQLiteConnection; the sqlite-net-pcl package does not have them.
 */
using System.Collections.Generic;

namespace SQLite
{
    public static partial class SQLiteExtensions
    {
        public static IEnumerable<LanraVia.Cyterix.Line> DeferredQueryLines(this SQLiteConnection conn, string sql, params object[] args)
        {
            return conn.DeferredQuery<LanraVia.Cyterix.Line>(sql, args);
        }

        public static IEnumerable<LanraVia.Cyterix.Poi> DeferredQueryPois(this SQLiteConnection conn, string sql, params object[] args)
        {
            return conn.DeferredQuery<LanraVia.Cyterix.Poi>(sql, args);
        }
    }
}
