/*
 * Wraps the native library's sign-in activity as an Android Activity, so managed code can create
 * it or subclass it. Construction makes the matching Java object and binds its handle. class_ref
 * and the threshold properties tell the runtime which Java class and managed type the wrapper
 * stands for.
 */
using System;
using Java.Interop;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Widget;
using Android.OS;

namespace DropboxSync.Android {
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxAuthActivity", DoNotGenerateAcw=true)]
	public class DBAuthActivity : global::Android.App.Activity {
		internal static new IntPtr java_class_handle;
		static IntPtr id_ctor;
		protected DBAuthActivity (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public DBAuthActivity ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			
			// A subclass gets a Java object of its own registered type, so its overrides are
			// reachable from Java. The plain class uses the cached no-argument DbxAuthActivity
			// constructor.
			if (GetType () != typeof (DBAuthActivity)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			} 
			
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAuthActivity", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return typeof (DBAuthActivity);
			}
		}

	}
}
