/*
 * Exposes the Java class's static ROOT field as the C# property DBPath.Root, reading and writing
 * it through JNI on every access rather than keeping a C# copy.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']"
	public sealed partial class DBPath : global::Java.Lang.Object, global::Java.Lang.IComparable {
		static IntPtr ROOT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/field[@name='ROOT']"
		[Register ("ROOT")]
		public static global::DropboxSync.Android.DBPath Root {
			get {
				// The field ID is looked up once and cached in ROOT_jfieldId; zero means it has
				// not been resolved yet.
				if (ROOT_jfieldId == IntPtr.Zero)
					ROOT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROOT", "Lcom/dropbox/sync/android/DbxPath;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ROOT_jfieldId);
				// TransferLocalRef hands the local reference to the returned wrapper, so no
				// DeleteLocalRef is needed on this path.
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ROOT_jfieldId == IntPtr.Zero)
					ROOT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ROOT", "Lcom/dropbox/sync/android/DbxPath;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ROOT_jfieldId, native_value); 
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
}
