/*
 * Gives managed code the Java DbxSyncService class, the Android service that runs the SDK's
 * background sync, and its nested helpers (the activity tracker with its connection and state, the
 * local binder and the network receiver). On Android the system creates and drives them; the
 * binding only names them, so each is a bare wrapper of an existing Java object.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncService']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncService", DoNotGenerateAcw=true)]
	public class DBSyncService : global::Java.Lang.Object {
		internal DBSyncService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncService$ActivityTracker", DoNotGenerateAcw=true)]
		public class ActivityTracker : global::Java.Lang.Object {
			internal ActivityTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncService$ActivityTracker$Connection", DoNotGenerateAcw=true)]
			public sealed class Connection : global::Java.Lang.Object {
				internal Connection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncService$ActivityTracker$State", DoNotGenerateAcw=true)]
			public sealed class State : global::Java.Lang.Enum {
				internal State (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}

		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncService$LocalBinder", DoNotGenerateAcw=true)]
		public class LocalBinder : global::Java.Lang.Object {
			internal LocalBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncService$NetworkReceiver", DoNotGenerateAcw=true)]
		public class NetworkReceiver : global::Java.Lang.Object {
			internal NetworkReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
