/*
 * Gives C# access to Java error objects that implement the sync library's throwable interface:
 * their cause, their message, and a way to throw them again. IDBThrowableInvoker is the wrapper
 * used for such Java objects. Its constructor checks the object's type and keeps a global
 * reference to the object's own class, which every member call then uses to resolve method IDs.
 * The static n_ callbacks forward calls from Java to whatever managed object implements
 * IDBThrowable.
 */
using System;
using Java.Interop;

using Android.Runtime;
using Java.Lang;
using Java.Util;


namespace DropboxSync.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxThrowable']"
	[Register ("com/dropbox/sync/android/DbxThrowable", "", "DropboxSync.Android.IDBThrowableInvoker")]
	public interface IDBThrowable : IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxThrowable']/method[@name='getCause' and count(parameter)=0]"
		[Register ("getCause", "()Ljava/lang/Throwable;", "GetGetCauseHandler:DropboxSync.Android.IDBThrowableInvoker, DropboxSync.Android")]
		Java.Lang.Throwable Cause { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxThrowable']/method[@name='getMessage' and count(parameter)=0]"
		[Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler:DropboxSync.Android.IDBThrowableInvoker, DropboxSync.Android")]
		string Message { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxThrowable']/method[@name='rethrow' and count(parameter)=0]"
		[Register ("rethrow", "()V", "GetRethrowHandler:DropboxSync.Android.IDBThrowableInvoker, DropboxSync.Android")]
		void Rethrow ();
	}

	[Register ("com/dropbox/sync/android/DbxThrowable", DoNotGenerateAcw=true)]
	internal class IDBThrowableInvoker : Java.Lang.Object, IDBThrowable {
		/// <summary>
		/// Resolved once when the type is initialized and used only to check instances in Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxThrowable");

		/// <summary>
		/// Returns the managed IDBThrowable for a Java handle, with transfer deciding who owns that
		/// reference.
		/// </summary>
		public static new IDBThrowable GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (handle, transfer);
		}

		/// <summary>
		/// Validate runs before the base constructor, so a Java object of the wrong type is
		/// rejected before any wrapper takes it over.
		/// </summary>
		public IDBThrowableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is taken from the object itself rather than from the interface, and is
			// promoted to a global reference so it outlives the current JNI frame; the temporary
			// local reference is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException naming both the actual Java class and the interface when
			// the object does not implement it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxThrowable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is released once; zeroing it keeps a second Dispose from
			// deleting it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; } 
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDBThrowableInvoker); }
		}

		static Delegate cb_getCause;
#pragma warning disable 0169
		static Delegate GetGetCauseHandler ()
		{
			if (cb_getCause == null)
				cb_getCause = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCause);
			return cb_getCause;
		}

		static IntPtr n_GetCause (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.IDBThrowable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Cause);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs here are instance fields, not static ones, because each belongs to the
		/// concrete class held in class_ref, which can differ between instances.
		/// </summary>
		IntPtr id_getCause;
		public unsafe global::Java.Lang.Throwable Cause {
			get {
				if (id_getCause == IntPtr.Zero)
					id_getCause = JNIEnv.GetMethodID (class_ref, "getCause", "()Ljava/lang/Throwable;");
				// Calls getCause virtually on the Java object and wraps the result, taking over
				// its local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (JNIEnv.CallObjectMethod (Handle, id_getCause), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMessage;
#pragma warning disable 0169
		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessage);
			return cb_getMessage;
		}

		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.IDBThrowable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Message);
		}
#pragma warning restore 0169

		IntPtr id_getMessage;
		public unsafe string Message {
			get {
				if (id_getMessage == IntPtr.Zero)
					id_getMessage = JNIEnv.GetMethodID (class_ref, "getMessage", "()Ljava/lang/String;");
				// The Java string is converted to a managed string and its local reference is
				// released.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getMessage), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_rethrow;
#pragma warning disable 0169
		static Delegate GetRethrowHandler ()
		{
			if (cb_rethrow == null)
				cb_rethrow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Rethrow);
			return cb_rethrow;
		}

		static void n_Rethrow (IntPtr jnienv, IntPtr native__this)
		{
			// Like the other callbacks, it looks up the managed implementation without taking the
			// borrowed reference and forwards the call.
			global::DropboxSync.Android.IDBThrowable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.IDBThrowable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Rethrow ();
		}
#pragma warning restore 0169

		IntPtr id_rethrow;
		public unsafe void Rethrow ()
		{
			if (id_rethrow == IntPtr.Zero)
				id_rethrow = JNIEnv.GetMethodID (class_ref, "rethrow", "()V");
			// A Java exception thrown by rethrow surfaces from this call as a managed exception in
			// the caller.
			JNIEnv.CallVoidMethod (Handle, id_rethrow);
		}

	}

}
