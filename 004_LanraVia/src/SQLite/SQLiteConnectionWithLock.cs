/*
 * Adds a per-connection lock object to a sqlite-net connection, opened from the connection
 * string's path and ticks setting with the given flags. Lock() enters the monitor and returns a
 * handle whose Dispose leaves it, so callers hold the lock for the span of a using block. The
 * monitor is reentrant, so the same thread may take it again.
 */
using System;
using System.Threading;
using SQLite;

namespace SQLite
{
    class SQLiteConnectionWithLock : SQLiteConnection
    {
        readonly object _lockPoint = new object ();

        public SQLiteConnectionWithLock (SQLiteConnectionString connectionString, SQLiteOpenFlags openFlags)
            : base (connectionString.DatabasePath, openFlags, connectionString.StoreDateTimeAsTicks)
        {
        }

        public IDisposable Lock ()
        {
            return new LockWrapper (_lockPoint);
        }

        private class LockWrapper : IDisposable
        {
            object _lockPoint;

            public LockWrapper (object lockPoint)
            {
                _lockPoint = lockPoint;
                Monitor.Enter (_lockPoint);
            }

            public void Dispose ()
            {
                Monitor.Exit (_lockPoint);
            }
        }
    }
}
