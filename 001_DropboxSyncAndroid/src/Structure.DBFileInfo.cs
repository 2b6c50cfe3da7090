/*
 * Binds the public instance fields of the Java file-info object as read-write C# properties. Every
 * accessor first resolves a JNI field ID, caches it in a static shared by all instances, and then
 * reads or writes the field on this object's Handle, so values always come live from the Java
 * object. Reference-typed fields move through local references that are either handed to a wrapper
 * or deleted right after use, while primitive fields pass straight through.
 */
using System;
using System.Text;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']"
	public sealed partial class DBFileInfo : global::Java.Lang.Object, global::Java.Lang.IComparable {
		/// <summary>
		/// Holds the JNI field ID for iconName; IntPtr.Zero until the first get or set resolves it
		/// against class_ref.
		/// </summary>
		static IntPtr iconName_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/field[@name='iconName']"
		[Register ("iconName")]
		public string IconName {
			get {
				if (iconName_jfieldId == IntPtr.Zero)
					iconName_jfieldId = JNIEnv.GetFieldID (class_ref, "iconName", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, iconName_jfieldId);
				// GetString turns the Java string into a C# string and, with TransferLocalRef,
				// releases the local reference returned by GetObjectField.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (iconName_jfieldId == IntPtr.Zero)
					iconName_jfieldId = JNIEnv.GetFieldID (class_ref, "iconName", "Ljava/lang/String;");
				// NewString makes a Java string from value as a local reference; it is deleted
				// after SetField because the field keeps the object reachable without it.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, iconName_jfieldId, native_value); 
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr isFolder_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/field[@name='isFolder']"
		[Register ("isFolder")]
		public bool IsFolder {
			get {
				if (isFolder_jfieldId == IntPtr.Zero)
					isFolder_jfieldId = JNIEnv.GetFieldID (class_ref, "isFolder", "Z");
				return JNIEnv.GetBooleanField (Handle, isFolder_jfieldId);
			}
			set {
				if (isFolder_jfieldId == IntPtr.Zero)
					isFolder_jfieldId = JNIEnv.GetFieldID (class_ref, "isFolder", "Z");
				JNIEnv.SetField (Handle, isFolder_jfieldId, value);
			}
		}

		static IntPtr modifiedTime_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/field[@name='modifiedTime']"
		[Register ("modifiedTime")]
		public global::Java.Util.Date ModifiedTime {
			get {
				if (modifiedTime_jfieldId == IntPtr.Zero)
					modifiedTime_jfieldId = JNIEnv.GetFieldID (class_ref, "modifiedTime", "Ljava/util/Date;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, modifiedTime_jfieldId);
				// Returns a Java.Util.Date wrapper, not a System.DateTime; any conversion is left
				// to the caller.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (modifiedTime_jfieldId == IntPtr.Zero)
					modifiedTime_jfieldId = JNIEnv.GetFieldID (class_ref, "modifiedTime", "Ljava/util/Date;");
				// ToLocalJniHandle yields a local reference to the Date's Java object for
				// SetField, and that reference is freed right after the field is written.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, modifiedTime_jfieldId, native_value); 
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr path_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/field[@name='path']"
		[Register ("path")]
		public global::DropboxSync.Android.DBPath Path {
			get {
				if (path_jfieldId == IntPtr.Zero)
					path_jfieldId = JNIEnv.GetFieldID (class_ref, "path", "Lcom/dropbox/sync/android/DbxPath;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, path_jfieldId);
				// The path comes back as a DBPath wrapper built from the returned local reference,
				// which the wrapper then owns.
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (path_jfieldId == IntPtr.Zero)
					path_jfieldId = JNIEnv.GetFieldID (class_ref, "path", "Lcom/dropbox/sync/android/DbxPath;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, path_jfieldId, native_value); 
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr size_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/field[@name='size']"
		[Register ("size")]
		public long Size {
			get {
				if (size_jfieldId == IntPtr.Zero)
					size_jfieldId = JNIEnv.GetFieldID (class_ref, "size", "J");
				return JNIEnv.GetLongField (Handle, size_jfieldId);
			}
			set {
				if (size_jfieldId == IntPtr.Zero)
					size_jfieldId = JNIEnv.GetFieldID (class_ref, "size", "J");
				JNIEnv.SetField (Handle, size_jfieldId, value);
			}
		}

		static IntPtr thumbExists_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/field[@name='thumbExists']"
		[Register ("thumbExists")]
		public bool ThumbExists {
			get {
				if (thumbExists_jfieldId == IntPtr.Zero)
					thumbExists_jfieldId = JNIEnv.GetFieldID (class_ref, "thumbExists", "Z");
				return JNIEnv.GetBooleanField (Handle, thumbExists_jfieldId);
			}
			set {
				if (thumbExists_jfieldId == IntPtr.Zero)
					thumbExists_jfieldId = JNIEnv.GetFieldID (class_ref, "thumbExists", "Z");
				JNIEnv.SetField (Handle, thumbExists_jfieldId, value);
			}
		}
	}
}
