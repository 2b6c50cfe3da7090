/*
 * Wraps the native sync library's atom value class so managed code can hold one and ask for its
 * atom type. Each instance owns a JNI handle to a Java peer. class_ref resolves the Java class
 * into java_class_handle, and method IDs are cached in static fields on first use. Managed calls
 * go out through AtomType, while a Java call to atomType on a managed subclass comes back in
 * through GetAtomTypeHandler and n_AtomType.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace DropboxSync.Android {
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxAtom", DoNotGenerateAcw=true)]
	public abstract class DBAtom : DBValue {
		/// <summary>
		/// Filled on the first class_ref read and reused by later reads, so the class lookup is not
		/// repeated.
		/// </summary>
		internal static new IntPtr java_class_handle;
		static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_Lcom_dropbox_sync_android_DbxFields_AtomType_;
		static Delegate cb_atomType;
		static IntPtr id_atomType;
		static Func<IntPtr, IntPtr, IntPtr> bp;
		protected DBAtom (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/dropbox/sync/android/DbxFields$ValueType;Lcom/dropbox/sync/android/DbxFields$AtomType;)V", "")]
		protected DBAtom (DBFields.ValueType p0, global::DropboxSync.Android.DBFields.AtomType p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;
			
			// For a managed subclass, the Java object is created from the subclass's own type so
			// that Java calls on it can reach the managed overrides. FinishCreateInstance then
			// runs the Java constructor with the same two arguments.
			if (GetType () != typeof (DBAtom)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxFields$ValueType;Lcom/dropbox/sync/android/DbxFields$AtomType;)V", new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxFields$ValueType;Lcom/dropbox/sync/android/DbxFields$AtomType;)V", new JValue (p0), new JValue (p1));
				return;
			} 
			
			if (id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_Lcom_dropbox_sync_android_DbxFields_AtomType_ == IntPtr.Zero)
				id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_Lcom_dropbox_sync_android_DbxFields_AtomType_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxFields$ValueType;Lcom/dropbox/sync/android/DbxFields$AtomType;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_Lcom_dropbox_sync_android_DbxFields_AtomType_, new JValue (p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_Lcom_dropbox_sync_android_DbxFields_AtomType_, new JValue (p0), new JValue (p1));
		}

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAtom", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return typeof (DBAtom);
			}
		}

		/// <summary>
		/// Returns the single delegate, built on first request, through which Java's atomType on a
		/// managed subclass is routed to n_AtomType.
		/// </summary>
		static Delegate GetAtomTypeHandler ()
		{
			if (cb_atomType == null)
				cb_atomType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AtomType);
			return cb_atomType;
		}

		static IntPtr n_AtomType (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the handle belongs to the Java caller, so the wrapper
			// must not release it.
			global::DropboxSync.Android.DBAtom __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBAtom> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AtomType ());
		}

		[global::Android.Runtime.RegisterAttribute ("atomType", "()Lcom/dropbox/sync/android/DbxFields$AtomType;", "GetAtomTypeHandler")]
		public virtual global::DropboxSync.Android.DBFields.AtomType AtomType ()
		{
			if (id_atomType == IntPtr.Zero)
				id_atomType = JNIEnv.GetMethodID (class_ref, "atomType", "()Lcom/dropbox/sync/android/DbxFields$AtomType;");
			
			// When the runtime type is the threshold type, the Java method is called virtually.
			// For a managed subclass, a nonvirtual call to the DbxAtom method is used so that the
			// call does not bounce back into the managed override.
			if (GetType () == ThresholdType)
			return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields.AtomType> (JNIEnv.CallObjectMethod (Handle, id_atomType), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields.AtomType> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "atomType", "()Lcom/dropbox/sync/android/DbxFields$AtomType;")), JniHandleOwnership.TransferLocalRef);
		}

	}
}
