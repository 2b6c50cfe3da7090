/*
 * Integration tests for the Dropbox Sync bindings that share one linked account through an xUnit
 * collection fixture. The fixture points the store folder at a new temporary directory, links an
 * account once while counting LinkedAccountChanged events, and deletes the folder when the
 * collection is done. Each test then uses that account for one area: linking, file create, move
 * and delete, sync status around a pending upload, datastore records with list fields, and the
 * exceptions thrown for bad or missing paths.
 */
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using DropboxSync.Android;
using Xunit;

namespace DropboxSync.Tests
{
	/// <summary>One JVM per process: the store folder is set before the first JNI call.</summary>
	public class JvmFixture : IDisposable
	{
		readonly string root;
		public readonly DBAccountManager Manager;
		public readonly DBAccount Account;
		public readonly int LinkEvents;

		public JvmFixture ()
		{
			root = Path.Combine (Path.GetTempPath (), "dropbox-sync-tests-" + Guid.NewGuid ().ToString ("N"));
			// The GUID in the folder name gives each run an empty store, so checks such as a
			// single linked account or an empty folder listing can't see data left by earlier
			// runs.
			JNIEnv.JavaVMOptions.Add ("-Ddropbox.sync.root=" + root);
			var activity = new global::Android.App.Activity ();
			Manager = DBAccountManager.GetInstance (activity, "app-key", "app-secret");
			int events = 0;
			// The handler is attached only around StartLink, so LinkEvents counts just the events
			// raised while linking; the first test expects exactly 1.
			EventHandler<DBAccountManager.AccountChangedEventArgs> counter = (s, e) => events++;
			Manager.LinkedAccountChanged += counter;
			Manager.StartLink (new DBAuthActivity (), 0);
			Manager.LinkedAccountChanged -= counter;
			LinkEvents = events;
			Account = Manager.LinkedAccount;
		}

		public void Dispose ()
		{
			// The recursive delete removes everything the tests wrote; xUnit calls it once, after
			// every test in the "jvm" collection has run.
			Directory.Delete (root, true);
		}
	}

	/// <summary>
	/// xUnit builds one JvmFixture for all classes marked [Collection("jvm")], passes it to their
	/// constructors and runs those tests one after another, not in parallel.
	/// </summary>
	[CollectionDefinition ("jvm")]
	public class JvmCollection : ICollectionFixture<JvmFixture> {}

	[Collection ("jvm")]
	public class DropboxSyncTests
	{
		readonly JvmFixture jvm;

		public DropboxSyncTests (JvmFixture jvm)
		{
			this.jvm = jvm;
		}

		[Fact]
		public void LinkingAnAccountRaisesTheEventAndGivesItsInfo ()
		{
			Assert.Equal (1, jvm.LinkEvents);
			Assert.True (jvm.Manager.HasLinkedAccount);
			Assert.True (jvm.Account.IsLinked);
			// Single also requires that LinkedAccounts holds exactly one account.
			Assert.Equal (jvm.Account.UserId, jvm.Manager.LinkedAccounts.Single ().UserId);
			Assert.False (string.IsNullOrEmpty (jvm.Account.AccountInfo.DisplayName));
		}

		[Fact]
		public void FilesAreWrittenReadMovedAndDeleted ()
		{
			DBFileSystem fs = DBFileSystem.ForAccount (jvm.Account);
			var folder = new DBPath ("/notes");
			fs.CreateFolder (folder);
			DBFile file = fs.Create (folder.GetChild ("a.txt"));
			file.WriteString ("hello");
			Assert.Equal ("hello", file.ReadString ());
			file.Close ();

			var moved = new DBPath ("/notes/b.txt");
			fs.Move (new DBPath ("/notes/a.txt"), moved);
			var listed = fs.ListFolder (folder);
			// Single checks that the folder holds only b.txt after the move, so a.txt no longer
			// exists under its old path.
			Assert.Equal ("b.txt", listed.Single ().Path.Name);
			Assert.False (listed.Single ().IsFolder);
			file = fs.Open (moved);
			Assert.Equal ("hello", file.ReadString ());
			file.Close ();

			fs.Delete (moved);
			Assert.False (fs.Exists (moved));
			Assert.Empty (fs.ListFolder (folder));
		}

