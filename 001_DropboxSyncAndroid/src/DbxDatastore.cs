/*
 * Gives managed code the Java DbxDatastore class, an open datastore that DBDatastoreManager hands
 * out and DBTable reports as its owner, and its nested Role enum, the access a principal has to a
 * datastore as DBDatastoreInfo.Role reports it. Tables are reached by id through GetTable; Sync sends
 * local changes and applies remote ones, and Close releases the datastore. Members follow the
 * binding's pattern: a cached JNI method ID, a virtual call for this exact type or a nonvirtual one
 * for a managed subclass, and an n_ callback for Java calls into managed overrides.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastore']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxDatastore", DoNotGenerateAcw=true)]
	public class DBDatastore : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference for com/dropbox/sync/android/DbxDatastore after its first
		/// lookup. It stays IntPtr.Zero until class_ref is first read, and every member below that
		/// passes class_ref shares it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on the first read and returns the cached handle on later reads,
		/// because FindClass stores its result in java_class_handle through the ref argument.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastore", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class that nonvirtual calls target when this object is a managed
		/// subclass. Java's own implementation then runs, instead of dispatch going back through
		/// the n_ callbacks into the managed override and looping.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares this with GetType() to choose its call path. For a plain
		/// DBDatastore the two are equal and a normal virtual call is made. For a managed class
		/// MyStore : DBDatastore, GetType() returns MyStore, which is not equal, so the nonvirtual
		/// branch is taken.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBDatastore); }
		}

		/// <summary>
		/// Wraps a Java object that already exists rather than creating one. transfer says whether
		/// this wrapper takes over the given reference and releases it later.
		/// </summary>
		protected DBDatastore (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for the Java-to-managed getId path. It is created at most once by
		/// GetGetIdHandler and then reused.
		/// </summary>
		static Delegate cb_getId;
#pragma warning disable 0169
		/// <summary>
		/// Found through the handler name in the Register attribute on Id rather than called from
		/// C#, which is why warning 0169 is switched off around it.
		/// </summary>
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Runs when Java calls getId on an object whose managed class overrides Id. The Java
		/// reference is only borrowed, hence DoNotTransfer, and the managed string goes back to
		/// Java as a new Java string reference.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBDatastore __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		/// <summary>
		/// getId method ID, looked up on the first read of Id; only the virtual branch uses the
		/// cached value.
		/// </summary>
		static IntPtr id_getId;
		public virtual unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastore']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				// GetString with TransferLocalRef converts the returned Java string and releases
				// its local reference. The nonvirtual branch looks up the method ID on
				// ThresholdClass again on every read instead of caching it.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getTable that must reach a managed GetTable override.
		/// </summary>
		static Delegate cb_getTable_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetTable_Ljava_lang_String_Handler ()
		{
			if (cb_getTable_Ljava_lang_String_ == null)
				cb_getTable_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTable_Ljava_lang_String_);
			return cb_getTable_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the borrowed tableId into a managed string without taking ownership. The DBTable
		/// returned by the managed GetTable is passed back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetTable_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableId)
		{
			global::DropboxSync.Android.DBDatastore __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string tableId = JNIEnv.GetString (native_tableId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetTable (tableId));
		}
#pragma warning restore 0169

		/// <summary>
		/// getTable method ID, cached after the first call; the signature says the Java method
		/// takes a String and returns a DbxTable.
		/// </summary>
		static IntPtr id_getTable_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastore']/method[@name='getTable' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTable", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxTable;", "GetGetTable_Ljava_lang_String_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBTable GetTable (string tableId)
		{
			if (id_getTable_Ljava_lang_String_ == IntPtr.Zero)
				id_getTable_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTable", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxTable;");
			// Creates a Java string local reference for tableId, which this method owns until it
			// is deleted after the call.
			IntPtr native_tableId = JNIEnv.NewString (tableId);
			global::DropboxSync.Android.DBTable __ret;
			// Whichever branch runs, GetObject with TransferLocalRef wraps the returned DbxTable
			// reference as a DBTable and takes over that reference, so only the argument string
			// still needs freeing.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (JNIEnv.CallObjectMethod (Handle, id_getTable_Ljava_lang_String_, new JValue (native_tableId)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTable", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxTable;"), new JValue (native_tableId)), JniHandleOwnership.TransferLocalRef);
			// Frees the argument string once the call has returned and the result is wrapped.
			// Without this, each call would leave a reference in the current JNI local frame,
			// whose capacity is limited.
			JNIEnv.DeleteLocalRef (native_tableId);
			return __ret;
		}

		static Delegate cb_sync;
#pragma warning disable 0169
		/// <summary>
		/// Built lazily like the other handlers, so the delegate exists only once Java needs the
		/// managed Sync path.
		/// </summary>
		static Delegate GetSyncHandler ()
		{
			if (cb_sync == null)
				cb_sync = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Sync);
			return cb_sync;
		}

		/// <summary>
		/// Forwards Java's sync call to the managed Sync, so a subclass override runs even when
		/// Java starts the sync.
		/// </summary>
		static void n_Sync (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBDatastore __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Sync ();
		}
#pragma warning restore 0169

		/// <summary>
		/// sync method ID, cached after the first call.
		/// </summary>
		static IntPtr id_sync;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastore']/method[@name='sync' and count(parameter)=0]"
		[Register ("sync", "()V", "GetSyncHandler")]
		public virtual unsafe void Sync ()
		{
			if (id_sync == IntPtr.Zero)
				id_sync = JNIEnv.GetMethodID (class_ref, "sync", "()V");
			// Sync returns nothing, so it has no result to convert and no local reference to
			// release. Only the branch choice is needed.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sync);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sync", "()V"));
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards Java's close call to the managed Close, where a subclass can hook the release
		/// of the datastore.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBDatastore __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastore']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// close is looked up once with signature ()V and then reused on every later call.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastore']/enum[@name='DbxDatastore.Role']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxDatastore$Role", DoNotGenerateAcw=true)]
		public sealed class Role : global::Java.Lang.Enum {
			/// <summary>
			/// new hides the class handle inherited from Java.Lang.Enum, so Role caches its own
			/// reference for DbxDatastore$Role and does not share the base class's slot.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastore$Role", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Role); }
			}

			/// <summary>
			/// internal so that only binding code wraps Role references; callers obtain values
			/// through the static properties below.
			/// </summary>
			internal Role (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID of the static OWNER field, looked up on first use.
			/// </summary>
			static IntPtr OWNER_jfieldId;
			[Register ("OWNER")]
			public static unsafe global::DropboxSync.Android.DBDatastore.Role Owner {
				get {
					if (OWNER_jfieldId == IntPtr.Zero)
						OWNER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OWNER", "Lcom/dropbox/sync/android/DbxDatastore$Role;");
					// Reads the static Java field again on every get, rather than caching a
					// wrapper. GetObject takes over the returned local reference.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OWNER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore.Role> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup and caching as Owner, for the EDITOR field.
			/// </summary>
			static IntPtr EDITOR_jfieldId;
			[Register ("EDITOR")]
			public static unsafe global::DropboxSync.Android.DBDatastore.Role Editor {
				get {
					if (EDITOR_jfieldId == IntPtr.Zero)
						EDITOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDITOR", "Lcom/dropbox/sync/android/DbxDatastore$Role;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDITOR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore.Role> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for VIEWER, cached the same way.
			/// </summary>
			static IntPtr VIEWER_jfieldId;
			[Register ("VIEWER")]
			public static unsafe global::DropboxSync.Android.DBDatastore.Role Viewer {
				get {
					if (VIEWER_jfieldId == IntPtr.Zero)
						VIEWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VIEWER", "Lcom/dropbox/sync/android/DbxDatastore$Role;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VIEWER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore.Role> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for NONE, the last constant this wrapper exposes; it is read through the
			/// same steps as the other three.
			/// </summary>
			static IntPtr NONE_jfieldId;
			[Register ("NONE")]
			public static unsafe global::DropboxSync.Android.DBDatastore.Role None {
				get {
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/dropbox/sync/android/DbxDatastore$Role;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore.Role> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
