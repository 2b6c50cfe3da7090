/*
 * Wraps a Java DbxDatastoreInfo object so managed code can read and write its id, mtime, role and
 * title fields and ask whether it is shareable or writable. Each field accessor looks up a JNI
 * field ID on first use, caches it, and then gets or sets the value on the Java object behind
 * Handle. The class reference comes lazily from class_ref. The boolean properties call Java
 * methods, and static handler helpers let Java reach managed overrides of them.
 */
using System;

using Android.Runtime;

using Java.Lang;
using Java.Util;

namespace DropboxSync.Android
{
	[global::Android.Runtime.RegisterAttribute("com/dropbox/sync/android/DbxDatastoreInfo", DoNotGenerateAcw=true)]
	public class DBDatastoreInfo : Java.Lang.Object
	{

		/// <summary>
		/// Shared by all instances; zero means not yet looked up, so whichever accessor runs first
		/// fills it.
		/// </summary>
		static IntPtr id_jfieldId;

		[global::Android.Runtime.RegisterAttribute("id")]
		public string Id {
			get {
				if (id_jfieldId == IntPtr.Zero)
					id_jfieldId = JNIEnv.GetFieldID (class_ref, "id", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_jfieldId);
				// TransferLocalRef hands the local reference from GetObjectField over to the
				// conversion, so unlike the setter there is no DeleteLocalRef here.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_jfieldId == IntPtr.Zero)
					id_jfieldId = JNIEnv.GetFieldID (class_ref, "id", "Ljava/lang/String;");
				IntPtr native_val = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, id_jfieldId, native_val);
				// NewString created this local reference, so it is freed once the Java field holds
				// the string; otherwise repeated sets would pile up local references in the
				// current JNI frame.
				JNIEnv.DeleteLocalRef (native_val);
			}
		}
		static IntPtr mtime_jfieldId;

		[global::Android.Runtime.RegisterAttribute("mtime")]
		public global::Java.Util.Date Mtime {
			get {
				if (mtime_jfieldId == IntPtr.Zero)
					mtime_jfieldId = JNIEnv.GetFieldID (class_ref, "mtime", "Ljava/util/Date;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mtime_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mtime_jfieldId == IntPtr.Zero)
					mtime_jfieldId = JNIEnv.GetFieldID (class_ref, "mtime", "Ljava/util/Date;");
				IntPtr native_val = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mtime_jfieldId, native_val);
				JNIEnv.DeleteLocalRef (native_val);
			}
		}
		static IntPtr role_jfieldId;

		[global::Android.Runtime.RegisterAttribute("role")]
		public global::DropboxSync.Android.DBDatastore.Role Role {
			get {
				if (role_jfieldId == IntPtr.Zero)
					role_jfieldId = JNIEnv.GetFieldID (class_ref, "role", "Lcom/dropbox/sync/android/DbxDatastore$Role;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, role_jfieldId);
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore.Role> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (role_jfieldId == IntPtr.Zero)
					role_jfieldId = JNIEnv.GetFieldID (class_ref, "role", "Lcom/dropbox/sync/android/DbxDatastore$Role;");
				IntPtr native_val = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, role_jfieldId, native_val);
				JNIEnv.DeleteLocalRef (native_val);
			}
		}
		static IntPtr title_jfieldId;

		[global::Android.Runtime.RegisterAttribute("title")]
		public string Title {
			get {
				if (title_jfieldId == IntPtr.Zero)
					title_jfieldId = JNIEnv.GetFieldID (class_ref, "title", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, title_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (title_jfieldId == IntPtr.Zero)
					title_jfieldId = JNIEnv.GetFieldID (class_ref, "title", "Ljava/lang/String;");
				IntPtr native_val = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, title_jfieldId, native_val);
				JNIEnv.DeleteLocalRef (native_val);
			}
		}

		/// <summary>
		/// Filled by FindClass on the first read of class_ref and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastoreInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the boolean properties tell whether the running
		/// object is exactly this type or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBDatastoreInfo); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java instance; transfer says whether the
		/// wrapper takes over that reference.
		/// </summary>
		protected DBDatastoreInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_isShareable;
		#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and caches it; the RegisterAttribute on IsShareable names this
		/// method so Java can route calls to a managed override.
		/// </summary>
		static Delegate GetIsShareableHandler ()
		{
			if (cb_isShareable == null)
				cb_isShareable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShareable);
			return cb_isShareable;
		}

		static bool n_IsShareable (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller.
			global::DropboxSync.Android.DBDatastoreInfo __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShareable;
		}
		#pragma warning restore 0169

		static IntPtr id_isShareable;
		public virtual bool IsShareable {
			[global::Android.Runtime.RegisterAttribute ("isShareable", "()Z", "GetIsShareableHandler")]
			get {
				if (id_isShareable == IntPtr.Zero)
					id_isShareable = JNIEnv.GetMethodID (class_ref, "isShareable", "()Z");
				// For an exact DBDatastoreInfo, a normal virtual Java call is made. For a managed
				// subclass, a nonvirtual call on this class avoids dispatching back through
				// n_IsShareable into the override, which would recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isShareable);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShareable", "()Z"));
			}
		}

		static Delegate cb_isWritable;
		#pragma warning disable 0169
		static Delegate GetIsWritableHandler ()
		{
			if (cb_isWritable == null)
				cb_isWritable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWritable);
			return cb_isWritable;
		}

		static bool n_IsWritable (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBDatastoreInfo __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWritable;
		}
		#pragma warning restore 0169

		static IntPtr id_isWritable;
		public virtual bool IsWritable {
			[global::Android.Runtime.RegisterAttribute ("isWritable", "()Z", "GetIsWritableHandler")]
			get {
				if (id_isWritable == IntPtr.Zero)
					id_isWritable = JNIEnv.GetMethodID (class_ref, "isWritable", "()Z");
				// Same dispatch rule as IsShareable.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isWritable);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isWritable", "()Z"));
			}
		}
	}
}
