/*
 * Binds the Java path class's constructors and methods to DBPath. Each member resolves its JNI
 * method ID once into a static field, converts C# arguments to Java references, calls the Java
 * method on Handle, and wraps or converts the result, deleting any local references it created.
 * Constructors build the Java object in two steps, allocating it and tying it to this wrapper with
 * SetHandle before running the Java constructor, so Handle is already set when that constructor
 * runs. The ROOT accessor and the CompareTo forwarder also depend on class_ref from here.
 */
using System;
using System.Text;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxPath", DoNotGenerateAcw=true)]
	public sealed partial class DBPath : global::Java.Lang.Object, global::Java.Lang.IComparable {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass keep the class reference, so the lookup
		/// runs once for all members of DBPath.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxPath", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class and C# type this wrapper binds to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {	
			get { return class_ref; }	
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBPath); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as the results of Parent, GetChild or
		/// Root, which reach it through GetObject.
		/// </summary>
		internal DBPath (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI ID of the constructor taking a parent DBPath and a string.
		/// </summary>
		static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxPath_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/constructor[@name='DbxPath' and count(parameter)=2 and parameter[1][@type='com.dropbox.sync.android.DbxPath'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lcom/dropbox/sync/android/DbxPath;Ljava/lang/String;)V", "")]
		public unsafe DBPath (global::DropboxSync.Android.DBPath p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle zero; a nonzero Handle means a Java object is already
			// attached, and creating another would replace it.
			if (Handle != IntPtr.Zero)
				return;

			// p1 becomes a Java string local reference that both construction steps pass; it is
			// deleted only after the Java constructor has run.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () != typeof (DBPath)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxPath;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxPath;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
				return;
			}

			// The constructor ID is resolved against class_ref once and reused for every later
			// two-argument construction.
			if (id_ctor_Lcom_dropbox_sync_android_DbxPath_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Lcom_dropbox_sync_android_DbxPath_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxPath;Ljava/lang/String;)V");
			// StartCreateInstance returns the new Java object's local reference, which
			// TransferLocalRef hands to this wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxPath_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			// FinishCreateInstance runs the Java constructor with p0 and the converted p1 on the
			// object now held by Handle.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxPath_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			// The string's local reference is no longer needed once the Java constructor has
			// returned.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/constructor[@name='DbxPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe DBPath (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Builds the object from the single string p0, using the same guard, two-step creation
			// and local-reference cleanup as the two-argument constructor.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () != typeof (DBPath)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}


		static IntPtr id_getName;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='getName' and count(parameter)=0]"
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to the Java string, which GetString
				// converts and then releases.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getParent;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='getParent' and count(parameter)=0]"
		public unsafe global::DropboxSync.Android.DBPath Parent {
			[Register ("getParent", "()Lcom/dropbox/sync/android/DbxPath;", "GetGetParentHandler")]
			get {
				if (id_getParent == IntPtr.Zero)
					id_getParent = JNIEnv.GetMethodID (class_ref, "getParent", "()Lcom/dropbox/sync/android/DbxPath;");
				// The parent comes back as a DBPath wrapper; GetObject with TransferLocalRef takes
				// over the local reference.
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (JNIEnv.CallObjectMethod  (Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_compareTo_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("compareTo", "(Lcom/dropbox/sync/android/DbxPath;)I", "")]
		public unsafe int CompareTo (global::DropboxSync.Android.DBPath other)
		{
			if (id_compareTo_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_compareTo_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Lcom/dropbox/sync/android/DbxPath;)I");
			// JValue(other) passes the other wrapper's Java handle; the result keeps Java's
			// compareTo sign convention of negative, zero or positive.
			int __ret = JNIEnv.CallIntMethod (Handle, id_compareTo_Lcom_dropbox_sync_android_DbxPath_, new JValue (other));
			return __ret;
		}

		static IntPtr id_getChild_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='getChild' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getChild", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxPath;", "")]
		public unsafe global::DropboxSync.Android.DBPath GetChild (string name)
		{
			if (id_getChild_Ljava_lang_String_ == IntPtr.Zero)
				id_getChild_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getChild", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxPath;");
			// name is converted to a Java string because the Java method takes java.lang.String.
			IntPtr native_name = JNIEnv.NewString (name);
			global::DropboxSync.Android.DBPath __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (JNIEnv.CallObjectMethod  (Handle, id_getChild_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
			// The name reference is deleted only after the call has returned and its result is
			// wrapped, since Java reads it during the call.
			JNIEnv.DeleteLocalRef (native_name);
			return __ret;
		}

		static IntPtr id_isDescendantOf_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='isDescendantOf' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("isDescendantOf", "(Lcom/dropbox/sync/android/DbxPath;)Z", "")]
		public unsafe bool IsDescendantOf (global::DropboxSync.Android.DBPath path)
		{
			if (id_isDescendantOf_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_isDescendantOf_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "isDescendantOf", "(Lcom/dropbox/sync/android/DbxPath;)Z");
			// path is passed as its Java handle, and the boolean comes straight from the Java
			// method with no C# logic added.
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_isDescendantOf_Lcom_dropbox_sync_android_DbxPath_, new JValue (path));
			return __ret;
		}

		static IntPtr id_isSameOrDescendantOf_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='isSameOrDescendantOf' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("isSameOrDescendantOf", "(Lcom/dropbox/sync/android/DbxPath;)Z", "")]
		public unsafe bool IsSameOrDescendantOf (global::DropboxSync.Android.DBPath path)
		{
			if (id_isSameOrDescendantOf_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_isSameOrDescendantOf_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "isSameOrDescendantOf", "(Lcom/dropbox/sync/android/DbxPath;)Z");
			// Same call pattern as IsDescendantOf, against the separately cached
			// isSameOrDescendantOf ID.
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_isSameOrDescendantOf_Lcom_dropbox_sync_android_DbxPath_, new JValue (path));
			return __ret;
		}

		static IntPtr id_log;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxPath']/method[@name='log' and count(parameter)=0]"
		[Register ("log", "()Ljava/lang/String;", "")]
		public unsafe string Log ()
		{
			if (id_log == IntPtr.Zero)
				id_log = JNIEnv.GetMethodID (class_ref, "log", "()Ljava/lang/String;");
			// Returns the string from the Java log method; GetString releases the local reference,
			// so nothing is left to delete here.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_log), JniHandleOwnership.TransferLocalRef);
		}

	}
}
