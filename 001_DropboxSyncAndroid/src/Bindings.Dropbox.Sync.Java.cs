/*
 * Wraps the Java record class and its nested list-operations class so managed code can reach them
 * through JNI. Class references and method or field IDs are looked up on first use and cached in
 * static fields. Each bound member calls the Java method directly when the managed object is
 * exactly the bound type. For a managed subclass, it makes a non-virtual call to the Java
 * implementation instead. The static n_ callbacks, which the handler getters wrap in delegates,
 * let Java call back into managed overrides of those same members. RecordListOps builds its Java
 * peer from a record and a string argument, then forwards clear, delete, move, count and list
 * conversion calls to that peer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Lang;
using Java.Interop;

namespace DropboxSync.Android {
	/// <summary>
	/// Represents a record in a <a href="DbxTable.html">DbxTable</a>.
	/// DbxRecord must not be sub-classed in general. Use <a href="DbxTable.html#Dbx-subclasses">custom data type support</a> to represent atom data with a rich data type.
	/// 
	/// <p>
	/// A <tt>DbxRecord</tt> object represents a Dropbox Sync record. The table that the DbxRecord
	/// belongs to, the primary key (string ID) and all other field values and types are accessible from
	/// it.
	/// 
	/// </p>
	/// <p>
	/// Records define a set of fields that may each be of any of the datatypes listed in
	/// <a href="DbxTable.html"><tt>DbxTable</tt></a>. <tt>DbxRecord</tt> provides getters for each
	/// supported type. A field currently set to null will have a null return value. Attempting to
	/// get a field with the wrong return type will result in a DBExceptionInvalidType exception. In
	/// addition, <tt>DbxRecord</tt> provides an <tt>isNull</tt> method that returns the Java
	/// <tt>null</tt> value and <tt>DBTypes.MISSING</tt> for null and missing values.
	/// 
	/// </p>
	/// <p>
	/// To obtain a <tt>DbxRecord</tt>, either use an overloaded <tt>DbxTable.insert()</tt> to
	/// create a new one or iterate over all results from a <tt>DbxTable.query()</tt>. The iterator
	/// may also be used to iterate over all records in a table, which is equivalent to an empty
	/// query.
	/// 
	/// </p>
	/// <p>
	/// To change a field of a <tt>DbxRecord</tt>, you can use the table-level <tt>DbxTable.update()</tt> method
	/// to set fields to their new values. The <tt>DbxRecord</tt> itself also has a set of
	/// value setters to set several or all fields in one call. Setting a field in
	/// <tt>DbxRecord</tt> does not modify the datastore - to commit all the modified fields, call the
	/// <tt>update()</tt> method. As a convenience to update a few fields, the <tt>DbxRecord</tt>
	/// <tt>update()</tt> method can take a varargs (only) version of its parameters containing tuples
	/// of the field name followed by the value.
	/// 
	/// 
	/// </p>
	/// <p>
	/// While it is dangerous to use map-like functionality in a <tt>DbxRecord</tt> as they may
	/// collide with current or future schemas, it is easy enough to wrap the output in a Map in your
	/// own code like this:
	/// 
	/// </p>
	/// <p>
	/// <div class="fragment"><pre>
	/// Map<String, Object> map = new HashMap<String, Object>(5);
	/// DbxFields fields = record.getAll(false);
	/// Set<String> names = fields.getFieldNames();
	/// for (String name : names) {
	/// map.put(name, fields.getOr(name, null));
	/// }
	/// record.update(map);
	/// </pre></div>
	/// 
	///  Or simply use our recordToMap() utility function:
	/// 
	/// <p>
	/// <div class="fragment"><pre>
	/// // To save a record into a map
	/// Map<String, Object> values = CollectionUtilities.recordToMap(record);
	/// // To get a record's values
	/// record.update(values);
	/// </pre></div>
	/// 
	/// </p>
	/// </summary>
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRecord", DoNotGenerateAcw=true)]
	public class DBRecord : global::DropboxSync.Android.DBFields {

		/// <summary>
		/// Estimate of the number of bytes per record independent of attached data.
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Estimate of the number of bytes per record independent of attached data.</para>
		///      </remarks>
		[Register ("BASE_RECORD_SIZE")]
		public static long BaseRecordSize {
			// Resolves the field ID once, using the JNI type signature "J" for a Java long, then
			// reads the static value on every call, so later changes on the Java side are seen
			// here.
			get {
				if (BASE_RECORD_SIZE_jfieldId == IntPtr.Zero)
					BASE_RECORD_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BASE_RECORD_SIZE", "J");
				return JNIEnv.GetStaticLongField (class_ref, BASE_RECORD_SIZE_jfieldId);
			}
			// Writes straight into the Java static field through the same cached ID, so the new
			// value is visible to all Java code that reads it.
			set {
				if (BASE_RECORD_SIZE_jfieldId == IntPtr.Zero)
					BASE_RECORD_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BASE_RECORD_SIZE", "J");
				JNIEnv.SetStaticField (class_ref, BASE_RECORD_SIZE_jfieldId, value);
			}
		}
		/// <summary>
		/// Cached JNI field ID shared by the getter and setter; zero means it has not been looked
		/// up yet.
		/// </summary>
		static IntPtr BASE_RECORD_SIZE_jfieldId;

		/// <summary>
		/// Maximum number of bytes per record.
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Maximum number of bytes per record. Calculated as the sum of all of it's atoms.
		/// Operations that would lead to records larger than this value will fail with
		/// <see cref="T:Android.DropboxSync.Android.DBExceptionInvalidValue"></see>.</para>
		///      </remarks>
		[Register ("RECORD_SIZE_LIMIT")]
		public static long RecordSizeLimit {
			// Reads the Java static limit on every call rather than caching the value; only the
			// field ID is cached.
			get {
				if (RECORD_SIZE_LIMIT_jfieldId == IntPtr.Zero)
					RECORD_SIZE_LIMIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RECORD_SIZE_LIMIT", "J");
				return JNIEnv.GetStaticLongField (class_ref, RECORD_SIZE_LIMIT_jfieldId);
			}
			// Overwrites the Java static limit through the cached field ID, which changes the
			// value all Java code reads.
			set {
				if (RECORD_SIZE_LIMIT_jfieldId == IntPtr.Zero)
					RECORD_SIZE_LIMIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RECORD_SIZE_LIMIT", "J");
				JNIEnv.SetStaticField (class_ref, RECORD_SIZE_LIMIT_jfieldId, value);
			}
		}
		/// <summary>
		/// Cached JNI field ID for the size limit; zero until first access by either accessor.
		/// </summary>
		static IntPtr RECORD_SIZE_LIMIT_jfieldId;
		/// <summary>
		/// Holds the class reference filled in by FindClass on first lookup, so later lookups reuse
		/// it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passes the cache by ref, so the Java class is searched for only while the cached
				// handle is still empty.
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxRecord", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose own method bodies run when a managed subclass calls a member
		/// non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member to tell an exact DBRecord from a managed
		/// subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBRecord); }
		}

		/// <summary>
		/// Wraps an existing Java object, with the transfer mode deciding whether this wrapper
		/// takes over the given JNI reference.
		/// </summary>
		protected DBRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate built once and reused whenever Java needs a managed entry point for getId.
		/// </summary>
		static Delegate cb_getId;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Id, so Java override dispatch can find the managed
		/// callback for getId.
		/// </summary>
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Runs when Java calls getId on an object backed by a managed subclass, and returns a new
		/// Java string built from the managed Id.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the incoming reference belongs to the Java caller; the wrapper
			// must not release it.
			global::DropboxSync.Android.DBRecord __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the virtual getId call; the non-virtual branch looks its ID up on
		/// each call instead.
		/// </summary>
		static IntPtr id_getId;
		/// <summary>
		/// Returns this record's ID string
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Returns this record's ID string</para>
		///      </remarks>
		public virtual string Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				// For an exact DBRecord, a virtual call lets Java dispatch as usual; for a
				// subclass, a non-virtual call runs the Java body, so a managed override that
				// calls base does not loop back through n_GetId.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to isDeleted.
		/// </summary>
		static Delegate cb_isDeleted;
#pragma warning disable 0169
		static Delegate GetIsDeletedHandler ()
		{
			if (cb_isDeleted == null)
				cb_isDeleted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDeleted);
			return cb_isDeleted;
		}

		/// <summary>
		/// Java-to-managed entry for isDeleted; the bool returns to Java as a JNI boolean.
		/// </summary>
		static bool n_IsDeleted (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDeleted;
		}
#pragma warning restore 0169

		static IntPtr id_isDeleted;
		/// <summary>
		/// Returns whether this record has been deleted (and removed from datastore). Any
		/// method other than <tt>getId()</tt> and <tt>isDeleted()</tt> will raise a
		/// <tt>DbxException.DeletedRecord</tt> if the record is deleted.
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Returns whether this record has been deleted (and removed from datastore). Any
		/// method other than <tt>getId()</tt> and <tt>isDeleted()</tt> will raise a
		/// <tt>DbxException.DeletedRecord</tt> if the record is deleted.</para>
		///      </remarks>
		public virtual bool IsDeleted {
			[Register ("isDeleted", "()Z", "GetIsDeletedHandler")]
			get {
				if (id_isDeleted == IntPtr.Zero)
					id_isDeleted = JNIEnv.GetMethodID (class_ref, "isDeleted", "()Z");
				// Uses the same exact-type test as Id, so subclass calls reach the Java isDeleted
				// body without going back through the managed override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isDeleted);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDeleted", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to getSize.
		/// </summary>
		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSize);
			return cb_getSize;
		}

		/// <summary>
		/// Java-to-managed entry for getSize, returning the managed Size as a Java long.
		/// </summary>
		static long n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size;
		}
#pragma warning restore 0169

		static IntPtr id_getSize;
		/// <summary>
		/// Estimates the size of the record.
		/// </summary>
		/// <remarks>Sum of the estimated sizes of all atoms plus <see cref="P:Android.DropboxSync.Android.DBRecord.BaseRecordSize"></see>.</remarks>
		/// <since version="1.4.0" />
		public virtual long Size {
			// The Java call returns a long estimate that can be compared with RecordSizeLimit
			// before writing more data.
			[Register ("getSize", "()J", "GetGetSizeHandler")]
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()J");
				// An exact type takes the cached virtual call; a subclass looks the method ID up
				// again and calls the Java body non-virtually.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_getSize);
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()J"));
			}
		}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to getTable.
		/// </summary>
		static Delegate cb_getTable;
#pragma warning disable 0169
		static Delegate GetGetTableHandler ()
		{
			if (cb_getTable == null)
				cb_getTable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTable);
			return cb_getTable;
		}

		/// <summary>
		/// Java-to-managed entry for getTable, which hands the managed table back to Java as a
		/// local JNI reference.
		/// </summary>
		static IntPtr n_GetTable (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed wrapper into a local reference that the Java caller receives and
			// owns.
			return JNIEnv.ToLocalJniHandle (__this.Table);
		}
#pragma warning restore 0169

		static IntPtr id_getTable;
		/// <summary>
		/// Returns the table this record belongs to.
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Returns the table this record belongs to.</para>
		///      </remarks>
		public virtual global::DropboxSync.Android.DBTable Table {
			[Register ("getTable", "()Lcom/dropbox/sync/android/DbxTable;", "GetGetTableHandler")]
			get {
				if (id_getTable == IntPtr.Zero)
					id_getTable = JNIEnv.GetMethodID (class_ref, "getTable", "()Lcom/dropbox/sync/android/DbxTable;");
				// TransferLocalRef lets the returned DBTable wrapper take over, and later release,
				// the local reference from the call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (JNIEnv.CallObjectMethod  (Handle, id_getTable), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBTable> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTable", "()Lcom/dropbox/sync/android/DbxTable;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to
		/// deleteRecord.
		/// </summary>
		static Delegate cb_deleteRecord;
#pragma warning disable 0169
		static Delegate GetDeleteRecordHandler ()
		{
			if (cb_deleteRecord == null)
				cb_deleteRecord = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DeleteRecord);
			return cb_deleteRecord;
		}

		/// <summary>
		/// Java-to-managed entry for deleteRecord; it forwards to the managed override and returns
		/// nothing.
		/// </summary>
		static void n_DeleteRecord (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DeleteRecord ();
		}
#pragma warning restore 0169

		static IntPtr id_deleteRecord;
		/// <summary>
		/// Delete the record.
		/// </summary>
		/// <since version="1.2.0" />
		[Register ("deleteRecord", "()V", "GetDeleteRecordHandler")]
		public virtual void DeleteRecord ()
		{
			// After this call succeeds, the class summary says only Id and IsDeleted may be used
			// on this record without an exception.
			if (id_deleteRecord == IntPtr.Zero)
				id_deleteRecord = JNIEnv.GetMethodID (class_ref, "deleteRecord", "()V");
			// The same exact-type test as the other members sends subclasses to the Java
			// deleteRecord body non-virtually.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_deleteRecord);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteRecord", "()V"));
		}

		/// <summary>
		/// Cached ID of the static Java method; it has no handler, so Java never calls back into
		/// managed code for it.
		/// </summary>
		static IntPtr id_isValidId_Ljava_lang_String_;
		/// <summary>
		/// Checks whether an ID is valid or not.
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Checks whether an ID is valid or not. The ID must not be empty, it must not be longer than
		/// 256 bytes, and the first character must not be '.', '*', '-' or ':'.</para>
		///      </remarks>
		/// <since version="1.2.0" />
		[Register ("isValidId", "(Ljava/lang/String;)Z", "")]
		public static bool IsValidId (string id)
		{
			// Uses GetStaticMethodID because isValidId is static and is called on the class
			// reference, not on an instance.
			if (id_isValidId_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidId_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isValidId", "(Ljava/lang/String;)Z");
			// Copies the managed id into a new Java string local reference, which must be freed
			// after the call.
			IntPtr native_id = JNIEnv.NewString (id);
			// The call returns a bool that reports validity, so an invalid id gives false from
			// this method.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidId_Ljava_lang_String_, new JValue (native_id));
			// Frees the temporary string here because no wrapper took ownership of it.
			JNIEnv.DeleteLocalRef (native_id);
			return __ret;
		}

		/// <summary>
		/// Interface providing list operations for fields with LIST type.
		/// 
		/// </summary>
		/// <remarks>
		///        <para>Interface providing list operations for fields with LIST type.</para>
		///      </remarks>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRecord$RecordListOps", DoNotGenerateAcw=true)]
		public class RecordListOps : global::Java.Lang.Object, global::DropboxSync.Android.DBList.IListOps {

			/// <summary>
			/// Cached constructor ID, used only when the exact RecordListOps type is created.
			/// </summary>
			static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxRecord_Ljava_lang_String_;
			[Register (".ctor", "(Lcom/dropbox/sync/android/DbxRecord;Ljava/lang/String;)V", "")]
			public RecordListOps (global::DropboxSync.Android.DBRecord __self, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means a Java peer already exists for this object, so a second
				// Java instance is not created.
				if (Handle != IntPtr.Zero)
					return;

				// The string argument becomes a Java local reference; the finally block frees it
				// on every path, including early returns.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// A managed subclass needs its own Java peer class, so it is created by type
					// rather than with the cached constructor ID.
					if (GetType () != typeof (RecordListOps)) {
						// Builds the constructor signature from the JNI name of the subclass's
						// declaring type plus a string, then allocates the Java peer for
						// GetType().
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (((global::System.Reflection.MemberInfo)GetType ()).DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
						// Runs the Java constructor on the allocated peer with the same record and
						// string arguments.
						JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (((global::System.Reflection.MemberInfo)GetType ()).DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1));
						return;
					}

					// The constructor ID is resolved once and reused by every later plain
					// RecordListOps construction.
					if (id_ctor_Lcom_dropbox_sync_android_DbxRecord_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_Lcom_dropbox_sync_android_DbxRecord_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxRecord;Ljava/lang/String;)V");
					// Creation takes two calls: this one makes the Java object and attaches it
					// through SetHandle.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxRecord_Ljava_lang_String_, new JValue (__self), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
					// This second call runs the constructor, passing the owning record and the
					// string.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxRecord_Ljava_lang_String_, new JValue (__self), new JValue (native_p1));
				} finally {
					// Frees the temporary Java string whether creation returned early, finished
					// normally or threw.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Class reference cached separately from the outer DBRecord one, because it names the
			/// nested Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxRecord$RecordListOps", ref java_class_handle);
				}
			}

			/// <summary>
			/// Points non-virtual calls from RecordListOps subclasses at the Java bodies of the
			/// nested class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RecordListOps); }
			}

			/// <summary>
			/// Wraps an existing Java list-operations object without running the Java constructor.
			/// </summary>
			protected RecordListOps (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to listClear.
		/// </summary>
		static Delegate cb_listClear;
#pragma warning disable 0169
		static Delegate GetListClearHandler ()
		{
			if (cb_listClear == null)
				cb_listClear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ListClear);
			return cb_listClear;
		}

		/// <summary>
		/// Java-to-managed entry for listClear on an object backed by a managed subclass.
		/// </summary>
		static void n_ListClear (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord.RecordListOps __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord.RecordListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ListClear ();
		}
#pragma warning restore 0169

		static IntPtr id_listClear;
			/// <summary>
			/// Clears the entire list.
			/// 
			/// </summary>
			/// <remarks>
			///        <para>Clears the entire list.</para>
			///      </remarks>
			/// <java-name>
			/// listClear
			/// </java-name>
			[Register ("listClear", "()V", "GetListClearHandler")]
			public virtual void ListClear ()
			{
				// Clearing leaves the list empty, so a following ListSize returns 0.
				if (id_listClear == IntPtr.Zero)
					id_listClear = JNIEnv.GetMethodID (class_ref, "listClear", "()V");
				// An exact RecordListOps calls the Java method virtually; subclasses call it
				// non-virtually to avoid recursing through n_ListClear.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listClear);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listClear", "()V"));
			}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to listDelete.
		/// </summary>
		static Delegate cb_listDelete_I;
#pragma warning disable 0169
		static Delegate GetListDelete_IHandler ()
		{
			if (cb_listDelete_I == null)
				cb_listDelete_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ListDelete_I);
			return cb_listDelete_I;
		}

		/// <summary>
		/// Passes the Java int index straight through to the managed ListDelete.
		/// </summary>
		static void n_ListDelete_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DropboxSync.Android.DBRecord.RecordListOps __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord.RecordListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ListDelete (p0);
		}
#pragma warning restore 0169

		static IntPtr id_listDelete_I;
			/// <summary>
			/// Deletes the atom at <tt>index</tt>. All elements above (higher indexes) <tt>index</tt> are shifted down one (decrementing their indexes).
			/// 
			/// </summary>
			/// <remarks>
			///        <para>Deletes the atom at <tt>index</tt>. All elements above (higher indexes) <tt>index</tt> are shifted down one (decrementing their indexes).</para>
			///      </remarks>
			/// <java-name>
			/// listDelete
			/// </java-name>
			[Register ("listDelete", "(I)V", "GetListDelete_IHandler")]
			public virtual void ListDelete (int p0)
			{
				// The index goes to Java unchanged; this method does no bounds check of its own.
				if (id_listDelete_I == IntPtr.Zero)
					id_listDelete_I = JNIEnv.GetMethodID (class_ref, "listDelete", "(I)V");
				// For example, deleting index 1 from [a, b, c] leaves [a, c], with c moving from
				// index 2 to index 1.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listDelete_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listDelete", "(I)V"), new JValue (p0));
			}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to listMove.
		/// </summary>
		static Delegate cb_listMove_II;
#pragma warning disable 0169
		static Delegate GetListMove_IIHandler ()
		{
			if (cb_listMove_II == null)
				cb_listMove_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_ListMove_II);
			return cb_listMove_II;
		}

		/// <summary>
		/// Java-to-managed entry for listMove, with the from index first and the to index second.
		/// </summary>
		static void n_ListMove_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::DropboxSync.Android.DBRecord.RecordListOps __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord.RecordListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ListMove (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_listMove_II;
			/// <summary>
			/// Moves atom at index <tt>from</tt> to index <tt>to</tt>. Atoms between <tt>from</tt>
			/// and <tt>to</tt> are shifted to fill the gap left behind by <tt>from</tt>. 
			/// 
			/// </summary>
			/// <remarks>
			///        <para>Moves atom at index <tt>from</tt> to index <tt>to</tt>. Atoms between <tt>from</tt>
			/// and <tt>to</tt> are shifted to fill the gap left behind by <tt>from</tt>. When
			/// <tt>from</tt> < <tt>to</tt>, all atoms from <tt>from + 1</tt> and up to and
			/// including <tt>to</tt> will have their index go down by one to compensate for the
			/// gap left behind. When <tt>to</tt> < <tt>from</tt> similarly the atoms between
			/// <tt>to</tt> and <tt>from - 1</t> will have their index increased by one to make room
			/// for the atom coming from <tt>from</tt>.</para>
			///      </remarks>
			/// <java-name>
			/// listMove
			/// </java-name>
			[Register ("listMove", "(II)V", "GetListMove_IIHandler")]
			public virtual void ListMove (int p0, int p1)
			{
				// p0 is the source index and p1 the destination index, in that order.
				if (id_listMove_II == IntPtr.Zero)
					id_listMove_II = JNIEnv.GetMethodID (class_ref, "listMove", "(II)V");
				// For example, moving index 1 to 3 in [a, b, c, d, e] gives [a, c, d, b, e],
				// because c and d each shift down by one.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listMove_II, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listMove", "(II)V"), new JValue (p0), new JValue (p1));
			}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to listSize.
		/// </summary>
		static Delegate cb_listSize;
#pragma warning disable 0169
		static Delegate GetListSizeHandler ()
		{
			if (cb_listSize == null)
				cb_listSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_ListSize);
			return cb_listSize;
		}

		/// <summary>
		/// Java-to-managed entry for listSize, returning the managed count as a Java int.
		/// </summary>
		static int n_ListSize (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord.RecordListOps __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord.RecordListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ListSize ();
		}
#pragma warning restore 0169

		static IntPtr id_listSize;
			/// <summary>
			/// Returns the number of atoms of this field.
			/// 
			/// </summary>
			/// <remarks>
			///        <para>Returns the number of atoms of this field.</para>
			///      </remarks>
			/// <java-name>
			/// listSize
			/// </java-name>
			[Register ("listSize", "()I", "GetListSizeHandler")]
			public virtual int ListSize ()
			{
				// The result is the atom count of the field, so valid indexes for ListDelete and
				// ListMove run from 0 to this value minus one.
				if (id_listSize == IntPtr.Zero)
					id_listSize = JNIEnv.GetMethodID (class_ref, "listSize", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_listSize);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listSize", "()I"));
			}

		/// <summary>
		/// Delegate cached on first request and reused for every later Java callback to toList.
		/// </summary>
		static Delegate cb_toList;
#pragma warning disable 0169
		static Delegate GetToListHandler ()
		{
			if (cb_toList == null)
				cb_toList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToList);
			return cb_toList;
		}

		static IntPtr n_ToList (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBRecord.RecordListOps __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRecord.RecordListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed IList returned by the override into a local JNI handle that
			// Java can use as a java.util.List.
			return JavaList<global::DropboxSync.Android.DBAtom>.ToLocalJniHandle (__this.ToList ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the virtual toList call; the non-virtual branch looks its ID up again on
		/// each call.
		/// </summary>
		static IntPtr id_toList;
			/// <summary>
			/// Converts the list into a Java <tt>List</tt>. Change notifications are
			/// propagated to the <tt>List</tt>, i.e. the <tt>List</tt> will be
			/// updated on remote changes.
			/// 
			/// 
			/// </summary>
			/// <remarks>
			///        <para>Converts the list into a Java <tt>List</tt>. Change notifications are
			/// propagated to the <tt>List</tt>, i.e. the <tt>List</tt> will be
			/// updated on remote changes.</para>
			///      </remarks>
			/// <java-name>
			/// toList
			/// </java-name>
			[Register ("toList", "()Ljava/util/List;", "GetToListHandler")]
			public virtual global::System.Collections.Generic.IList<global::DropboxSync.Android.DBAtom> ToList ()
			{
				// The result is a JavaList wrapper around the Java list rather than a managed
				// copy, so it follows the Java list's contents.
				if (id_toList == IntPtr.Zero)
					id_toList = JNIEnv.GetMethodID (class_ref, "toList", "()Ljava/util/List;");
				// TransferLocalRef lets the JavaList wrapper own, and later release, the local
				// reference returned by toList.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBAtom>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_toList), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBAtom>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
