/*
 * Wraps a Java file-status object so managed code can read and write its six public fields through
 * JNI: the total and transferred byte counts, a failure object, the cached and latest flags, and a
 * pending-operation value. Every property follows one pattern. On first use it looks up the Java
 * field ID against class_ref and keeps it in a static. Each later get or set goes straight to the
 * live Java object through Handle, so no value is held on the managed side. The nested
 * PendingOperation class mirrors the Java enum the same way, through static fields and its valueOf
 * and values methods.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileStatus']"
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxFileStatus", DoNotGenerateAcw=true)]
	public sealed class DBFileStatus : global::Java.Lang.Object {
		/// <summary>
		/// Zero until BytesTotal is first read or written, then it holds the ID of the Java long
		/// field. The ID is shared by all instances because field IDs belong to the class, not to
		/// one object.
		/// </summary>
		static IntPtr bytesTotal_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("bytesTotal")]
		public unsafe long BytesTotal {
			get {
				if (bytesTotal_jfieldId == IntPtr.Zero)
					bytesTotal_jfieldId = JNIEnv.GetFieldID (class_ref, "bytesTotal", "J");
				// The value is read fresh from the Java object on every call, so two reads can
				// differ if the Java side updates the field in between.
				return JNIEnv.GetLongField (Handle, bytesTotal_jfieldId);
			}
			set {
				if (bytesTotal_jfieldId == IntPtr.Zero)
					bytesTotal_jfieldId = JNIEnv.GetFieldID (class_ref, "bytesTotal", "J");
				JNIEnv.SetField (Handle, bytesTotal_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached the same way as bytesTotal_jfieldId. The "J" signature must match the Java long
		/// type or the field lookup fails.
		/// </summary>
		static IntPtr bytesTransferred_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("bytesTransferred")]
		public unsafe long BytesTransferred {
			get {
				if (bytesTransferred_jfieldId == IntPtr.Zero)
					bytesTransferred_jfieldId = JNIEnv.GetFieldID (class_ref, "bytesTransferred", "J");
				return JNIEnv.GetLongField (Handle, bytesTransferred_jfieldId);
			}
			set {
				if (bytesTransferred_jfieldId == IntPtr.Zero)
					bytesTransferred_jfieldId = JNIEnv.GetFieldID (class_ref, "bytesTransferred", "J");
				JNIEnv.SetField (Handle, bytesTransferred_jfieldId, value);
			}
		}

		static IntPtr failure_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("failure")]
		public unsafe global::DropboxSync.Android.IDBThrowable Failure {
			get {
				if (failure_jfieldId == IntPtr.Zero)
					failure_jfieldId = JNIEnv.GetFieldID (class_ref, "failure", "Lcom/dropbox/sync/android/DbxThrowable;");
				// GetObjectField yields a new local reference. GetObject with TransferLocalRef
				// hands that reference to the returned wrapper, which is why no DeleteLocalRef
				// follows here.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, failure_jfieldId);
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (failure_jfieldId == IntPtr.Zero)
					failure_jfieldId = JNIEnv.GetFieldID (class_ref, "failure", "Lcom/dropbox/sync/android/DbxThrowable;");
				// The managed value is turned into a local reference so it can be passed to
				// SetField. Once stored, the Java field keeps the object reachable, so the local
				// reference is freed straight after to avoid piling up local references.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, failure_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		/// <summary>
		/// Java boolean fields use the signature "Z"; the getter and setter convert to and from the
		/// managed bool.
		/// </summary>
		static IntPtr isCached_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("isCached")]
		public unsafe bool IsCached {
			get {
				if (isCached_jfieldId == IntPtr.Zero)
					isCached_jfieldId = JNIEnv.GetFieldID (class_ref, "isCached", "Z");
				return JNIEnv.GetBooleanField (Handle, isCached_jfieldId);
			}
			set {
				if (isCached_jfieldId == IntPtr.Zero)
					isCached_jfieldId = JNIEnv.GetFieldID (class_ref, "isCached", "Z");
				JNIEnv.SetField (Handle, isCached_jfieldId, value);
			}
		}

		static IntPtr isLatest_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("isLatest")]
		public unsafe bool IsLatest {
			get {
				if (isLatest_jfieldId == IntPtr.Zero)
					isLatest_jfieldId = JNIEnv.GetFieldID (class_ref, "isLatest", "Z");
				return JNIEnv.GetBooleanField (Handle, isLatest_jfieldId);
			}
			set {
				if (isLatest_jfieldId == IntPtr.Zero)
					isLatest_jfieldId = JNIEnv.GetFieldID (class_ref, "isLatest", "Z");
				JNIEnv.SetField (Handle, isLatest_jfieldId, value);
			}
		}

		/// <summary>
		/// The signature names the nested enum with a $ separator, which is how JNI spells an inner
		/// class.
		/// </summary>
		static IntPtr pending_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("pending")]
		public unsafe global::DropboxSync.Android.DBFileStatus.PendingOperation Pending {
			get {
				if (pending_jfieldId == IntPtr.Zero)
					pending_jfieldId = JNIEnv.GetFieldID (class_ref, "pending", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pending_jfieldId);
				// As with Failure, ownership of the local reference passes to the wrapper that is
				// returned.
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus.PendingOperation> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pending_jfieldId == IntPtr.Zero)
					pending_jfieldId = JNIEnv.GetFieldID (class_ref, "pending", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, pending_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileStatus']/enum[@name='DbxFileStatus.PendingOperation']"
		[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxFileStatus$PendingOperation", DoNotGenerateAcw=true)]
		public sealed class PendingOperation : global::Java.Lang.Enum {
			/// <summary>
			/// Holds the Java class handle once FindClass has resolved it. Passing it by ref lets
			/// later calls reuse the handle instead of searching again.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileStatus$PendingOperation", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the Java.Lang.Object base which Java class and which managed type this wrapper
			/// stands for.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PendingOperation); }
			}

			/// <summary>
			/// Enum constants belong to the class, so the ID comes from GetStaticFieldID and reads
			/// go against class_ref rather than an instance handle.
			/// </summary>
			static IntPtr DOWNLOAD_jfieldId;
			[global::Android.Runtime.RegisterAttribute ("DOWNLOAD")]
			public static unsafe global::DropboxSync.Android.DBFileStatus.PendingOperation Download {
				get {
					if (DOWNLOAD_jfieldId == IntPtr.Zero)
						DOWNLOAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOWNLOAD", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
					// Each get reads the constant again and builds a wrapper around the local
					// reference it returns.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOWNLOAD_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus.PendingOperation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (DOWNLOAD_jfieldId == IntPtr.Zero)
						DOWNLOAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOWNLOAD", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DOWNLOAD_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Same lazy static-field lookup as Download, for the NONE constant.
			/// </summary>
			static IntPtr NONE_jfieldId;
			[global::Android.Runtime.RegisterAttribute ("NONE")]
			public static unsafe global::DropboxSync.Android.DBFileStatus.PendingOperation None {
				get {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus.PendingOperation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, NONE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Same pattern again, for the UPLOAD constant.
			/// </summary>
			static IntPtr UPLOAD_jfieldId;
			[global::Android.Runtime.RegisterAttribute ("UPLOAD")]
			public static unsafe global::DropboxSync.Android.DBFileStatus.PendingOperation Upload {
				get {
					if (UPLOAD_jfieldId == IntPtr.Zero)
						UPLOAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPLOAD", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UPLOAD_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus.PendingOperation> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (UPLOAD_jfieldId == IntPtr.Zero)
						UPLOAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPLOAD", "Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, UPLOAD_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Wraps an existing Java enum constant, and transfer says whether the wrapper takes
			/// ownership of javaReference. Because the constructor is internal, outside code only
			/// gets instances from the getters and methods here.
			/// </summary>
			internal PendingOperation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileStatus']/enum[@name='DbxFileStatus.PendingOperation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;", "")]
			public static unsafe global::DropboxSync.Android.DBFileStatus.PendingOperation ValueOf (string name)
			{
				// The method ID is looked up once, like the field IDs, using the full JNI
				// signature of the static valueOf.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
				// The managed string is copied into a new Java string. Its local reference has to
				// be freed after the call, whereas the reference for the result goes to the
				// wrapper.
				IntPtr native_name = JNIEnv.NewString (name);
				// Java enum valueOf matches names exactly and is case-sensitive. For example,
				// "DOWNLOAD" returns the Download constant, while "download" raises
				// IllegalArgumentException on the Java side.
				global::DropboxSync.Android.DBFileStatus.PendingOperation __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus.PendingOperation> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_name);
				return __ret;
			}

			static IntPtr id_values;
			[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;", "")]
			public static unsafe global::DropboxSync.Android.DBFileStatus.PendingOperation[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxFileStatus$PendingOperation;");
				// The static values() returns a new Java array in declaration order. GetArray
				// copies each element into a PendingOperation wrapper and takes over the array's
				// local reference.
				return (global::DropboxSync.Android.DBFileStatus.PendingOperation[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::DropboxSync.Android.DBFileStatus.PendingOperation));
			}
		}

		/// <summary>
		/// The same class-handle cache as in PendingOperation, but for the outer Java class that
		/// every property above uses.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileStatus", ref java_class_handle);
			}
		}

		/// <summary>
		/// Lets the base resolve Java members against the outer file-status class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBFileStatus); }
		}

		/// <summary>
		/// With no public constructor, managed code cannot create a status itself. It only ever
		/// receives one wrapped around an existing Java object, and ownership of javaReference
		/// follows transfer.
		/// </summary>
		internal DBFileStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
