/*
 * Lets DBFileInfo satisfy Java.Lang.IComparable by sending the untyped CompareTo to the typed
 * overload that calls the Java compareTo.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']"
	public sealed partial class DBFileInfo : global::Java.Lang.Object, global::Java.Lang.IComparable {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		public int CompareTo (global::Java.Lang.Object target)
		{
			// The cast selects CompareTo(DBFileInfo) rather than this overload; a non-DBFileInfo
			// argument throws InvalidCastException.
			return CompareTo ((global::DropboxSync.Android.DBFileInfo) target);
		}

	}
}
