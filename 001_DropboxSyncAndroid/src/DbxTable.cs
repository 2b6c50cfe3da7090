/*
 * Gives managed code access to the Java DbxTable class and its nested QueryResult and
 * ResolutionRule types through JNI, so a table's records can be fetched, created, queried and
 * given per-field conflict rules. Each member looks up a JNI class or method ID on first use and
 * keeps it in a static field. It then turns managed arguments into JNI values, calls into Java,
 * and wraps the returned reference as a managed object that takes over the local reference. Every
 * overridable member also has a cached delegate and an n_ callback, named as the handler in its
 * Register attribute, that route calls from Java back into a managed override. Records come back
 * as DBRecord and query results as QueryResult, which can be counted, listed or iterated; conflict
 * rules are the ResolutionRule constants passed to SetResolutionRule.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxTable", DoNotGenerateAcw=true)]
	public class DBTable : global::Java.Lang.Object {
		// JNIEnv.FindClass cannot lookup array classes
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and stores it in java_class_handle through the
		/// ref argument, so later reads reuse the stored handle; every method ID and static call in
		/// DBTable is resolved against this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxTable", ref java_class_handle);
			}
		}

		/// <summary>
		/// Members use this class for the nonvirtual path, where the call must reach DbxTable's own
		/// Java implementation rather than go through virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this type. An exact match means no managed subclass
		/// can have overridden the Java method, so a plain virtual JNI call is used. For a subclass
		/// the call goes nonvirtually through ThresholdClass, so it lands in DbxTable's Java code
		/// instead of dispatching back into a managed override, which would loop when that override
		/// calls the base member.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBTable); }
		}

		/// <summary>
		/// Wraps an existing Java DbxTable reference; transfer says whether the wrapper takes over
		/// that reference or only borrows it, and managed code gets tables as wrappers of
		/// references returned from Java rather than through a public constructor.
		/// </summary>
		protected DBTable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}




		/// <summary>
		/// Delegate for the getDatastore callback, built on first request by GetGetDatastoreHandler
		/// and reused by every later request.
		/// </summary>
		static Delegate cb_getDatastore;
#pragma warning disable 0169
		/// <summary>
		/// Named as the handler in the Datastore property's Register attribute; it supplies the
		/// delegate through which Java reaches n_GetDatastore when a managed subclass overrides
		/// Datastore.
		/// </summary>
		static Delegate GetGetDatastoreHandler ()
		{
			// The cast fixes the delegate to the JNI shape of getDatastore: environment and this
			// handles in, one object handle out.
			if (cb_getDatastore == null)
				cb_getDatastore = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDatastore);
			return cb_getDatastore;
		}

		/// <summary>
		/// Java-to-managed entry point: finds the managed wrapper for the Java object without
		/// taking over its reference (DoNotTransfer), reads the possibly overridden Datastore
		/// property, and returns the result as a new local JNI handle for Java to use.
		/// </summary>
		static IntPtr n_GetDatastore (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Datastore);
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI method ID for getDatastore, zero until the first virtual call looks it up; the
		/// nonvirtual branch looks up its own ID on each call and leaves this field alone.
		/// </summary>
		static IntPtr id_getDatastore;
		public virtual unsafe global::DropboxSync.Android.DBDatastore Datastore {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='getDatastore' and count(parameter)=0]"
			[Register ("getDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;", "GetGetDatastoreHandler")]
			get {
				// Resolved against class_ref only once, because a JNI method ID stays valid while
				// its class is loaded.
				if (id_getDatastore == IntPtr.Zero)
					id_getDatastore = JNIEnv.GetMethodID (class_ref, "getDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;");
				// TransferLocalRef hands the local reference returned by Java to the managed
				// DBDatastore wrapper, so no separate DeleteLocalRef is needed here.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallObjectMethod  (Handle, id_getDatastore), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for the getId callback, built once on first request.
		/// </summary>
		static Delegate cb_getId;
#pragma warning disable 0169
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Returns the managed Id to Java by creating a fresh Java string with JNIEnv.NewString,
		/// which Java then receives as a local reference.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI method ID for getId, set on the first virtual read.
		/// </summary>
		static IntPtr id_getId;
		public virtual unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				// GetString with TransferLocalRef copies the Java string into a managed string and
				// lets go of the local reference Java returned, so repeated reads of Id do not
				// leave references behind.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for the one-argument get callback, kept apart from the getOrInsert delegates
		/// because each Java method and signature has its own callback.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_String_Handler ()
		{
			if (cb_get_Ljava_lang_String_ == null)
				cb_get_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Ljava_lang_String_);
			return cb_get_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java id argument to a managed string without taking over Java's reference,
		/// calls the managed Get, which may be overridden, and hands the resulting record back to
		/// Java as a local handle.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Get (id));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for get(String), the lookup of one record by id; the wrapper only forwards the
		/// id and wraps the DBRecord reference Java returns.
		/// </summary>
		static IntPtr id_get_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxRecord;", "GetGet_Ljava_lang_String_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBRecord Get (string id)
		{
			if (id_get_Ljava_lang_String_ == IntPtr.Zero)
				id_get_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxRecord;");
			// The managed id becomes a new local Java string that this method owns; it must
			// outlive the Java call and is deleted only after the result has been wrapped.
			IntPtr native_id = JNIEnv.NewString (id);
			global::DropboxSync.Android.DBRecord __ret;
			// Same virtual versus nonvirtual choice as in Datastore, now with the string passed as
			// a JValue argument.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallObjectMethod (Handle, id_get_Ljava_lang_String_, new JValue (native_id)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxRecord;"), new JValue (native_id)), JniHandleOwnership.TransferLocalRef);
			// Drops the local string reference created for the argument, so calling Get many times
			// in a loop does not pile up local references.
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		/// <summary>
		/// Delegate for the one-argument getOrInsert callback.
		/// </summary>
		static Delegate cb_getOrInsert_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetOrInsert_Ljava_lang_String_Handler ()
		{
			if (cb_getOrInsert_Ljava_lang_String_ == null)
				cb_getOrInsert_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetOrInsert_Ljava_lang_String_);
			return cb_getOrInsert_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for a managed override of GetOrInsert(string): borrows the Java string, calls
		/// the override, and returns the record as a local handle.
		/// </summary>
		static IntPtr n_GetOrInsert_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetOrInsert (id));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getOrInsert(String); which record comes back, an existing one or a new one
		/// under that id, is decided in Java, and the wrapper only passes the id and wraps the
		/// result.
		/// </summary>
		static IntPtr id_getOrInsert_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='getOrInsert' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOrInsert", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxRecord;", "GetGetOrInsert_Ljava_lang_String_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBRecord GetOrInsert (string id)
		{
			if (id_getOrInsert_Ljava_lang_String_ == IntPtr.Zero)
				id_getOrInsert_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getOrInsert", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxRecord;");
			// As in Get, the id is copied into a local Java string that this method owns until the
			// call returns.
			IntPtr native_id = JNIEnv.NewString (id);
			global::DropboxSync.Android.DBRecord __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallObjectMethod (Handle, id_getOrInsert_Ljava_lang_String_, new JValue (native_id)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOrInsert", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxRecord;"), new JValue (native_id)), JniHandleOwnership.TransferLocalRef);
			// Releases the id string once Java has returned and the result is wrapped.
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		/// <summary>
		/// Separate delegate field for the two-argument overload, because the Java overload taking
		/// DbxFields has its own signature and callback.
		/// </summary>
		static Delegate cb_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_;
#pragma warning disable 0169
		static Delegate GetGetOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_Handler ()
		{
			if (cb_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_ == null)
				cb_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_);
			return cb_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_;
		}

		/// <summary>
		/// Here the DBFields argument is also wrapped with DoNotTransfer, since Java keeps
		/// ownership of both incoming references while the callback runs.
		/// </summary>
		static IntPtr n_GetOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_fields)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFields fields = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields> (native_fields, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetOrInsert (id, fields));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID keyed by the full signature including DbxFields, which keeps this overload
		/// apart from the one-argument getOrInsert.
		/// </summary>
		static IntPtr id_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='getOrInsert' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.dropbox.sync.android.DbxFields']]"
		[Register ("getOrInsert", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxRecord;", "GetGetOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBRecord GetOrInsert (string id, global::DropboxSync.Android.DBFields fields)
		{
			if (id_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_ == IntPtr.Zero)
				id_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_ = JNIEnv.GetMethodID (class_ref, "getOrInsert", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxRecord;");
			// Only the id needs a new local reference; fields is already a Java-backed object and
			// goes into JValue through its existing handle.
			IntPtr native_id = JNIEnv.NewString (id);
			global::DropboxSync.Android.DBRecord __ret;
			// Both arguments go in the order of the Java signature: the id string first, then the
			// fields object.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallObjectMethod (Handle, id_getOrInsert_Ljava_lang_String_Lcom_dropbox_sync_android_DbxFields_, new JValue (native_id), new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOrInsert", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxRecord;"), new JValue (native_id), new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			// Only the id string created above is released; fields still belongs to the caller.
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		/// <summary>
		/// Delegate for the parameterless insert callback.
		/// </summary>
		static Delegate cb_insert;
#pragma warning disable 0169
		static Delegate GetInsertHandler ()
		{
			if (cb_insert == null)
				cb_insert = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Insert);
			return cb_insert;
		}

		/// <summary>
		/// Callback for a managed override of Insert(): calls it and returns the new record to Java
		/// as a local handle.
		/// </summary>
		static IntPtr n_Insert (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Insert ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for insert() with no arguments; the caller supplies no id, and the record Java
		/// creates is returned as a DBRecord wrapper.
		/// </summary>
		static IntPtr id_insert;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='insert' and count(parameter)=0]"
		[Register ("insert", "()Lcom/dropbox/sync/android/DbxRecord;", "GetInsertHandler")]
		public virtual unsafe global::DropboxSync.Android.DBRecord Insert ()
		{
			// Looked up once against class_ref like the other method IDs.
			if (id_insert == IntPtr.Zero)
				id_insert = JNIEnv.GetMethodID (class_ref, "insert", "()Lcom/dropbox/sync/android/DbxRecord;");
			// No argument is converted, so this overload creates no local reference of its own and
			// has nothing to release.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallObjectMethod  (Handle, id_insert), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "insert", "()Lcom/dropbox/sync/android/DbxRecord;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for the insert callback that takes a DbxFields argument.
		/// </summary>
		static Delegate cb_insert_Lcom_dropbox_sync_android_DbxFields_;
#pragma warning disable 0169
		static Delegate GetInsert_Lcom_dropbox_sync_android_DbxFields_Handler ()
		{
			if (cb_insert_Lcom_dropbox_sync_android_DbxFields_ == null)
				cb_insert_Lcom_dropbox_sync_android_DbxFields_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Insert_Lcom_dropbox_sync_android_DbxFields_);
			return cb_insert_Lcom_dropbox_sync_android_DbxFields_;
		}

		/// <summary>
		/// Borrows the incoming DbxFields reference as a DBFields wrapper and passes it to the
		/// managed Insert(fields).
		/// </summary>
		static IntPtr n_Insert_Lcom_dropbox_sync_android_DbxFields_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fields)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFields fields = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields> (native_fields, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Insert (fields));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for insert(DbxFields), the overload that hands initial field values to Java
		/// along with the insert.
		/// </summary>
		static IntPtr id_insert_Lcom_dropbox_sync_android_DbxFields_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='insert' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFields']]"
		[Register ("insert", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxRecord;", "GetInsert_Lcom_dropbox_sync_android_DbxFields_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBRecord Insert (global::DropboxSync.Android.DBFields fields)
		{
			if (id_insert_Lcom_dropbox_sync_android_DbxFields_ == IntPtr.Zero)
				id_insert_Lcom_dropbox_sync_android_DbxFields_ = JNIEnv.GetMethodID (class_ref, "insert", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxRecord;");
			// The result is held in a local only so both call paths share one return; unlike the
			// id-taking methods no string was created, so nothing is released before returning.
			global::DropboxSync.Android.DBRecord __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallObjectMethod  (Handle, id_insert_Lcom_dropbox_sync_android_DbxFields_, new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "insert", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxRecord;"), new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			// The record wrapper already owns the returned reference through TransferLocalRef.
			return __ret;
		}

		/// <summary>
		/// IsValidId is static and has an empty handler string in its Register attribute, so it has
		/// no delegate, no n_ callback and no threshold check; it cannot be overridden and always
		/// calls the Java static method through class_ref.
		/// </summary>
		static IntPtr id_isValidId_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='isValidId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isValidId", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidId (string id)
		{
			// Static method IDs come from GetStaticMethodID rather than GetMethodID, but are
			// cached the same way.
			if (id_isValidId_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isValidId", "(Ljava/lang/String;)Z");
			// The string is converted, checked by Java, then released, and only the boolean Java
			// produced reaches the caller.
			IntPtr native_id = JNIEnv.NewString (id);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidId_Ljava_lang_String_, new JValue (native_id));
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		/// <summary>
		/// Delegate for the parameterless query callback.
		/// </summary>
		static Delegate cb_query;
#pragma warning disable 0169
		static Delegate GetQueryHandler ()
		{
			if (cb_query == null)
				cb_query = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Query);
			return cb_query;
		}

		/// <summary>
		/// Callback for a managed override of Query(): returns its QueryResult to Java as a local
		/// handle.
		/// </summary>
		static IntPtr n_Query (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Query ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for query() with no DbxFields argument; the Java result comes back wrapped as
		/// DBTable.QueryResult.
		/// </summary>
		static IntPtr id_query;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='query' and count(parameter)=0]"
		[Register ("query", "()Lcom/dropbox/sync/android/DbxTable$QueryResult;", "GetQueryHandler")]
		public virtual unsafe global::DropboxSync.Android.DBTable.QueryResult Query ()
		{
			// The JNI signature names the nested Java class as DbxTable$QueryResult, the form JNI
			// uses for nested classes.
			if (id_query == IntPtr.Zero)
				id_query = JNIEnv.GetMethodID (class_ref, "query", "()Lcom/dropbox/sync/android/DbxTable$QueryResult;");
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (JNIEnv.CallObjectMethod  (Handle, id_query), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "query", "()Lcom/dropbox/sync/android/DbxTable$QueryResult;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate for the query callback that takes a DbxFields argument.
		/// </summary>
		static Delegate cb_query_Lcom_dropbox_sync_android_DbxFields_;
#pragma warning disable 0169
		static Delegate GetQuery_Lcom_dropbox_sync_android_DbxFields_Handler ()
		{
			if (cb_query_Lcom_dropbox_sync_android_DbxFields_ == null)
				cb_query_Lcom_dropbox_sync_android_DbxFields_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Query_Lcom_dropbox_sync_android_DbxFields_);
			return cb_query_Lcom_dropbox_sync_android_DbxFields_;
		}

		/// <summary>
		/// Borrows the DbxFields reference from Java and passes it to the managed Query(fields).
		/// </summary>
		static IntPtr n_Query_Lcom_dropbox_sync_android_DbxFields_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fields)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFields fields = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields> (native_fields, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Query (fields));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for query(DbxFields), where the DBFields object is handed to Java as is to
		/// select records by field values.
		/// </summary>
		static IntPtr id_query_Lcom_dropbox_sync_android_DbxFields_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='query' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFields']]"
		[Register ("query", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxTable$QueryResult;", "GetQuery_Lcom_dropbox_sync_android_DbxFields_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBTable.QueryResult Query (global::DropboxSync.Android.DBFields fields)
		{
			if (id_query_Lcom_dropbox_sync_android_DbxFields_ == IntPtr.Zero)
				id_query_Lcom_dropbox_sync_android_DbxFields_ = JNIEnv.GetMethodID (class_ref, "query", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxTable$QueryResult;");
			global::DropboxSync.Android.DBTable.QueryResult __ret;
			// fields is passed through its existing handle, so, as in Insert(fields), there is no
			// local reference to delete afterwards.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (JNIEnv.CallObjectMethod  (Handle, id_query_Lcom_dropbox_sync_android_DbxFields_, new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "query", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxTable$QueryResult;"), new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for the setResolutionRule callback; its type is an Action rather than a Func
		/// because the Java method returns void.
		/// </summary>
		static Delegate cb_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the handler on SetResolutionRule, so a managed override can be called from
		/// Java.
		/// </summary>
		static Delegate GetSetResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_Handler ()
		{
			if (cb_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_ == null)
				cb_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_);
			return cb_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_;
		}

		/// <summary>
		/// Wraps the field name and the rule without taking ownership of either, then calls the
		/// managed SetResolutionRule; nothing is returned to Java.
		/// </summary>
		static void n_SetResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fieldName, IntPtr native_rule)
		{
			global::DropboxSync.Android.DBTable __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string fieldName = JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBTable.ResolutionRule rule = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (native_rule, JniHandleOwnership.DoNotTransfer);
			__this.SetResolutionRule (fieldName, rule);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setResolutionRule(String, ResolutionRule), looked up once.
		/// </summary>
		static IntPtr id_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable']/method[@name='setResolutionRule' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.dropbox.sync.android.DbxTable.ResolutionRule']]"
		[Register ("setResolutionRule", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxTable$ResolutionRule;)V", "GetSetResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_Handler")]
		public virtual unsafe void SetResolutionRule (string fieldName, global::DropboxSync.Android.DBTable.ResolutionRule rule)
		{
			if (id_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_ == IntPtr.Zero)
				id_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_ = JNIEnv.GetMethodID (class_ref, "setResolutionRule", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxTable$ResolutionRule;)V");
			// Only the field name needs a new local reference; rule is a ResolutionRule wrapper
			// and is passed through its own handle.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			// Void calls use CallVoidMethod or CallNonvirtualVoidMethod, chosen by the same
			// GetType() check as the other members.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setResolutionRule_Ljava_lang_String_Lcom_dropbox_sync_android_DbxTable_ResolutionRule_, new JValue (native_fieldName), new JValue (rule));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResolutionRule", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxTable$ResolutionRule;)V"), new JValue (native_fieldName), new JValue (rule));
			// Releases the field-name string; the rule reference is not touched, since this method
			// did not create it.
			JNIEnv.DeleteLocalRef (native_fieldName);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.QueryResult']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxTable$QueryResult", DoNotGenerateAcw=true)]
		public class QueryResult : global::Java.Lang.Object, global::Java.Lang.IIterable {
			// JNIEnv.FindClass cannot lookup array classes
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves DbxTable$QueryResult through its own java_class_handle, so this cache is
			/// separate from the outer DBTable class handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxTable$QueryResult", ref java_class_handle);
				}
			}

			/// <summary>
			/// The nonvirtual path of each QueryResult member calls through this class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact QueryResult instances use virtual calls; managed subclasses go nonvirtual to
			/// reach the Java code directly.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (QueryResult); }
			}

			/// <summary>
			/// Wraps a Java QueryResult reference; the query methods on DBTable create these
			/// through GetObject with TransferLocalRef.
			/// </summary>
			protected QueryResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Delegate for the hasResults callback.
			/// </summary>
			static Delegate cb_hasResults;
#pragma warning disable 0169
			static Delegate GetHasResultsHandler ()
			{
				if (cb_hasResults == null)
					cb_hasResults = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasResults);
				return cb_hasResults;
			}

			/// <summary>
			/// A bool goes back to Java as a plain value, so no handle conversion is needed, unlike
			/// the object-returning callbacks.
			/// </summary>
			static bool n_HasResults (IntPtr jnienv, IntPtr native__this)
			{
				global::DropboxSync.Android.DBTable.QueryResult __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.HasResults;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for hasResults, read on each access of HasResults; the value is never
			/// cached in managed code.
			/// </summary>
			static IntPtr id_hasResults;
			public virtual unsafe bool HasResults {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.QueryResult']/method[@name='hasResults' and count(parameter)=0]"
				[Register ("hasResults", "()Z", "GetHasResultsHandler")]
				get {
					// Resolved against the QueryResult class, not DBTable's class_ref.
					if (id_hasResults == IntPtr.Zero)
						id_hasResults = JNIEnv.GetMethodID (class_ref, "hasResults", "()Z");
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_hasResults);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasResults", "()Z"));
				}
			}

			/// <summary>
			/// Delegate for the asList callback.
			/// </summary>
			static Delegate cb_asList;
#pragma warning disable 0169
			static Delegate GetAsListHandler ()
			{
				if (cb_asList == null)
					cb_asList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsList);
				return cb_asList;
			}

			/// <summary>
			/// A managed override may return any IList&lt;DBRecord&gt;; JavaList.ToLocalJniHandle
			/// turns it into a Java list handle for the caller.
			/// </summary>
			static IntPtr n_AsList (IntPtr jnienv, IntPtr native__this)
			{
				global::DropboxSync.Android.DBTable.QueryResult __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBRecord>.ToLocalJniHandle (__this.AsList ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for asList; the returned java.util.List is wrapped as a
			/// JavaList&lt;DBRecord&gt;, so reads through the IList go to the Java list rather than
			/// to a managed copy.
			/// </summary>
			static IntPtr id_asList;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.QueryResult']/method[@name='asList' and count(parameter)=0]"
			[Register ("asList", "()Ljava/util/List;", "GetAsListHandler")]
			public virtual unsafe global::System.Collections.Generic.IList<global::DropboxSync.Android.DBRecord> AsList ()
			{
				if (id_asList == IntPtr.Zero)
					id_asList = JNIEnv.GetMethodID (class_ref, "asList", "()Ljava/util/List;");
				// FromJniHandle with TransferLocalRef lets the list wrapper take over the local
				// reference Java returned.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBRecord>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_asList), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBRecord>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "asList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for the count callback.
			/// </summary>
			static Delegate cb_count;
#pragma warning disable 0169
			static Delegate GetCountHandler ()
			{
				if (cb_count == null)
					cb_count = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Count);
				return cb_count;
			}

			/// <summary>
			/// The int count goes back to Java as a plain value.
			/// </summary>
			static int n_Count (IntPtr jnienv, IntPtr native__this)
			{
				global::DropboxSync.Android.DBTable.QueryResult __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Count ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for count(); Count() is a method mirroring the Java one, and each call
			/// asks Java again.
			/// </summary>
			static IntPtr id_count;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.QueryResult']/method[@name='count' and count(parameter)=0]"
			[Register ("count", "()I", "GetCountHandler")]
			public virtual unsafe int Count ()
			{
				// CallIntMethod returns the Java int directly, with no wrapping step.
				if (id_count == IntPtr.Zero)
					id_count = JNIEnv.GetMethodID (class_ref, "count", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_count);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "count", "()I"));
			}

			/// <summary>
			/// Delegate for the iterator callback, which Java uses when it iterates a managed
			/// subclass of QueryResult.
			/// </summary>
			static Delegate cb_iterator;
#pragma warning disable 0169
			static Delegate GetIteratorHandler ()
			{
				if (cb_iterator == null)
					cb_iterator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Iterator);
				return cb_iterator;
			}

			/// <summary>
			/// Returns whatever iterator the managed override produces to Java as a local handle.
			/// </summary>
			static IntPtr n_Iterator (IntPtr jnienv, IntPtr native__this)
			{
				global::DropboxSync.Android.DBTable.QueryResult __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.QueryResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Iterator ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Iterator returns the Java.Util.IIterator that the IIterable interface on QueryResult
			/// requires; its items come back as Java objects, while AsList gives typed DBRecord
			/// items.
			/// </summary>
			static IntPtr id_iterator;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.QueryResult']/method[@name='iterator' and count(parameter)=0]"
			[Register ("iterator", "()Ljava/util/Iterator;", "GetIteratorHandler")]
			public virtual unsafe global::Java.Util.IIterator Iterator ()
			{
				// Looked up once against the QueryResult class like the other members.
				if (id_iterator == IntPtr.Zero)
					id_iterator = JNIEnv.GetMethodID (class_ref, "iterator", "()Ljava/util/Iterator;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Util.IIterator> (JNIEnv.CallObjectMethod  (Handle, id_iterator), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Util.IIterator> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "iterator", "()Ljava/util/Iterator;")), JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxTable$ResolutionRule", DoNotGenerateAcw=true)]
		public sealed class ResolutionRule : global::Java.Lang.Enum {
			/// <summary>
			/// Each ResolutionRule constant is a static field of the Java enum; its field ID is
			/// cached here on first get or set.
			/// </summary>
			static IntPtr LOCAL_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/field[@name='LOCAL']"
			[Register ("LOCAL")]
			public static global::DropboxSync.Android.DBTable.ResolutionRule Local {
				// Every read fetches the static field again and wraps the returned local
				// reference, so nothing is stored in managed code between reads.
				get {
					if (LOCAL_jfieldId == IntPtr.Zero)
						LOCAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCAL", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOCAL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// The setter turns the value into a local handle, stores it in the Java static
				// field and then deletes that local reference, since the field keeps its own
				// reference to the object.
				set {
					if (LOCAL_jfieldId == IntPtr.Zero)
						LOCAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCAL", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LOCAL_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Field ID for the MAX constant, used the same way as the one for Local.
			/// </summary>
			static IntPtr MAX_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/field[@name='MAX']"
			[Register ("MAX")]
			public static global::DropboxSync.Android.DBTable.ResolutionRule Max {
				// Reads the MAX static field and wraps it, taking over the local reference.
				get {
					if (MAX_jfieldId == IntPtr.Zero)
						MAX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes MAX the same way Local's setter writes LOCAL.
				set {
					if (MAX_jfieldId == IntPtr.Zero)
						MAX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, MAX_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Field ID for the MIN constant.
			/// </summary>
			static IntPtr MIN_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/field[@name='MIN']"
			[Register ("MIN")]
			public static global::DropboxSync.Android.DBTable.ResolutionRule Min {
				// Reads the MIN static field and wraps it.
				get {
					if (MIN_jfieldId == IntPtr.Zero)
						MIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MIN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes MIN through a local handle that is deleted after the store.
				set {
					if (MIN_jfieldId == IntPtr.Zero)
						MIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, MIN_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Field ID for the REMOTE constant.
			/// </summary>
			static IntPtr REMOTE_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/field[@name='REMOTE']"
			[Register ("REMOTE")]
			public static global::DropboxSync.Android.DBTable.ResolutionRule Remote {
				// Reads the REMOTE static field and wraps it.
				get {
					if (REMOTE_jfieldId == IntPtr.Zero)
						REMOTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REMOTE", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REMOTE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes REMOTE through a temporary local handle.
				set {
					if (REMOTE_jfieldId == IntPtr.Zero)
						REMOTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REMOTE", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, REMOTE_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			/// <summary>
			/// Field ID for the SUM constant.
			/// </summary>
			static IntPtr SUM_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/field[@name='SUM']"
			[Register ("SUM")]
			public static global::DropboxSync.Android.DBTable.ResolutionRule Sum {
				// Reads the SUM static field and wraps it.
				get {
					if (SUM_jfieldId == IntPtr.Zero)
						SUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUM", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SUM_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes SUM through a temporary local handle.
				set {
					if (SUM_jfieldId == IntPtr.Zero)
						SUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUM", "Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, SUM_jfieldId, local_value);
					JNIEnv.DeleteLocalRef (local_value);
				}
			}

			// JNIEnv.FindClass cannot lookup array classes
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Class handle for DbxTable$ResolutionRule; it is declared after the properties that
			/// use it, which C# allows for static members.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxTable$ResolutionRule", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used on the nonvirtual path, though a sealed class never has a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Since the class is sealed, GetType() always equals this type.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ResolutionRule); }
			}

			/// <summary>
			/// Internal, unlike the protected constructors of DBTable and QueryResult, so code
			/// outside this assembly gets values only through the constant properties, ValueOf or
			/// Values.
			/// </summary>
			internal ResolutionRule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Method ID for the static valueOf(String), which maps a constant's Java name to the
			/// enum object; for example ValueOf("SUM") yields the object the Sum property reads.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxTable$ResolutionRule;", "")]
			public static unsafe global::DropboxSync.Android.DBTable.ResolutionRule ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
				// The name is copied into a local Java string that is released once the result has
				// been wrapped.
				IntPtr native_name = JNIEnv.NewString (name);
				global::DropboxSync.Android.DBTable.ResolutionRule __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable.ResolutionRule> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_name);
				return __ret;
			}

			/// <summary>
			/// Method ID for the static values(), which returns every constant of the Java enum.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxTable.ResolutionRule']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/DbxTable$ResolutionRule;", "")]
			public static unsafe global::DropboxSync.Android.DBTable.ResolutionRule[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxTable$ResolutionRule;");
				// JNIEnv.GetArray builds a new managed ResolutionRule[] from the Java array and
				// takes over the local reference to it, so changing the managed array leaves
				// Java's values unchanged.
				return (global::DropboxSync.Android.DBTable.ResolutionRule[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::DropboxSync.Android.DBTable.ResolutionRule));
			}

		}

	}
}
