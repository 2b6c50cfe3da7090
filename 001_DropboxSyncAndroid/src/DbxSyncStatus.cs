/*
 * Wraps a Java sync-status object through JNI so C# code can read and write its fields and call
 * its two query methods. Each accessor looks up its Java field or method ID on first use, caches
 * it in a static, then works on the wrapped Java instance through Handle. Object-valued results
 * are wrapped with GetObject, which takes over the returned local reference. Setters make a
 * temporary local handle for the value, store it, then delete that handle. The nested
 * OperationStatus wraps the per-operation record (a failure and an in-progress flag) that
 * Download, Metadata and Upload return.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncStatus", DoNotGenerateAcw=true)]
	public sealed class DBSyncStatus : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/class[@name='OperationStatus']"

		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxSyncStatus$OperationStatus", DoNotGenerateAcw=true)]
		public sealed class OperationStatus : global::Java.Lang.Object {
			/// <summary>
			/// Field IDs are shared by all instances; IntPtr.Zero means the ID has not been looked
			/// up yet, so every accessor checks before use.
			/// </summary>
			static IntPtr failure_jfieldId;
			static IntPtr inProgress_jfieldId;
			/// <summary>
			/// Set by FindClass on the first read of class_ref, so later reads reuse the same class
			/// handle.
			/// </summary>
			internal static IntPtr java_class_handle;

			/// <summary>
			/// The runtime calls this when it wraps an existing Java OperationStatus; transfer says
			/// how this wrapper treats the given reference.
			/// </summary>
			internal OperationStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("failure")]
			public IDBThrowable Failure {
				get {
					// The signature string must match the Java field's declared type, or
					// GetFieldID cannot find the field.
					if (failure_jfieldId == IntPtr.Zero)
						failure_jfieldId = JNIEnv.GetFieldID (class_ref, "failure", "Lcom/dropbox/sync/android/DbxThrowable;");

					// GetObjectField yields a new local reference, and TransferLocalRef passes it
					// to the wrapper so the caller never frees it.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, failure_jfieldId);
					return global::Java.Lang.Object.GetObject<IDBThrowable> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (failure_jfieldId == IntPtr.Zero)
						failure_jfieldId = JNIEnv.GetFieldID (class_ref, "failure", "Lcom/dropbox/sync/android/DbxThrowable;");

					// The local handle is needed only for the SetField call, because the Java
					// field then holds the object itself; deleting it right after keeps the JNI
					// local reference table from filling up.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetField (Handle, failure_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			[Register ("inProgress")]
			public bool InProgress {
				get {
					// "Z" is the JNI signature for a Java boolean, so the value crosses without
					// any object wrapping.
					if (inProgress_jfieldId == IntPtr.Zero)
						inProgress_jfieldId = JNIEnv.GetFieldID (class_ref, "inProgress", "Z");

					return JNIEnv.GetBooleanField (Handle, inProgress_jfieldId);
				}
				set {
					if (inProgress_jfieldId == IntPtr.Zero)
						inProgress_jfieldId = JNIEnv.GetFieldID (class_ref, "inProgress", "Z");

					JNIEnv.SetField (Handle, inProgress_jfieldId, value);
				}
			}

			/// <summary>
			/// Every read calls FindClass, which fills java_class_handle the first time and returns
			/// that cached handle afterwards.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxSyncStatus$OperationStatus", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and
			/// the managed type that this wrapper binds.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (OperationStatus); }
			}

		}
		/// <summary>
		/// The outer class keeps its own field IDs, because JNI field IDs belong to one class and
		/// cannot be shared with OperationStatus.
		/// </summary>
		static IntPtr download_jfieldId;
		static IntPtr isSyncActive_jfieldId;
		static IntPtr metadata_jfieldId;
		static IntPtr upload_jfieldId;
		internal static IntPtr java_class_handle;

		internal DBSyncStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/field[@name='download']"
		[Register ("download")]
		public DBSyncStatus.OperationStatus Download {
			get {
				// Download, Metadata and Upload all follow this pattern, and each read fetches the
				// Java field again, so the result shows the field's value at the time of the call.
				if (download_jfieldId == IntPtr.Zero)
					download_jfieldId = JNIEnv.GetFieldID (class_ref, "download", "Lcom/dropbox/sync/android/DbxSyncStatus$OperationStatus;");

				IntPtr __ret = JNIEnv.GetObjectField (Handle, download_jfieldId);
				return global::Java.Lang.Object.GetObject<DBSyncStatus.OperationStatus> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (download_jfieldId == IntPtr.Zero)
					download_jfieldId = JNIEnv.GetFieldID (class_ref, "download", "Lcom/dropbox/sync/android/DbxSyncStatus$OperationStatus;");

				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, download_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/field[@name='isSyncActive']"
		[Register ("isSyncActive")]
		public 	  bool IsSyncActive {
			get {
				if (isSyncActive_jfieldId == IntPtr.Zero)
					isSyncActive_jfieldId = JNIEnv.GetFieldID (class_ref, "isSyncActive", "Z");

				// Reads the Java boolean field directly, so nothing is cached on the C# side
				// between calls.
				return JNIEnv.GetBooleanField (Handle, isSyncActive_jfieldId);
			}
			set {
				if (isSyncActive_jfieldId == IntPtr.Zero)
					isSyncActive_jfieldId = JNIEnv.GetFieldID (class_ref, "isSyncActive", "Z");

				JNIEnv.SetField (Handle, isSyncActive_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/field[@name='metadata']"
		[Register ("metadata")]
		public DBSyncStatus.OperationStatus Metadata {
			get {
				if (metadata_jfieldId == IntPtr.Zero)
					metadata_jfieldId = JNIEnv.GetFieldID (class_ref, "metadata", "Lcom/dropbox/sync/android/DbxSyncStatus$OperationStatus;");

				IntPtr __ret = JNIEnv.GetObjectField (Handle, metadata_jfieldId);
				return global::Java.Lang.Object.GetObject<DBSyncStatus.OperationStatus> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (metadata_jfieldId == IntPtr.Zero)
					metadata_jfieldId = JNIEnv.GetFieldID (class_ref, "metadata", "Lcom/dropbox/sync/android/DbxSyncStatus$OperationStatus;");

				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, metadata_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/field[@name='upload']"
		[Register ("upload")]
		public DBSyncStatus.OperationStatus Upload {
			get {
				if (upload_jfieldId == IntPtr.Zero)
					upload_jfieldId = JNIEnv.GetFieldID (class_ref, "upload", "Lcom/dropbox/sync/android/DbxSyncStatus$OperationStatus;");

				IntPtr __ret = JNIEnv.GetObjectField (Handle, upload_jfieldId);
				return global::Java.Lang.Object.GetObject<DBSyncStatus.OperationStatus> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upload_jfieldId == IntPtr.Zero)
					upload_jfieldId = JNIEnv.GetFieldID (class_ref, "upload", "Lcom/dropbox/sync/android/DbxSyncStatus$OperationStatus;");

				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, upload_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/method[@name='anyFailure' and count(parameter)=0]"
		[Register ("anyFailure", "()Lcom/dropbox/sync/android/DbxThrowable;", "")]
		public IDBThrowable AnyFailure ()
		{
			// Method IDs are cached the same way as field IDs; the signature says the method takes
			// no arguments and returns a DbxThrowable.
			if (id_anyFailure == IntPtr.Zero)
				id_anyFailure = JNIEnv.GetMethodID (class_ref, "anyFailure", "()Lcom/dropbox/sync/android/DbxThrowable;");

			// The Java method's result comes back as a local reference, which the returned wrapper
			// then owns.
			IntPtr __rm = JNIEnv.CallObjectMethod (Handle, id_anyFailure);
			return global::Java.Lang.Object.GetObject<IDBThrowable> (__rm, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxSyncStatus']/method[@name='anyInProgress' and count(parameter)=0]"
		[Register ("anyInProgress", "()Z", "")]
		public bool AnyInProgress ()
		{
			if (id_anyInProgress == IntPtr.Zero)
				id_anyInProgress = JNIEnv.GetMethodID (class_ref, "anyInProgress", "()Z");

			// The answer is computed by the Java method on each call, not from the fields read in
			// C#.
			return JNIEnv.CallBooleanMethod (Handle, id_anyInProgress);
		}

		/// <summary>
		/// These statics start as IntPtr.Zero and are filled on the first call of AnyFailure and
		/// AnyInProgress.
		/// </summary>
		static IntPtr id_anyFailure;
		static IntPtr id_anyInProgress;
		/// <summary>
		/// All ID lookups in the outer class depend on this class reference, so it must resolve
		/// before any field or method ID can be fetched.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxSyncStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBSyncStatus); }
		}

		
	}
}
