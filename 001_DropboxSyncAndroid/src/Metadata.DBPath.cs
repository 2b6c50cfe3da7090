/*
 * Makes DBPath and its nested InvalidPathException usable through the non-generic
 * Java.Lang.IComparable interface by forwarding CompareTo(Java.Lang.Object) to the typed DBPath
 * overload.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']"
	public sealed partial class DBPath : global::Java.Lang.Object, global::Java.Lang.IComparable {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		public int CompareTo (global::Java.Lang.Object target)
		{
			// Casting to DBPath makes overload resolution pick CompareTo(DBPath), which calls into
			// Java, instead of recursing here; an argument of any other wrapper type fails the
			// cast with InvalidCastException.
			return CompareTo ((global::DropboxSync.Android.DBPath) target);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath.InvalidPathException']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxPath$InvalidPathException", DoNotGenerateAcw=true)]
		public partial class InvalidPathException : global::DropboxSync.Android.DBRuntimeException.IllegalArgument {

			protected InvalidPathException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}
	}
}