		[Fact]
		public void FileAndSyncStatusFollowThePendingUpload ()
		{
			DBFileSystem fs = DBFileSystem.ForAccount (jvm.Account);
			int events = 0;
			EventHandler<DBFileSystem.SyncStatusEventArgs> counter = (s, e) => events++;
			fs.SyncStatusEvent += counter;
			DBFile file = fs.Create (new DBPath ("/status.txt"));
			file.WriteString ("12345");
			// Assert.Same compares by reference, so the binding must return the same
			// PendingOperation instance for each constant.
			Assert.Same (DBFileStatus.PendingOperation.Upload, file.SyncStatus.Pending);
			Assert.True (fs.SyncStatus.Upload.InProgress);

			fs.SyncNowAndWait ();
			DBFileStatus status = file.SyncStatus;
			Assert.Same (DBFileStatus.PendingOperation.None, status.Pending);
			// 5 is the byte length of "12345".
			Assert.Equal (5, status.BytesTotal);
			Assert.False (fs.SyncStatus.AnyInProgress ());
			Assert.True (fs.HasSynced);
			// Only more than one status change is required; the exact count is not fixed.
			Assert.True (events >= 2);
			fs.SyncStatusEvent -= counter;
			file.Close ();
		}

		[Fact]
		public void RecordsWithListFieldsAreInsertedQueriedUpdatedAndDeleted ()
		{
			DBDatastoreManager manager = DBDatastoreManager.ForAccount (jvm.Account);
			DBDatastore store = manager.OpenOrCreateDatastore ("trips");
			DBTable table = store.GetTable ("places");
			var tags = new DBList ().Add ("lake").Add ("hut");
			table.Insert (new DBFields ().Set ("name", "Alp").Set ("height", 1800L).Set ("tags", tags));
			table.Insert (new DBFields ().Set ("name", "Bay").Set ("height", 0L));

			DBRecord alp = table.Query (new DBFields ().Set ("name", "Alp")).AsList ().Single ();
			Assert.Equal (new [] { "lake", "hut" }, Enumerable.Range (0, alp.GetList ("tags").Size ()).Select (i => alp.GetList ("tags").GetString (i)));
			// The list and the field are changed on the record itself, with no update call;
			// reopening the store below checks that these changes persist.
			alp.GetList ("tags").Add ("peak");
			alp.Set ("height", 1850L);
			table.Query (new DBFields ().Set ("name", "Bay")).AsList ().Single ().DeleteRecord ();
			store.Close ();

			store = manager.OpenDatastore ("trips");
			table = store.GetTable ("places");
			// A query with no fields matches every record; Single passes only because Bay was
			// deleted.
			DBRecord again = table.Query ().AsList ().Single ();
			Assert.Equal (1850L, again.GetLong ("height"));
			// 3 is "lake" and "hut" plus the appended "peak", which is at index 2.
			Assert.Equal (3, again.GetList ("tags").Size ());
			Assert.Equal ("peak", again.GetList ("tags").GetString (2));
			Assert.Contains ("trips", manager.ListDatastoreInfo ().Keys);
			store.Close ();
		}

		[Fact]
		public void AnInvalidPathThrowsTheBindingsException ()
		{
			var e = Assert.Throws<DBPath.InvalidPathException> (() => new DBPath ("no-slash"));
			Assert.IsAssignableFrom<DBRuntimeException.IllegalArgument> (e);
			// The message is read through IDBThrowable, so the binding exception must expose it
			// there.
			Assert.Contains ("no-slash", ((IDBThrowable) e).Message);
			DBFileSystem fs = DBFileSystem.ForAccount (jvm.Account);
			Assert.Throws<DBException.NotFound> (() => fs.Open (new DBPath ("/missing.txt")));
		}
	}
}
