/*
 * Holds the JNI plumbing for DBFileInfo: the cached Java class reference, the hooks the
 * Java.Lang.Object base uses to identify the bound class, the handle-wrapping constructor, and the
 * typed CompareTo that calls Java's compareTo.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileInfo", DoNotGenerateAcw=true)]
	public sealed partial class DBFileInfo : global::Java.Lang.Object, global::Java.Lang.IComparable {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle by ref, so the class lookup happens once; every field
		/// and method ID of DBFileInfo is resolved against it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileInfo", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBFileInfo); }
		}

		/// <summary>
		/// DBFileInfo declares no public constructor here, so C# code gets instances by wrapping
		/// Java objects through this one.
		/// </summary>
		internal DBFileInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_compareTo_Lcom_dropbox_sync_android_DbxFileInfo_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileInfo']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFileInfo']]"
		[Register ("compareTo", "(Lcom/dropbox/sync/android/DbxFileInfo;)I", "")]
		public unsafe int CompareTo (global::DropboxSync.Android.DBFileInfo other)
		{
			if (id_compareTo_Lcom_dropbox_sync_android_DbxFileInfo_ == IntPtr.Zero)
				id_compareTo_Lcom_dropbox_sync_android_DbxFileInfo_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Lcom/dropbox/sync/android/DbxFileInfo;)I");
			int __ret = JNIEnv.CallIntMethod (Handle, id_compareTo_Lcom_dropbox_sync_android_DbxFileInfo_, new JValue (other));
			return __ret;
		}

	}
}
