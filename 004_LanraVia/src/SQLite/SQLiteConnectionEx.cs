/*
 * Wraps one sqlite-net connection that the constructor opens, Dispose or an idle timer closes, and
 * nearly every operation reopens on demand through AutoCloseReset. Most native calls run under the
 * shared _lock object, so statements, inserts and transactions on this instance are serialised.
 * For files flagged by _hasDeleted, counts and queries are rewritten through HelperSql before they
 * run. UPDATE statements always pass through HelperSql.InjectModified. Trackpoint, Waypoint and
 * PoiMark take hand-built SQL paths for reads and inserts instead of sqlite-net's reflection
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanraVia;
using LanraVia.Db;
using LanraVia.Helper;

namespace SQLite
{
    public class SQLiteConnectionEx : IDisposable
    {
        /// <summary>
        /// Null while closed. IsOpen, IsNotOpen and ReOpen all test this field, so Dispose must set
        /// it back to null for reopening to work.
        /// </summary>
        SQLiteConnection _nativeConnection;
        SQLiteOpenFlags _flags;
        bool _readonly;
        /// <summary>
        /// True when the path ends in qvmdb, compared case-insensitively. Only then are GetCounts
        /// and Query rewritten by HelperSql.InjectDeletedCondition.
        /// </summary>
        bool _hasDeleted;

        int _intervallMilliseconds;
        /// <summary>
        /// The time of the latest activity; the timer compares it with _intervallMilliseconds to
        /// decide whether the connection is idle.
        /// </summary>
        DateTime _lastUpdate;
        Timer _autocloseTimer;

        /// <summary>
        /// Guards _nativeConnection for statements, inserts, transactions, opening and closing. It
        /// is a Monitor lock, so a thread that already holds it can take it again, which InsertAll
        /// relies on when it calls RunInTransaction.
        /// </summary>
        object _lock = new object();

        static SQLiteConnectionEx()
        {
            // The system's SQLite (libsqlite3.so.0 of Debian's libsqlite3-0, on any processor) instead of the e_sqlite3 that
            // sqlite-net sets in its static constructor: only it takes the string literals in double quotes of the given SQL.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SQLiteConnection).TypeHandle);
            System.Runtime.InteropServices.NativeLibrary.SetDllImportResolver(typeof(SQLitePCL.SQLite3Provider_sqlite3).Assembly,
                (name, assembly, path) => System.Runtime.InteropServices.NativeLibrary.TryLoad("libsqlite3.so.0", out var handle) ? handle : IntPtr.Zero);
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        public SQLiteConnectionEx(string databasePath, bool open_readonly)
        {
            _readonly = open_readonly;
            if (open_readonly)
            {
                _flags = SQLiteOpenFlags.ReadOnly;
            }
            else
            {
                // Create makes the file if it does not exist; a read-only open never creates one.
                _flags = SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create;
            }
            DatabasePath = databasePath;
            // Opens at once, so errors from opening surface from the constructor rather than on
            // first use.
            ReOpen();

            _hasDeleted = DatabasePath.EndsWithCaseInvariant("qvmdb");
        }

        public string CreateBackup()
        {
            return "";
        }

        public bool ReOpen()
        {
            if (IsNotOpen)
            {
                lock (_lock)
                {
                    // The third argument makes sqlite-net store DateTime values as ticks.
                    if (IsNotOpen)
                        _nativeConnection = new SQLiteConnection(DatabasePath, _flags, true);
                }
            }
            return IsOpen;
        }
        public string Name
        {
            // For example, a path ending in maps/alps.qvmdb gives alps.
            get { return Path.GetFileNameWithoutExtension(DatabasePath); }
        }

        public string DatabasePath { get; private set; }

        public bool IsReadOnly { get { return _flags.HasFlag(SQLiteOpenFlags.ReadOnly); } }

        public bool IsOpen { get { return _nativeConnection != null; } }
        public bool IsNotOpen { get { return _nativeConnection == null; } }

        public int GetCounts(string from_table)
        {
            return GetCounts(from_table, "");
        }

        /// <summary>
        /// Builds SELECT COUNT(*) FROM "table" followed by the where text verbatim. For example,
        /// GetCounts("trk", "WHERE TrackId = ?", 7) counts the rows with TrackId 7. Any error, such
        /// as a missing table, yields 0 instead of throwing.
        /// </summary>
        public int GetCounts(string from_table, string where, params object[] args)
        {
            try
            {
                string sql1 = string.Format(@"SELECT COUNT(*) FROM ""{0}"" {1}", from_table, where);

                // false goes in as the deleted argument, the same flag that Query forwards from
                // its caller.
                string sql2 = _hasDeleted ? HelperSql.InjectDeletedCondition(sql1, false) : sql1;

                int count = (int)ExecuteScalar<long>(sql2, args);

                return count;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public void SetCacheSize(int pages)
        {
            // Reads the current value first and writes only when it differs; the result of the
            // second read is discarded.
            if (ExecuteScalar<Int32>("PRAGMA cache_size ") != pages)
            {
                Execute("PRAGMA cache_size = " + pages);
                ExecuteScalar<Int32>("PRAGMA cache_size ");
            }
        }

        public void SetPageSize(int sizebytes)
        {
            if (ExecuteScalar<Int32>("PRAGMA page_size ") != sizebytes)
            {
                Execute("PRAGMA page_size = " + sizebytes);
                // SQLite applies a new page size to an existing database only when the file is
                // rebuilt, hence the VACUUM, which rewrites the whole file.
                Execute("VACUUM");
                ExecuteScalar<Int32>("PRAGMA page_size ");
            }
        }

        /// <summary>
        /// Nested calls join the running transaction: only the outermost call begins and commits,
        /// so wrapping several operations in one outer call groups them.
        /// </summary>
        public void RunInTransaction(Action action)
        {
            AutoCloseReset();
            lock (_lock)
            {
                try
                {
                    if (_nativeConnection.IsInTransaction)
                    {
                        action();
                    }
                    else
                    {
                        _nativeConnection.BeginTransaction();
                        action();
                        _nativeConnection.Commit();
                    }
                }
                catch (Exception)
                {
                    // The action's exception is rethrown after the rollback, so callers still see
                    // the failure.
                    if (_nativeConnection != null)
                    {
                        _nativeConnection.Rollback();
                    }
                    throw;
                }
            }
        }

        public void CancelAllOperations()
        {
            // Interrupts running statements on the native connection. A closed connection makes
            // this a no-op, and any error is swallowed.
            if (IsNotOpen) return;
            try
            {
                _nativeConnection.CancelAllOperations();
            }
            catch (Exception)
            {
            }
        }

        //*** the USING principle makes it unnecessary to call CLOSE by hand
        public void Dispose()
        {
            // Closing leaves the auto-close timer running, and the next operation that calls
            // AutoCloseReset opens a fresh connection.
            if (IsNotOpen) return;
            try
            {
                lock (_lock)
                {
                    _nativeConnection.Close();
                    _nativeConnection = null;
                }

            }
            catch (Exception)
            {
            }
        }

        public int Execute(string command, params object[] args)
        {
            // Null args become an empty array, so that HelperSql.InjectModified, which may replace
            // both command and args, and the native call always receive an array.
            if (args == null)
            {
                args = new object[] { };
            }
            // This is a case-insensitive substring test, so any command containing UPDATE followed
            // by a space is rewritten, wherever the word appears.
            if (command.ContainsCaseInvariant("UPDATE "))
            {
                command = HelperSql.InjectModified(command, ref args);
            }
            AutoCloseReset();
            lock (_lock)
            {
                return _nativeConnection.Execute(command, args);
            }
        }

        public T ExecuteScalar<T>(string query, params object[] args)
        {
            if (args == null)
            {
                args = new object[] { };
            }
            AutoCloseReset();
            lock (_lock)
            {
                return _nativeConnection.ExecuteScalar<T>(query, args);
            }
        }

        //select from Query without delete condition injection
        public IEnumerable<T> QuerySimple<T>(string query, params object[] args) where T : new()
        {
            AutoCloseReset();
            lock (_lock)
            {
                // When the query contains an asterisk, every asterisk is replaced by the type's
                // column list and DeferredQueryFAST runs it. Other types use the normal mapper.
                if (typeof(T) == typeof(Trackpoint) && query.ContainsCaseInvariant("*"))
                {
                    string sql = query.Replace("*", Trackpoint.SqlSelectAll);
                    return _nativeConnection.DeferredQueryFAST<T>(sql, args);
                }
                else if (typeof(T) == typeof(Waypoint) && query.ContainsCaseInvariant("*"))
                {
                    string sql = query.Replace("*", Waypoint.SqlSelectAll);
                    return _nativeConnection.DeferredQueryFAST<T>(sql, args);
                }
                else
                {
                    return _nativeConnection.DeferredQuery<T>(query, args);
                }
            }
        }

        /// <summary>
        /// On soft-delete files, deleted is handed to HelperSql.InjectDeletedCondition. The type
        /// dispatch matches QuerySimple, with PoiMark added.
        /// </summary>
        public IEnumerable<T> Query<T>(string query0, bool deleted, params object[] args) where T : new()
        {
            AutoCloseReset();
            try
            {
                lock (_lock)
                {
                    string sql = _hasDeleted ? HelperSql.InjectDeletedCondition(query0, deleted) : query0;
                    if (typeof(T) == typeof(Trackpoint) && sql.ContainsCaseInvariant("*"))
                    {
                        string sql2 = sql.Replace("*", Trackpoint.SqlSelectAll);
                        return _nativeConnection.DeferredQueryFAST<T>(sql2, args);
                    }
                    else if (typeof(T) == typeof(PoiMark) && sql.ContainsCaseInvariant("*"))
                    {
                        string sql2 = sql.Replace("*", PoiMark.SqlSelectAllPoi);
                        return _nativeConnection.DeferredQueryFAST<T>(sql2, args);
                    }
                    else if (typeof(T) == typeof(Waypoint) && sql.ContainsCaseInvariant("*"))
                    {
                        string sql2 = sql.Replace("*", Waypoint.SqlSelectAll);
                        return _nativeConnection.DeferredQueryFAST<T>(sql2, args);
                    }
                    else
                    {
                        return _nativeConnection.DeferredQuery<T>(sql, args);
                    }
                }
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }

        void CheckColumnExists(string name)
        {
        }

        public IEnumerable<T> QueryVec<T>(string query, params object[] args) where T : new()
        {
            AutoCloseReset();
            return _nativeConnection.DeferredQuery<T>(query, args);
        }

        public IEnumerable<LanraVia.Cyterix.Line> QueryVecLines(string query, params object[] args)
        {
            AutoCloseReset();
            return _nativeConnection.DeferredQueryLines(query, args);
        }

        public IEnumerable<LanraVia.Cyterix.Poi> QueryVecPois(string query, params object[] args)
        {
            AutoCloseReset();
            return _nativeConnection.DeferredQueryPois(query, args);
        }

        public IEnumerable<TableItem> GetTables()
        {
            AutoCloseReset();
            return _nativeConnection.GetTables();
        }
        public int GetTableCounts()
        {
            AutoCloseReset();
            return _nativeConnection.GetTableCounts();
        }

        public TableQuery<T> Table<T>() where T : new()
        {
            AutoCloseReset();
            return _nativeConnection.Table<T>();
        }

        /// <summary>
        /// Must run under _lock: the Id read back through LastInsertRowid belongs to this row only
        /// if no other insert ran on the connection in between.
        /// </summary>
        int DoInsert(object item)
        {
            int ret_val = 0;
            // Created is stamped before the insert arguments are read.
            if (item is IMark)
            {
                (item as IMark).Created = DateTime.Now;
            }
            if (item is Trackpoint)
            {
                var trkpt = item as Trackpoint;
                ret_val = _nativeConnection.Execute(Trackpoint.SqlInsertInto, trkpt.SqlInsertIntoArgs);
                // The 64-bit rowid is cast to int.
                trkpt.Id = (int)SQLite3.LastInsertRowid(_nativeConnection.Handle);
            }
            else if (item is PoiMark)
            {
                var poi = item as PoiMark;
                ret_val = _nativeConnection.Execute(PoiMark.SqlInsertIntoPoi, poi.SqlInsertIntoArgsPoi);
                // Id is assigned only when exactly one row was inserted.
                if (ret_val == 1)
                {
                    poi.Id = (int)SQLite3.LastInsertRowid(_nativeConnection.Handle);
                }
            }
            else if (item is Waypoint)
            {
                var wpt = item as Waypoint;
                ret_val = _nativeConnection.Execute(Waypoint.SqlInsertInto, wpt.SqlInsertIntoArgs);
                wpt.Id = (int)SQLite3.LastInsertRowid(_nativeConnection.Handle);
            }
            else
            {
                // Other types go through sqlite-net's reflection-based Insert.
                ret_val = _nativeConnection.Insert(item);
            }
            return ret_val;
        }

        public int Insert(object obj)
        {
            AutoCloseReset();
            lock (_lock)
            {
                return DoInsert(obj);
            }
        }
        /// <summary>
        /// All items go into one transaction, so a failure rolls back every insert and the
        /// exception propagates. The result is the sum of DoInsert's row counts; for example, three
        /// trackpoints give 3.
        /// </summary>
        public int InsertAll(System.Collections.IEnumerable objects)
        {
            AutoCloseReset();
            int c = 0;
            lock (_lock)
            {
                // RunInTransaction takes _lock again, which works because the lock is reentrant
                // for the thread that already holds it.
                RunInTransaction(() =>
                {
                    foreach (var r in objects)
                    {
                        c += DoInsert(r);
                    }
                });

            }
            return c;
        }

        public int Update(object obj)
        {
            AutoCloseReset();
            lock (_lock)
            {
                return _nativeConnection.Update(obj);
            }
        }

        public int Delete<T>(T obj)
        {
            AutoCloseReset();
            lock (_lock)
            {
                return _nativeConnection.Delete(obj);
            }
        }

        public int CreateTable<T>()
        {
            AutoCloseReset();
            lock (_lock)
            {
                return (int)_nativeConnection.CreateTable<T>();
            }
        }

        /// <summary>
        /// Has effect only if set before AutoCloseInit is called.
        /// </summary>
        public bool AutoClose { get; set; }

        public void AutoCloseInit()
        {
            if (!AutoClose)
            {
                return;
            }
            _lastUpdate = DateTime.Now;
            _intervallMilliseconds = 1000 * 60; // 1 minute
            // The timer first fires one interval after start and then once every interval.
            _autocloseTimer = new Timer(this.TimerProcAutoClose, null, _intervallMilliseconds, _intervallMilliseconds);
        }

        void TimerProcAutoClose(object status)
        {
            // Closes only after more than one interval of idleness. With activity at 10 s, the
            // tick at 60 s sees 50 s and keeps the connection open, while the tick at 120 s sees
            // 110 s and closes it, so the idle time before closing ranges from just over one
            // minute to two.
            if ((DateTime.Now - _lastUpdate).TotalMilliseconds > _intervallMilliseconds)
            {
                if (IsOpen)
                {
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Called at the start of nearly every operation: it marks activity for the idle timer and
        /// reopens a connection that the timer or Dispose closed.
        /// </summary>
        public void AutoCloseReset()
        {
            _lastUpdate = DateTime.Now;
            ReOpen();
        }
    }
}
