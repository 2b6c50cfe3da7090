/*
 * Reopens an SQLite database writable to upgrade it, stamps user_version on success, and returns a
 * new read-only connection. The only upgrade raises the page size to 65536 after a backup.
 */
using SQLite;
using System;
using System.Threading.Tasks;

namespace LanraVia.Cyterix
{
	public class UpgradeCyterix
	{
		/// <summary>
		/// Without a progress callback, the given connection comes back untouched. Otherwise it is
		/// disposed, and callers must use the returned one. Versions other than 10003 set no
		/// user_version.
		/// </summary>
		public static SQLiteConnectionEx Upgrade(SQLiteConnectionEx conn, int toversion, ReportProgressDelegate reportprogress)
		{
			if (reportprogress == null) { return conn; }

			var path = conn.DatabasePath;
			SQLiteConnectionEx _conn = null;

			try
			{
				conn.Dispose();
				_conn = new SQLiteConnectionEx(path, false);
				var success = false;
				if (toversion == 10003) { success = To10003(_conn, reportprogress); }
				if (success) { _conn.Execute("PRAGMA user_version=" + toversion); }
				_conn.Dispose();
				return new SQLiteConnectionEx(path, open_readonly: true);
			}
			catch (Exception ex)
			{
				_conn?.Dispose();
				throw new Exception(string.Format("Can't upgrade db to version {1}\n{0}\n\n{2}", path, toversion, ex.Message));
			}
		}

		private static bool To10003(SQLiteConnectionEx conn, ReportProgressDelegate reportprogress)
		{
			var page_size = conn.ExecuteScalar<int>("PRAGMA page_size ");
			if (page_size != 65536)
			{
				reportprogress("Inceasing page_size for better reading performance." + Environment.NewLine + "This can take up to several minutes..." + Environment.NewLine + Environment.NewLine + conn.Name, eReportStatus.ModalWait, 0);
				try
				{
					// This runs on the thread pool but is waited on, so the caller blocks.
					// ModalDone is reported in finally even on failure.
					Task.Run(() =>
					{
						conn.CreateBackup();
						conn.SetPageSize(65536);
					}).Wait();
					return true;
				}
				catch (Exception) { throw; }
				finally
				{
					reportprogress("", eReportStatus.ModalDone, 0);
				}
			}
			return true;
		}
	}
}
