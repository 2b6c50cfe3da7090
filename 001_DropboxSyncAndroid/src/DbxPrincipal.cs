/*
 * Exposes the two shared Java principal objects, PUBLIC and TEAM, as static C# properties. Each
 * property resolves its static field ID once, then reads or writes the Java field on every access,
 * so no managed copy of the value is kept between calls. The constructor only wraps an existing
 * Java reference.
 */
using System;
using Java.Interop;

using Android.Runtime;
using Java.Lang;
using Java.Util;


namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPrincipal']"
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxPrincipal", DoNotGenerateAcw=true)]
	public class DbxPrincipal : global::Java.Lang.Object {
		/// <summary>
		/// Cached class reference, filled by FindClass on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxPrincipal", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DbxPrincipal); }
		}

		protected DbxPrincipal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Field ID shared by the getter and setter; whichever runs first resolves it.
		/// </summary>
		static IntPtr PUBLIC_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPrincipal']/field[@name='PUBLIC']"
[global::Android.Runtime.Register ("PUBLIC")]
		public static unsafe DbxPrincipal Public {
			get {
				if (PUBLIC_jfieldId == IntPtr.Zero)
					PUBLIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PUBLIC", "Lcom/dropbox/sync/android/DbxPrincipal;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PUBLIC_jfieldId);
				// Ownership of the local reference read from the field passes to the returned
				// wrapper.
				return global::Java.Lang.Object.GetObject<DropboxSync.Android.DbxPrincipal> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PUBLIC_jfieldId == IntPtr.Zero)
					PUBLIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PUBLIC", "Lcom/dropbox/sync/android/DbxPrincipal;");

				// The value becomes a temporary local reference; the Java field holds its own
				// reference once set, so the local one is deleted right after to keep local
				// references from piling up.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PUBLIC_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// TEAM follows the same lookup, read and write pattern as PUBLIC, with its own cached
		/// field ID.
		/// </summary>
		static IntPtr TEAM_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPrincipal']/field[@name='TEAM']"
[global::Android.Runtime.Register ("TEAM")]
		public static unsafe DbxPrincipal Team {
			get {
				if (TEAM_jfieldId == IntPtr.Zero)
					TEAM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEAM", "Lcom/dropbox/sync/android/DbxPrincipal;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TEAM_jfieldId);
				return global::Java.Lang.Object.GetObject<DropboxSync.Android.DbxPrincipal> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TEAM_jfieldId == IntPtr.Zero)
					TEAM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEAM", "Lcom/dropbox/sync/android/DbxPrincipal;");

				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TEAM_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
} // DropboxSync.Android
