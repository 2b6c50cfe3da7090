/*
 * Lets managed code read and write the public fields of a Java datastore-status object and call
 * its anyError method through JNI. Each property looks up its Java field ID once, on first use,
 * keeps it in a static field, and then reads or writes that field on the Java object behind
 * Handle. The boolean fields map straight to Java booleans. The two error fields cross as object
 * references: a read wraps the reference as IDBThrowable, and a write passes it as a short-lived
 * local reference. Every member resolves the Java class through the shared class_ref.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxDatastoreStatus", DoNotGenerateAcw=true)]
	public class DBDatastoreStatus : global::Java.Lang.Object {
		/// <summary>
		/// These IDs are cached per class, not per instance, because a JNI field ID belongs to the
		/// class. Zero means the ID has not been looked up yet.
		/// </summary>
		static IntPtr downloadError_jfieldId;
		static IntPtr hasIncoming_jfieldId;
		static IntPtr hasOutgoing_jfieldId;
		static IntPtr isConnected_jfieldId;
		static IntPtr isDownloading_jfieldId;
		static IntPtr isUploading_jfieldId;
		static IntPtr needsReset_jfieldId;
		static IntPtr uploadError_jfieldId;

		/// <summary>
		/// Zero until class_ref first runs; JNIEnv.FindClass then fills it in through the ref
		/// argument.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object. transfer says whether this wrapper takes over the given
		/// reference or makes its own.
		/// </summary>
		protected DBDatastoreStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='downloadError']"
		[Register ("downloadError")]
		public global::DropboxSync.Android.IDBThrowable DownloadError {
			// The "Lcom/dropbox/sync/android/DbxThrowable;" descriptor must match the Java field's
			// declared type, or the lookup fails on first access. TransferLocalRef hands the local
			// reference returned by GetObjectField to the wrapper, which releases it.
			get {
				if (downloadError_jfieldId == IntPtr.Zero)
					downloadError_jfieldId = JNIEnv.GetFieldID (class_ref, "downloadError", "Lcom/dropbox/sync/android/DbxThrowable;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, downloadError_jfieldId);
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (__ret, JniHandleOwnership.TransferLocalRef);
			}

			// Stores value through a temporary local reference and deletes it right after
			// SetField. The Java field holds its own reference to the object, so deleting ours
			// leaves the stored value intact.
			set {
				if (downloadError_jfieldId == IntPtr.Zero)
					downloadError_jfieldId = JNIEnv.GetFieldID (class_ref, "downloadError", "Lcom/dropbox/sync/android/DbxThrowable;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, downloadError_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='hasIncoming']"
		[Register ("hasIncoming")]
		public bool HasIncoming {
			// "Z" is the JNI descriptor for a Java boolean. The getter and setter share one cached
			// ID, so whichever runs first does the lookup.
			get {
				if (hasIncoming_jfieldId == IntPtr.Zero)
					hasIncoming_jfieldId = JNIEnv.GetFieldID (class_ref, "hasIncoming", "Z");
				return JNIEnv.GetBooleanField (Handle, hasIncoming_jfieldId);
			}

			set {
				if (hasIncoming_jfieldId == IntPtr.Zero)
					hasIncoming_jfieldId = JNIEnv.GetFieldID (class_ref, "hasIncoming", "Z");
				JNIEnv.SetField (Handle, hasIncoming_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='hasOutgoing']"
		[Register ("hasOutgoing")]
		public bool HasOutgoing {
			// Same lazy-ID pattern as HasIncoming, applied to the hasOutgoing field.
			get {
				if (hasOutgoing_jfieldId == IntPtr.Zero)
					hasOutgoing_jfieldId = JNIEnv.GetFieldID (class_ref, "hasOutgoing", "Z");
				return JNIEnv.GetBooleanField (Handle, hasOutgoing_jfieldId);
			}

			set {
				if (hasOutgoing_jfieldId == IntPtr.Zero)
					hasOutgoing_jfieldId = JNIEnv.GetFieldID (class_ref, "hasOutgoing", "Z");
				JNIEnv.SetField (Handle, hasOutgoing_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='isConnected']"
		[Register ("isConnected")]
		public bool IsConnected {
			// Reads the Java isConnected field each time, so the value reflects the Java object at
			// the moment of the call.
			get {
				if (isConnected_jfieldId == IntPtr.Zero)
					isConnected_jfieldId = JNIEnv.GetFieldID (class_ref, "isConnected", "Z");
				return JNIEnv.GetBooleanField (Handle, isConnected_jfieldId);
			}

			set {
				if (isConnected_jfieldId == IntPtr.Zero)
					isConnected_jfieldId = JNIEnv.GetFieldID (class_ref, "isConnected", "Z");
				JNIEnv.SetField (Handle, isConnected_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='isDownloading']"
		[Register ("isDownloading")]
		public bool IsDownloading {
			// Same lazy-ID pattern, backing the isDownloading field.
			get {
				if (isDownloading_jfieldId == IntPtr.Zero)
					isDownloading_jfieldId = JNIEnv.GetFieldID (class_ref, "isDownloading", "Z");
				return JNIEnv.GetBooleanField (Handle, isDownloading_jfieldId);
			}

			set {
				if (isDownloading_jfieldId == IntPtr.Zero)
					isDownloading_jfieldId = JNIEnv.GetFieldID (class_ref, "isDownloading", "Z");
				JNIEnv.SetField (Handle, isDownloading_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='isUploading']"
		[Register ("isUploading")]
		public bool IsUploading {
			// Same lazy-ID pattern, backing the isUploading field.
			get {
				if (isUploading_jfieldId == IntPtr.Zero)
					isUploading_jfieldId = JNIEnv.GetFieldID (class_ref, "isUploading", "Z");
				return JNIEnv.GetBooleanField (Handle, isUploading_jfieldId);
			}

			set {
				if (isUploading_jfieldId == IntPtr.Zero)
					isUploading_jfieldId = JNIEnv.GetFieldID (class_ref, "isUploading", "Z");
				JNIEnv.SetField (Handle, isUploading_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='needsReset']"
		[Register ("needsReset")]
		public bool NeedsReset {
			// Same lazy-ID pattern, backing the needsReset field.
			get {
				if (needsReset_jfieldId == IntPtr.Zero)
					needsReset_jfieldId = JNIEnv.GetFieldID (class_ref, "needsReset", "Z");
				return JNIEnv.GetBooleanField (Handle, needsReset_jfieldId);
			}

			set {
				if (needsReset_jfieldId == IntPtr.Zero)
					needsReset_jfieldId = JNIEnv.GetFieldID (class_ref, "needsReset", "Z");
				JNIEnv.SetField (Handle, needsReset_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/field[@name='uploadError']"
		[Register ("uploadError")]
		public global::DropboxSync.Android.IDBThrowable UploadError {
			// Mirrors DownloadError, with its own cached ID for the uploadError field.
			get {
				if (uploadError_jfieldId == IntPtr.Zero)
					uploadError_jfieldId = JNIEnv.GetFieldID (class_ref, "uploadError", "Lcom/dropbox/sync/android/DbxThrowable;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, uploadError_jfieldId);
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (__ret, JniHandleOwnership.TransferLocalRef);
			}

			// As in DownloadError's setter, the local reference lives only for the SetField call.
			set {
				if (uploadError_jfieldId == IntPtr.Zero)
					uploadError_jfieldId = JNIEnv.GetFieldID (class_ref, "uploadError", "Lcom/dropbox/sync/android/DbxThrowable;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, uploadError_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}


		/// <summary>
		/// Resolves the class by its JNI name. java_class_handle is passed by ref so the handle is
		/// cached after the first call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastoreStatus", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBDatastoreStatus); }
		}

		/// <summary>
		/// Method ID for anyError; zero until the first call looks it up.
		/// </summary>
		static IntPtr id_anyError;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreStatus']/method[@name='anyError' and count(parameter)=0]"
		[Register ("anyError", "()Lcom/dropbox/sync/android/DbxThrowable;", "")]
		public unsafe global::DropboxSync.Android.IDBThrowable AnyError ()
		{
			// Calls anyError virtually on the wrapped Java object and wraps the returned reference
			// as IDBThrowable, taking ownership of the local reference.
			if (id_anyError == IntPtr.Zero)
				id_anyError = JNIEnv.GetMethodID (class_ref, "anyError", "()Lcom/dropbox/sync/android/DbxThrowable;");
			return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (JNIEnv.CallObjectMethod  (Handle, id_anyError), JniHandleOwnership.TransferLocalRef);
		}

	}
}
