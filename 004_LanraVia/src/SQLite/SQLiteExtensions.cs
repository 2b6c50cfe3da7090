/*
 * The members SQLiteConnectionEx, QvmdbVersion and UndoRedo call on sqlite-net's SQLiteConnection
 * that the sqlite-net-pcl package does not have: the row readers for the hand-written column
 * lists, the table list of sqlite_master, interrupting running statements, and the declared type
 * of a column from PRAGMA table_info.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SQLite
{
    /// <summary>
    /// One row of sqlite_master: the name of a table.
    /// </summary>
    public class TableItem
    {
        public string name { get; set; }
    }

    public enum UndoStatus
    {
        Inactive = 0,
        Insert = 1,
        Update = 2,
        Delete = 3
    }

    public static partial class SQLiteExtensions
    {
        /// <summary>
        /// Reads the rows of a select whose column list was written by hand (Trackpoint, Waypoint,
        /// PoiMark: SqlSelectAll); sqlite-net maps each result column once per statement to its
        /// property and sets it through its column setters.
        /// </summary>
        public static IEnumerable<T> DeferredQueryFAST<T>(this SQLiteConnection conn, string sql, params object[] args) where T : new()
        {
            return conn.DeferredQuery<T>(sql, args);
        }

        public static IEnumerable<TableItem> GetTables(this SQLiteConnection conn)
        {
            return conn.Query<TableItem>("SELECT name FROM sqlite_master WHERE type=?", "table");
        }

        public static int GetTableCounts(this SQLiteConnection conn)
        {
            return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type=?", "table");
        }

        public static void CancelAllOperations(this SQLiteConnection conn)
        {
            SQLitePCL.raw.sqlite3_interrupt(conn.Handle);
        }

        class TableInfoRow
        {
            public string name { get; set; }
            public int notnull { get; set; }
            public string type { get; set; }
        }

        static readonly ConditionalWeakTable<SQLiteConnection.ColumnInfo, string> _columnTypes = new ConditionalWeakTable<SQLiteConnection.ColumnInfo, string>();

        /// <summary>
        /// GetTableInfo with the declared type of each column (ColumnType), which sqlite-net's
        /// own GetTableInfo does not read.
        /// </summary>
        public static List<SQLiteConnection.ColumnInfo> GetTableInfoWithTypes(this SQLiteConnection conn, string tableName)
        {
            var rows = conn.Query<TableInfoRow>("SELECT name, \"notnull\", type FROM pragma_table_info(?)", tableName);
            return rows.Select(r =>
            {
                var column = new SQLiteConnection.ColumnInfo { Name = r.name, notnull = r.notnull };
                _columnTypes.AddOrUpdate(column, r.type);
                return column;
            }).ToList();
        }

        extension(SQLiteConnection.ColumnInfo column)
        {
            /// <summary>
            /// The declared type of a column read by GetTableInfoWithTypes, in lower case (varchar,
            /// integer, float, bigint, blob) as SQLite compares type names without case.
            /// </summary>
            public string ColumnType => _columnTypes.TryGetValue(column, out var type) ? type?.ToLowerInvariant() : null;
        }
    }
}
