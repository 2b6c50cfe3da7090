/*
 * Lets C# code work with the Java DbxFields record-field class, its nested enums and its
 * list-operation class by forwarding every member through JNI. Each wrapper first resolves the
 * Java class through a class_ref property. It then looks up a field or method ID once and caches
 * it in a static IntPtr, where IntPtr.Zero means not yet looked up. It turns managed arguments
 * into temporary JNI local references, calls Java, wraps the returned reference as a managed peer
 * and deletes the temporaries. Overridable members come in pairs: the public virtual method calls
 * into Java, and a static n_ callback, whose delegate a Get...Handler method builds once, lets
 * Java call back into a managed subclass override.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.IO;
using Java.Lang;

// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']"
namespace DropboxSync.Android
{
	/// <summary>
	/// Managed peer of the Java DbxFields class: it holds a handle to a Java object and maps
	/// named-field reads, writes, deletions, type queries and list access onto that object's
	/// methods. DoNotGenerateAcw means no Java callable wrapper is produced for this exact type,
	/// because the Java class already exists. Instances either wrap an object that came from Java
	/// or are made through the public constructors further down.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxFields", DoNotGenerateAcw=true)]
	public class DBFields : Java.Lang.Object {

		/// <summary>
		/// Cached JNI ID of the static long BASE_FIELD_SIZE. IntPtr.Zero means it has not been
		/// looked up; the first get or set fills it, and every later access reuses it.
		/// </summary>
		static IntPtr BASE_FIELD_SIZE_jfieldId;

	// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/field[@name='BASE_FIELD_SIZE']"
		[Register ("BASE_FIELD_SIZE")]
		public static long BaseFieldSize {
			// Reads the Java static through JNI on every access instead of keeping a managed copy,
			// so a change made on the Java side is seen at once. "J" is the JNI type code for a
			// Java long, which matches the C# long.
			get {
				if (BASE_FIELD_SIZE_jfieldId == IntPtr.Zero)
					BASE_FIELD_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BASE_FIELD_SIZE", "J");
				long __ret = JNIEnv.GetStaticLongField (class_ref, BASE_FIELD_SIZE_jfieldId);
				return __ret;
			}
			// Writes straight into the Java static field, so the new value is seen by every Java
			// and managed user of the class in the process.
			set {
				if (BASE_FIELD_SIZE_jfieldId == IntPtr.Zero)
					BASE_FIELD_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BASE_FIELD_SIZE", "J");
				JNIEnv.SetStaticField (class_ref, BASE_FIELD_SIZE_jfieldId, value);
			}
		}

		/// <summary>
		/// Wrapper for the Java enum DbxFields.AtomType. Its constants here are BOOLEAN, BYTES,
		/// DATE, DOUBLE, LONG and STRING; unlike ValueType it has no LIST constant.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxFields$AtomType", DoNotGenerateAcw=true)]
		public sealed class AtomType : Java.Lang.Enum {

			/// <summary>
			/// Cached static field ID for the BOOLEAN constant, filled by whichever accessor runs
			/// first.
			/// </summary>
			static IntPtr BOOLEAN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/field[@name='BOOLEAN']"
			[Register ("BOOLEAN")]
			public static DBFields.AtomType Boolean {
				// Fetches the constant's Java reference on each read and wraps it.
				// TransferLocalRef hands the local reference to the wrapper, which releases it, so
				// repeated reads do not fill the JNI local reference table.
				get {
					if (BOOLEAN_jfieldId == IntPtr.Zero)
						BOOLEAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOOLEAN", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BOOLEAN_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Turns the managed value into a temporary local reference, stores it in the
				// static field and then deletes the temporary. The Java field keeps its own
				// reference to the object, so deleting the temporary does not clear the field.
				set {
					if (BOOLEAN_jfieldId == IntPtr.Zero)
						BOOLEAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOOLEAN", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BOOLEAN_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Each constant keeps its own cached ID because a JNI field ID identifies one field;
			/// the BYTES accessors follow the same lazy lookup as BOOLEAN.
			/// </summary>
			static IntPtr BYTES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/field[@name='BYTES']"
			[Register ("BYTES")]
			public static DBFields.AtomType Bytes {
				// Same read path as BOOLEAN: ID lookup on first use, then a wrapped,
				// ownership-transferring read.
				get {
					if (BYTES_jfieldId == IntPtr.Zero)
						BYTES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BYTES", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BYTES_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (BYTES_jfieldId == IntPtr.Zero)
						BYTES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BYTES", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BYTES_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for DATE, shared by its getter and setter.
			/// </summary>
			static IntPtr DATE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/field[@name='DATE']"
			[Register ("DATE")]
			public static DBFields.AtomType Date {
				get {
					if (DATE_jfieldId == IntPtr.Zero)
						DATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATE", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DATE_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (DATE_jfieldId == IntPtr.Zero)
						DATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATE", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					// The temporary handle must outlive SetStaticField and is deleted only after
					// it.
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DATE_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for DOUBLE; the type string in the lookup must name
			/// DbxFields$AtomType, or JNI cannot find the field.
			/// </summary>
			static IntPtr DOUBLE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/field[@name='DOUBLE']"
			[Register ("DOUBLE")]
			public static DBFields.AtomType Double {
				get {
					if (DOUBLE_jfieldId == IntPtr.Zero)
						DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOUBLE_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (DOUBLE_jfieldId == IntPtr.Zero)
						DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DOUBLE_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for LONG.
			/// </summary>
			static IntPtr LONG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/field[@name='LONG']"
			[Register ("LONG")]
			public static DBFields.AtomType Long {
				get {
					if (LONG_jfieldId == IntPtr.Zero)
						LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LONG_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (LONG_jfieldId == IntPtr.Zero)
						LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LONG_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for STRING.
			/// </summary>
			static IntPtr STRING_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/field[@name='STRING']"
			[Register ("STRING")]
			public static DBFields.AtomType String {
				get {
					if (STRING_jfieldId == IntPtr.Zero)
						STRING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRING", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STRING_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (STRING_jfieldId == IntPtr.Zero)
						STRING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRING", "Lcom/dropbox/sync/android/DbxFields$AtomType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, STRING_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cache for the JNI class handle of DbxFields$AtomType. FindClass fills it through the
			/// ref parameter on first use and returns the cached handle afterwards, so every ID
			/// lookup in this nested type pays for the class search only once.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFields$AtomType", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType name the Java class bound here and the managed type
			/// that binds it exactly. The base Java.Lang.Object uses them, and methods compare
			/// GetType() with ThresholdType to tell whether a managed subclass is involved.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (AtomType); }
			}

			/// <summary>
			/// Cached static method ID for valueOf(String).
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$AtomType;", "")]
			public static unsafe DBFields.AtomType ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$AtomType;");
				// Builds a Java string from name, calls the static valueOf and deletes the
				// temporary string only after the result is wrapped, because Java needs the
				// argument alive during the call. Java's Enum.valueOf throws for a name that
				// matches no constant, or for null, rather than returning null.
				IntPtr native_p0 = JNIEnv.NewString (name);
				DBFields.AtomType __ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.AtomType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.AtomType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/DbxFields$AtomType;", "")]
			public static unsafe DBFields.AtomType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxFields$AtomType;");
				// values() hands back a Java array. GetArray copies it into a new managed
				// AtomType[] and releases the local array reference, so changing the managed array
				// leaves Java's constants untouched.
				return (DBFields.AtomType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (DBFields.AtomType));
			}

			/// <summary>
			/// Used when an existing Java AtomType reference is wrapped; transfer says whether the
			/// new peer takes over that reference.
			/// </summary>
			internal AtomType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Wrapper for the Java DbxFields.MemFieldListOps class, which implements the
		/// list-operation interface DBList.IListOps with clear, delete, move, size and toList.
		/// Every one of these methods can be overridden by a managed subclass, with Java reaching
		/// the override through the n_ callbacks.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxFields$MemFieldListOps", DoNotGenerateAcw=true)]
		public class MemFieldListOps : Java.Lang.Object, DropboxSync.Android.DBList.IListOps {
			/// <summary>
			/// Class handle cache for DbxFields$MemFieldListOps, kept apart from the outer class's
			/// cache because it binds a different Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFields$MemFieldListOps", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Subclasses compare against this exact type to choose the nonvirtual call path.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (MemFieldListOps); }
			}

			/// <summary>
			/// The only constructor, and it takes an existing handle, so nothing here creates a new
			/// Java MemFieldListOps. Instances come from Java, or from subclasses that chain to
			/// this constructor.
			/// </summary>
			protected MemFieldListOps (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The delegate is built once and kept in a static field. Java can then be bound to the
			/// same native entry point every time, and the field keeps the delegate from being
			/// collected while Java may still call it.
			/// </summary>
			static Delegate cb_listClear;
			static Delegate GetListClearHandler ()
			{
				if (cb_listClear == null)
					cb_listClear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ListClear);
				return cb_listClear;
			}

			/// <summary>
			/// Java calls this when listClear runs on the Java wrapper of a managed subclass. It
			/// finds the managed peer without taking ownership of the incoming reference, because
			/// Java still owns it, and forwards to the virtual method so the override runs.
			/// </summary>
			static void n_ListClear (IntPtr jnienv, IntPtr native__this)
			{
				DropboxSync.Android.DBFields.MemFieldListOps __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.MemFieldListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListClear ();
			}

			static IntPtr id_listClear;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.MemFieldListOps']/method[@name='listClear' and count(parameter)=0]"
			[Register ("listClear", "()V", "GetListClearHandler")]
			public virtual unsafe void ListClear ()
			{
				// The method ID is cached for the direct path only; the nonvirtual branch below
				// looks the ID up again on every call.
				if (id_listClear == IntPtr.Zero)
					id_listClear = JNIEnv.GetMethodID (class_ref, "listClear", "()V");
				// For an object of exactly MemFieldListOps a normal virtual JNI call is enough.
				// For a managed subclass a virtual call would land on its Java wrapper and come
				// straight back into the override, so the Java base implementation is called
				// nonvirtually instead.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listClear);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listClear", "()V"));
			}

			static Delegate cb_listDelete_I;
			static Delegate GetListDelete_IHandler ()
			{
				if (cb_listDelete_I == null)
					cb_listDelete_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ListDelete_I);
				return cb_listDelete_I;
			}

			/// <summary>
			/// The int index crosses JNI unchanged, so there is nothing to convert or release.
			/// </summary>
			static void n_ListDelete_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				DropboxSync.Android.DBFields.MemFieldListOps __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.MemFieldListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListDelete (p0);
			}

			static IntPtr id_listDelete_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.MemFieldListOps']/method[@name='listDelete' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("listDelete", "(I)V", "GetListDelete_IHandler")]
			public virtual unsafe void ListDelete (int p0)
			{
				// p0 goes to Java listDelete as is; this wrapper checks no range and leaves the
				// result to the Java implementation.
				if (id_listDelete_I == IntPtr.Zero)
					id_listDelete_I = JNIEnv.GetMethodID (class_ref, "listDelete", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listDelete_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listDelete", "(I)V"), new JValue (p0));
			}

			static Delegate cb_listMove_II;
			static Delegate GetListMove_IIHandler ()
			{
				if (cb_listMove_II == null)
					cb_listMove_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_ListMove_II);
				return cb_listMove_II;
			}

			/// <summary>
			/// Forwards both ints in the order Java supplied them, p0 and then p1.
			/// </summary>
			static void n_ListMove_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				DropboxSync.Android.DBFields.MemFieldListOps __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.MemFieldListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListMove (p0, p1);
			}

			static IntPtr id_listMove_II;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.MemFieldListOps']/method[@name='listMove' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("listMove", "(II)V", "GetListMove_IIHandler")]
			public virtual unsafe void ListMove (int p0, int p1)
			{
				// p0 and p1 become JValue ints in parameter order to match the (II)V signature;
				// swapping the two JValues would swap the Java arguments.
				if (id_listMove_II == IntPtr.Zero)
					id_listMove_II = JNIEnv.GetMethodID (class_ref, "listMove", "(II)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listMove_II, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listMove", "(II)V"), new JValue (p0), new JValue (p1));
			}

			static Delegate cb_listSize;
			static Delegate GetListSizeHandler ()
			{
				if (cb_listSize == null)
					cb_listSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_ListSize);
				return cb_listSize;
			}

			/// <summary>
			/// The override's int result goes back to Java directly as the JNI return value.
			/// </summary>
			static int n_ListSize (IntPtr jnienv, IntPtr native__this)
			{
				DropboxSync.Android.DBFields.MemFieldListOps __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.MemFieldListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ListSize ();
			}

			static IntPtr id_listSize;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.MemFieldListOps']/method[@name='listSize' and count(parameter)=0]"
			[Register ("listSize", "()I", "GetListSizeHandler")]
			public virtual unsafe int ListSize ()
			{
				// Returns the Java int from listSize with no conversion, through the same direct
				// or nonvirtual choice as the other methods.
				if (id_listSize == IntPtr.Zero)
					id_listSize = JNIEnv.GetMethodID (class_ref, "listSize", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_listSize);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listSize", "()I"));
			}

			static Delegate cb_toList;
			static Delegate GetToListHandler ()
			{
				if (cb_toList == null)
					cb_toList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToList);
				return cb_toList;
			}

			/// <summary>
			/// Converts the managed list returned by the override into a new local Java List
			/// reference, which Java takes as the return value.
			/// </summary>
			static IntPtr n_ToList (IntPtr jnienv, IntPtr native__this)
			{
				DropboxSync.Android.DBFields.MemFieldListOps __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.MemFieldListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JavaList<DropboxSync.Android.DBAtom>.ToLocalJniHandle (__this.ToList ());
			}

			static IntPtr id_toList;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.MemFieldListOps']/method[@name='toList' and count(parameter)=0]"
			[Register ("toList", "()Ljava/util/List;", "GetToListHandler")]
			public virtual unsafe global::System.Collections.Generic.IList<DropboxSync.Android.DBAtom> ToList ()
			{
				// The ID is cached for the direct path; the result is wrapped through
				// JavaList<DBAtom>, which takes over the returned local reference.
				if (id_toList == IntPtr.Zero)
					id_toList = JNIEnv.GetMethodID (class_ref, "toList", "()Ljava/util/List;");
				// FromJniHandle with TransferLocalRef presents the Java List as an IList<DBAtom>
				// and releases the local reference, so callers never release it themselves.
				if (GetType () == ThresholdType)
					return JavaList<DropboxSync.Android.DBAtom>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_toList), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<DropboxSync.Android.DBAtom>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}

		}

		/// <summary>
		/// Wrapper for the Java enum DbxFields.SubclassInit, which exposes only the NO_MEM_FIELDS
		/// constant.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxFields$SubclassInit", DoNotGenerateAcw=true)]
		public sealed class SubclassInit : Java.Lang.Enum {

			/// <summary>
			/// Cached field ID for NO_MEM_FIELDS, filled by the first get or set.
			/// </summary>
			static IntPtr NO_MEM_FIELDS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.SubclassInit']/field[@name='NO_MEM_FIELDS']"
			[Register ("NO_MEM_FIELDS")]
			public static DBFields.SubclassInit NoMemFields {
				// Reads and wraps the constant on every access, taking ownership of the local
				// reference as the other enum getters do.
				get {
					if (NO_MEM_FIELDS_jfieldId == IntPtr.Zero)
						NO_MEM_FIELDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_MEM_FIELDS", "Lcom/dropbox/sync/android/DbxFields$SubclassInit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_MEM_FIELDS_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.SubclassInit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (NO_MEM_FIELDS_jfieldId == IntPtr.Zero)
						NO_MEM_FIELDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_MEM_FIELDS", "Lcom/dropbox/sync/android/DbxFields$SubclassInit;");
					// Temporary local reference for the value, deleted once the static field holds
					// it.
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, NO_MEM_FIELDS_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Class handle cache for DbxFields$SubclassInit.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFields$SubclassInit", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SubclassInit); }
			}

			/// <summary>
			/// Wraps an existing Java SubclassInit reference; no public constructor exists because
			/// the constants come from Java.
			/// </summary>
			internal SubclassInit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Wrapper for the Java enum DbxFields.ValueType, the type GetFieldType returns. It has
		/// every AtomType constant name plus LIST, but the two enums are separate Java types, and a
		/// constant of one is not a constant of the other.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxFields$ValueType", DoNotGenerateAcw=true)]
		public sealed class ValueType : Java.Lang.Enum {

			/// <summary>
			/// Cached field ID for ValueType.BOOLEAN. It is separate from AtomType's field of the
			/// same name because the IDs belong to different classes.
			/// </summary>
			static IntPtr BOOLEAN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='BOOLEAN']"
			[Register ("BOOLEAN")]
			public static DBFields.ValueType Boolean {
				// Same read path as the AtomType getters, but the type string names
				// DbxFields$ValueType.
				get {
					if (BOOLEAN_jfieldId == IntPtr.Zero)
						BOOLEAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOOLEAN", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BOOLEAN_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (BOOLEAN_jfieldId == IntPtr.Zero)
						BOOLEAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOOLEAN", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BOOLEAN_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for ValueType.BYTES.
			/// </summary>
			static IntPtr BYTES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='BYTES']"
			[Register ("BYTES")]
			public static DBFields.ValueType Bytes {
				get {
					if (BYTES_jfieldId == IntPtr.Zero)
						BYTES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BYTES", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BYTES_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (BYTES_jfieldId == IntPtr.Zero)
						BYTES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BYTES", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BYTES_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for ValueType.DATE.
			/// </summary>
			static IntPtr DATE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='DATE']"
			[Register ("DATE")]
			public static DBFields.ValueType Date {
				get {
					if (DATE_jfieldId == IntPtr.Zero)
						DATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATE", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DATE_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (DATE_jfieldId == IntPtr.Zero)
						DATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATE", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DATE_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for ValueType.DOUBLE.
			/// </summary>
			static IntPtr DOUBLE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='DOUBLE']"
			[Register ("DOUBLE")]
			public static DBFields.ValueType Double {
				get {
					if (DOUBLE_jfieldId == IntPtr.Zero)
						DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOUBLE_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (DOUBLE_jfieldId == IntPtr.Zero)
						DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DOUBLE_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for LIST, the one ValueType constant with no AtomType counterpart.
			/// </summary>
			static IntPtr LIST_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='LIST']"
			[Register ("LIST")]
			public static DBFields.ValueType List {
				// Wraps the LIST constant, whose name matches the kind of value GetList and
				// GetOrCreateList return.
				get {
					if (LIST_jfieldId == IntPtr.Zero)
						LIST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIST", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIST_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (LIST_jfieldId == IntPtr.Zero)
						LIST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIST", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LIST_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for ValueType.LONG.
			/// </summary>
			static IntPtr LONG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='LONG']"
			[Register ("LONG")]
			public static DBFields.ValueType Long {
				get {
					if (LONG_jfieldId == IntPtr.Zero)
						LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LONG_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (LONG_jfieldId == IntPtr.Zero)
						LONG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LONG_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Cached field ID for ValueType.STRING.
			/// </summary>
			static IntPtr STRING_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/field[@name='STRING']"
			[Register ("STRING")]
			public static DBFields.ValueType String {
				get {
					if (STRING_jfieldId == IntPtr.Zero)
						STRING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRING", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STRING_jfieldId);
					return Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (STRING_jfieldId == IntPtr.Zero)
						STRING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRING", "Lcom/dropbox/sync/android/DbxFields$ValueType;");
					IntPtr __dest = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, STRING_jfieldId, __dest);
					JNIEnv.DeleteLocalRef (__dest);
				}
			}

			/// <summary>
			/// Class handle cache for DbxFields$ValueType, filled on first use.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFields$ValueType", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ValueType); }
			}

			/// <summary>
			/// Cached static method ID for ValueType.valueOf(String), separate from AtomType's
			/// because it belongs to another class.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$ValueType;", "")]
			public static unsafe DBFields.ValueType ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$ValueType;");
				// Temporary Java string for the name, deleted after the result is wrapped. As with
				// AtomType, a name that matches no constant makes the Java valueOf throw.
				IntPtr native_p0 = JNIEnv.NewString (name);
				DBFields.ValueType __ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields.ValueType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/DbxFields$ValueType;", "")]
			public static unsafe DBFields.ValueType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxFields$ValueType;");
				// Copies the Java array of constants into a new managed ValueType[]; here the
				// array holds seven entries, LIST included, against AtomType's six.
				return (DBFields.ValueType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (DBFields.ValueType));
			}

			/// <summary>
			/// Wraps an existing Java ValueType reference, for example one returned by
			/// GetFieldType.
			/// </summary>
			internal ValueType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Class handle cache for DbxFields itself, used by every ID lookup in the outer class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFields", ref java_class_handle);
			}
		}

		/// <summary>
		/// The outer class's ThresholdClass and ThresholdType drive the same direct-or-nonvirtual
		/// choice in every DBFields method below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBFields); }
		}

		/// <summary>
		/// Wraps an existing Java DbxFields reference. Java objects returned by methods in this
		/// file reach managed code through it.
		/// </summary>
		protected DBFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java constructor that takes another DbxFields.
		/// </summary>
		static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxFields_;

		/// <summary>
		/// Creates a new Java DbxFields from p0 through the Java constructor that takes a
		/// DbxFields. The base call starts the peer with no handle, so one of the paths below can
		/// set it.
		/// </summary>
		[Register (".ctor", "(Lcom/dropbox/sync/android/DbxFields;)V", "")]
		public DBFields (DropboxSync.Android.DBFields p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means this peer is being activated for an existing Java object,
			// so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the Java object must be an instance of that subclass's Java
			// callable wrapper. Creation therefore goes by the subclass type and the constructor
			// signature, which must match the Java constructor's exactly.
			if (GetType () != typeof (DBFields)) {
				// Creation is split in two steps. StartCreateInstance allocates the Java object
				// and SetHandle binds it to this peer before FinishCreateInstance runs the
				// constructor, so a callback made during construction finds this managed object.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxFields;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxFields;)V", new JValue (p0));
				return;
			}

			// Exact DBFields: the constructor ID is looked up once and a plain Java DbxFields is
			// created through the same allocate-then-construct sequence.
			if (id_ctor_Lcom_dropbox_sync_android_DbxFields_ == IntPtr.Zero)
				id_ctor_Lcom_dropbox_sync_android_DbxFields_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxFields;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxFields_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxFields_, new JValue (p0));
		}

		/// <summary>
		/// Cached ID of the Java no-argument constructor.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/constructor[@name='DbxFields' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DBFields () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The no-argument constructor follows the same three paths as the copy constructor,
			// using the "()V" signature and passing no arguments.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs its own Java wrapper instance, so it is created by type
			// rather than by the DbxFields constructor ID.
			if (GetType () != typeof (DBFields)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// First construction of an exact DBFields looks up "<init>" with signature ()V, and
			// later ones reuse the ID.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Static delegate for the deleteField callback. It is built on first request and kept so
		/// that it is not collected while Java may call it.
		/// </summary>
		static Delegate cb_deleteField_Ljava_lang_String_;
		static Delegate GetDeleteField_Ljava_lang_String_Handler ()
		{
			if (cb_deleteField_Ljava_lang_String_ == null)
				cb_deleteField_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DeleteField_Ljava_lang_String_);
			return cb_deleteField_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when deleteField runs on the Java wrapper of a managed subclass. The
		/// name is copied into a managed string without releasing Java's reference, and the
		/// DBFields the override returns goes back as a new local reference for Java to own.
		/// </summary>
		static IntPtr n_DeleteField_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.DeleteField (p0));
			return __ret;
		}

		static IntPtr id_deleteField_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='deleteField' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteField", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields;", "GetDeleteField_Ljava_lang_String_Handler")]
		public virtual unsafe DropboxSync.Android.DBFields DeleteField (string name)
		{
			// Lazily caches the deleteField method ID for the direct call path.
			if (id_deleteField_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteField_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteField", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields;");
			// Temporary Java string for the field name. It is deleted after the call on both
			// branches, because Java needs the argument alive while the method runs.
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields __ret;
			// Returns whatever DbxFields reference the Java method returns, wrapped as a managed
			// peer with its local reference taken over.
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_deleteField_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteField", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the fieldNames callback, built once.
		/// </summary>
		static Delegate cb_fieldNames;
		static Delegate GetFieldNamesHandler ()
		{
			if (cb_fieldNames == null)
				cb_fieldNames = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_FieldNames);
			return cb_fieldNames;
		}

		/// <summary>
		/// Converts the override's managed collection of names into a local Java Set reference for
		/// Java to return.
		/// </summary>
		static IntPtr n_FieldNames (IntPtr jnienv, IntPtr native__this)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<string>.ToLocalJniHandle ( __this.FieldNames ());
		}

		static IntPtr id_fieldNames;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='fieldNames' and count(parameter)=0]"
		[Register ("fieldNames", "()Ljava/util/Set;", "GetFieldNamesHandler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string> FieldNames ()
		{
			// Lazily caches the fieldNames method ID. The method takes no arguments, so there is
			// no temporary reference to delete.
			if (id_fieldNames == IntPtr.Zero)
				id_fieldNames = JNIEnv.GetMethodID (class_ref, "fieldNames", "()Ljava/util/Set;");
			// The Java Set comes back through JavaSet<string> as an ICollection<string>, and the
			// local reference passes to that wrapper.
			if (GetType () == ThresholdType)
				return JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_fieldNames), JniHandleOwnership.TransferLocalRef);
			else
				return JavaSet<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fieldNames", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate for the getBoolean callback.
		/// </summary>
		static Delegate cb_getBoolean_Ljava_lang_String_;
		static Delegate GetGetBoolean_Ljava_lang_String_Handler ()
		{
			if (cb_getBoolean_Ljava_lang_String_ == null)
				cb_getBoolean_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_GetBoolean_Ljava_lang_String_);
			return cb_getBoolean_Ljava_lang_String_;
		}

		/// <summary>
		/// Primitive results such as this bool go back to Java by value, with no reference to
		/// release.
		/// </summary>
		static bool n_GetBoolean_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.GetBoolean (p0);
			return __ret;
		}

		static IntPtr id_getBoolean_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getBoolean' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBoolean", "(Ljava/lang/String;)Z", "GetGetBoolean_Ljava_lang_String_Handler")]
		public virtual unsafe bool GetBoolean (string name)
		{
			// The name is the only argument that needs a temporary Java reference, and it is freed
			// after the boolean comes back.
			if (id_getBoolean_Ljava_lang_String_ == IntPtr.Zero)
				id_getBoolean_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getBoolean", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (name);
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_getBoolean_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoolean", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getBytes callback.
		/// </summary>
		static Delegate cb_getBytes_Ljava_lang_String_;
		static Delegate GetGetBytes_Ljava_lang_String_Handler ()
		{
			if (cb_getBytes_Ljava_lang_String_ == null)
				cb_getBytes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBytes_Ljava_lang_String_);
			return cb_getBytes_Ljava_lang_String_;
		}

		/// <summary>
		/// NewArray copies the override's byte array into a new Java byte[], which becomes Java's
		/// return value.
		/// </summary>
		static IntPtr n_GetBytes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray ( __this.GetBytes (p0));
			return __ret;
		}

		static IntPtr id_getBytes_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBytes", "(Ljava/lang/String;)[B", "GetGetBytes_Ljava_lang_String_Handler")]
		public virtual unsafe byte[] GetBytes (string name)
		{
			// Lazily caches the getBytes method ID, whose "[B" return type is a Java byte array.
			if (id_getBytes_Ljava_lang_String_ == IntPtr.Zero)
				id_getBytes_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getBytes", "(Ljava/lang/String;)[B");
			IntPtr native_p0 = JNIEnv.NewString (name);
			byte[] __ret;
			// GetArray copies the Java byte[] into a new managed array and frees the local
			// reference. The result is a copy, so writing to it does not change the field in Java.
			if (GetType () == ThresholdType)
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getBytes_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBytes", "(Ljava/lang/String;)[B"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getDate callback.
		/// </summary>
		static Delegate cb_getDate_Ljava_lang_String_;
		static Delegate GetGetDate_Ljava_lang_String_Handler ()
		{
			if (cb_getDate_Ljava_lang_String_ == null)
				cb_getDate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDate_Ljava_lang_String_);
			return cb_getDate_Ljava_lang_String_;
		}

		/// <summary>
		/// Wraps nothing new: the override's Java.Util.Date is already a peer, so only a local
		/// reference to it is handed to Java.
		/// </summary>
		static IntPtr n_GetDate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.GetDate (p0));
			return __ret;
		}

		static IntPtr id_getDate_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getDate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getDate", "(Ljava/lang/String;)Ljava/util/Date;", "GetGetDate_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Util.Date GetDate (string name)
		{
			// Returns a Java.Util.Date peer, not a System.DateTime; any conversion is up to the
			// caller.
			if (id_getDate_Ljava_lang_String_ == IntPtr.Zero)
				id_getDate_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getDate", "(Ljava/lang/String;)Ljava/util/Date;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			global::Java.Util.Date __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getDate_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDate", "(Ljava/lang/String;)Ljava/util/Date;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getDouble callback.
		/// </summary>
		static Delegate cb_getDouble_Ljava_lang_String_;
		static Delegate GetGetDouble_Ljava_lang_String_Handler ()
		{
			if (cb_getDouble_Ljava_lang_String_ == null)
				cb_getDouble_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, double>) n_GetDouble_Ljava_lang_String_);
			return cb_getDouble_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards the name and returns the override's double to Java by value.
		/// </summary>
		static double n_GetDouble_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			double __ret = __this.GetDouble (p0);
			return __ret;
		}

		static IntPtr id_getDouble_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getDouble' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getDouble", "(Ljava/lang/String;)D", "GetGetDouble_Ljava_lang_String_Handler")]
		public virtual unsafe double GetDouble (string name)
		{
			// Only the name string needs releasing; the double comes back by value.
			if (id_getDouble_Ljava_lang_String_ == IntPtr.Zero)
				id_getDouble_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getDouble", "(Ljava/lang/String;)D");
			IntPtr native_p0 = JNIEnv.NewString (name);
			double __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallDoubleMethod  (Handle, id_getDouble_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDouble", "(Ljava/lang/String;)D"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getFieldType callback.
		/// </summary>
		static Delegate cb_getFieldType_Ljava_lang_String_;
		static Delegate GetGetFieldType_Ljava_lang_String_Handler ()
		{
			if (cb_getFieldType_Ljava_lang_String_ == null)
				cb_getFieldType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFieldType_Ljava_lang_String_);
			return cb_getFieldType_Ljava_lang_String_;
		}

		/// <summary>
		/// Hands the override's ValueType back to Java as a local reference to the enum constant.
		/// </summary>
		static IntPtr n_GetFieldType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.GetFieldType (p0));
			return __ret;
		}

		static IntPtr id_getFieldType_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getFieldType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFieldType", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$ValueType;", "GetGetFieldType_Ljava_lang_String_Handler")]
		public virtual unsafe DropboxSync.Android.DBFields.ValueType GetFieldType (string name)
		{
			// The result is one of the ValueType constants, wrapped from the Java reference Java
			// returns.
			if (id_getFieldType_Ljava_lang_String_ == IntPtr.Zero)
				id_getFieldType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFieldType", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$ValueType;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields.ValueType __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (JNIEnv.CallObjectMethod  (Handle, id_getFieldType_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields.ValueType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFieldType", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields$ValueType;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getList callback.
		/// </summary>
		static Delegate cb_getList_Ljava_lang_String_;
		static Delegate GetGetList_Ljava_lang_String_Handler ()
		{
			if (cb_getList_Ljava_lang_String_ == null)
				cb_getList_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetList_Ljava_lang_String_);
			return cb_getList_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the override's DBList to Java through a fresh local reference.
		/// </summary>
		static IntPtr n_GetList_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.GetList (p0));
			return __ret;
		}

		static IntPtr id_getList_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getList' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getList", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;", "GetGetList_Ljava_lang_String_Handler")]
		public virtual unsafe DropboxSync.Android.DBList GetList (string name)
		{
			// Returns a DBList peer wrapping the Java list object; operations on the list then go
			// through DBList, not through this class.
			if (id_getList_Ljava_lang_String_ == IntPtr.Zero)
				id_getList_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getList", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBList __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBList> (JNIEnv.CallObjectMethod  (Handle, id_getList_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBList> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getList", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getLong_Ljava_lang_String_;
		static Delegate GetGetLong_Ljava_lang_String_Handler ()
		{
			if (cb_getLong_Ljava_lang_String_ == null)
				cb_getLong_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long>) n_GetLong_Ljava_lang_String_);
			return cb_getLong_Ljava_lang_String_;
		}

		static long n_GetLong_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetLong (p0);
			return __ret;
		}

		static IntPtr id_getLong_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getLong' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getLong", "(Ljava/lang/String;)J", "GetGetLong_Ljava_lang_String_Handler")]
		public virtual unsafe long GetLong (string name)
		{
			if (id_getLong_Ljava_lang_String_ == IntPtr.Zero)
				id_getLong_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getLong", "(Ljava/lang/String;)J");
			IntPtr native_p0 = JNIEnv.NewString (name);
			long __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallLongMethod  (Handle, id_getLong_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLong", "(Ljava/lang/String;)J"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getOrCreateList callback.
		/// </summary>
		static Delegate cb_getOrCreateList_Ljava_lang_String_;
		static Delegate GetGetOrCreateList_Ljava_lang_String_Handler ()
		{
			if (cb_getOrCreateList_Ljava_lang_String_ == null)
				cb_getOrCreateList_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetOrCreateList_Ljava_lang_String_);
			return cb_getOrCreateList_Ljava_lang_String_;
		}

		/// <summary>
		/// Same shape as the getList callback, forwarding to GetOrCreateList instead.
		/// </summary>
		static IntPtr n_GetOrCreateList_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.GetOrCreateList (p0));
			return __ret;
		}

		static IntPtr id_getOrCreateList_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getOrCreateList' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOrCreateList", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;", "GetGetOrCreateList_Ljava_lang_String_Handler")]
		public virtual unsafe DropboxSync.Android.DBList GetOrCreateList (string name)
		{
			// Same JNI sequence as GetList; only the Java method name and its ID differ.
			if (id_getOrCreateList_Ljava_lang_String_ == IntPtr.Zero)
				id_getOrCreateList_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getOrCreateList", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBList __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBList> (JNIEnv.CallObjectMethod  (Handle, id_getOrCreateList_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBList> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOrCreateList", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the getString callback.
		/// </summary>
		static Delegate cb_getString_Ljava_lang_String_;
		static Delegate GetGetString_Ljava_lang_String_Handler ()
		{
			if (cb_getString_Ljava_lang_String_ == null)
				cb_getString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetString_Ljava_lang_String_);
			return cb_getString_Ljava_lang_String_;
		}

		/// <summary>
		/// NewString turns the override's managed result into a Java string local reference that
		/// Java takes as the return value.
		/// </summary>
		static IntPtr n_GetString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString ( __this.GetString (p0));
			return __ret;
		}

		static IntPtr id_getString_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler")]
		public virtual unsafe string GetString (string name)
		{
			// Lazily caches the getString method ID, which takes and returns a java.lang.String.
			if (id_getString_Ljava_lang_String_ == IntPtr.Zero)
				id_getString_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getString", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			string __ret;
			// GetString with TransferLocalRef copies the Java result into a managed string and
			// frees the local reference in one step.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getString_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getString", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the hasField callback.
		/// </summary>
		static Delegate cb_hasField_Ljava_lang_String_;
		static Delegate GetHasField_Ljava_lang_String_Handler ()
		{
			if (cb_hasField_Ljava_lang_String_ == null)
				cb_hasField_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasField_Ljava_lang_String_);
			return cb_hasField_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the name, asks the managed override and returns its bool to Java.
		/// </summary>
		static bool n_HasField_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HasField (p0);
			return __ret;
		}

		static IntPtr id_hasField_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='hasField' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("hasField", "(Ljava/lang/String;)Z", "GetHasField_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasField (string name)
		{
			// Releases the name string after the boolean result arrives, on whichever branch ran.
			if (id_hasField_Ljava_lang_String_ == IntPtr.Zero)
				id_hasField_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "hasField", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (name);
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_hasField_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasField", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached ID of the static isValidFieldName method.
		/// </summary>
		static IntPtr id_isValidFieldName_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='isValidFieldName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isValidFieldName", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidFieldName (string name)
		{
			// A static Java method cannot be overridden from managed code, so there is no
			// callback, no handler and no direct-or-nonvirtual branch, only a plain static call on
			// the class.
			if (id_isValidFieldName_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidFieldName_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isValidFieldName", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (name);
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidFieldName_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Each Set overload has its own delegate, callback and cached ID, because Java tells the
		/// overloads apart only by signature, here (Ljava/lang/String;Z).
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Z;
		static Delegate GetSet_Ljava_lang_String_ZHandler ()
		{
			if (cb_set_Ljava_lang_String_Z == null)
				cb_set_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_Set_Ljava_lang_String_Z);
			return cb_set_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The bool arrives as a JNI boolean and is passed to the override unchanged.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_name, bool value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, value));
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("set", "(Ljava/lang/String;Z)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_ZHandler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, bool value)
		{
			// Lazily caches the ID of the boolean set overload; every Set returns a DbxFields, so
			// calls can be chained.
			if (id_set_Ljava_lang_String_Z == IntPtr.Zero)
				id_set_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Z)Lcom/dropbox/sync/android/DbxFields;");
			// Only the name needs a temporary Java reference; the bool travels inside its JValue.
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_Z, new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;Z)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the byte-array set callback.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_arrayB;
		static Delegate GetSet_Ljava_lang_String_arrayBHandler ()
		{
			if (cb_set_Ljava_lang_String_arrayB == null)
				cb_set_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_arrayB);
			return cb_set_Ljava_lang_String_arrayB;
		}

		/// <summary>
		/// Copies Java's array into a managed byte[] and runs the override. It then copies the
		/// managed array back into the Java array, so edits the override makes to its argument
		/// reach the Java caller; the copy-back is skipped when the array is null.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_value, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, p1));
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_value);
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_arrayB;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("set", "(Ljava/lang/String;[B)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_arrayBHandler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, byte[] value)
		{
			// Lazily caches the ID of the byte-array set overload, signature
			// (Ljava/lang/String;[B).
			if (id_set_Ljava_lang_String_arrayB == IntPtr.Zero)
				id_set_Ljava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;[B)Lcom/dropbox/sync/android/DbxFields;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			// NewArray copies value into a new Java byte[]. For value {1, 2, 3} Java receives its
			// own array [1, 2, 3], separate from the managed one.
			IntPtr native_p1 = JNIEnv.NewArray (value);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_arrayB, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;[B)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			// After the call CopyArray copies the Java array back into value, so a change Java
			// made to its argument shows in the caller's array. The copy-back and the deletion of
			// the array reference both run only when value is non-null.
			if (value != null) {
				JNIEnv.CopyArray (native_p1, value);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			return __ret;
		}

		/// <summary>
		/// Static delegate for the DBList set callback.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_;
		static Delegate GetSet_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_Handler ()
		{
			if (cb_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_ == null)
				cb_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_);
			return cb_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_;
		}

		/// <summary>
		/// The incoming list reference is wrapped without taking ownership, because Java still owns
		/// it.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			DropboxSync.Android.DBList p1 = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBList> (native_value, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, p1));
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.dropbox.sync.android.DbxList']]"
		[Register ("set", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxList;)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_Handler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, DropboxSync.Android.DBList value)
		{
			// Lazily caches the ID of the DBList set overload.
			if (id_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_ == IntPtr.Zero)
				id_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxList;)Lcom/dropbox/sync/android/DbxFields;");
			// value is already a Java peer, so its JValue carries the existing handle. Only the
			// name needs a temporary reference, and it is the only one deleted.
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_Lcom_dropbox_sync_android_DbxList_, new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;Lcom/dropbox/sync/android/DbxList;)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the double set callback.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_D;
		static Delegate GetSet_Ljava_lang_String_DHandler ()
		{
			if (cb_set_Ljava_lang_String_D == null)
				cb_set_Ljava_lang_String_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, double, IntPtr>) n_Set_Ljava_lang_String_D);
			return cb_set_Ljava_lang_String_D;
		}

		/// <summary>
		/// The double arrives by value and is forwarded to the Set(string, double) override.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_D (IntPtr jnienv, IntPtr native__this, IntPtr native_name, double value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, value));
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_D;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='double']]"
		[Register ("set", "(Ljava/lang/String;D)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_DHandler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, double value)
		{
			// (Ljava/lang/String;D) selects the Java double overload. In C#, a float argument
			// binds here, while an int argument binds to the long overload, because int converts
			// to long better than to double.
			if (id_set_Ljava_lang_String_D == IntPtr.Zero)
				id_set_Ljava_lang_String_D = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;D)Lcom/dropbox/sync/android/DbxFields;");
			// Temporary name string, freed after the call; the double needs no cleanup.
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_D, new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;D)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the string set callback.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetSet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_set_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_set_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_lang_String_);
			return cb_set_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are copied into managed strings without releasing Java's references, since
		/// Java owns them.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, p1));
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("set", "(Ljava/lang/String;Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, string value)
		{
			// Lazily caches the ID of the string set overload.
			if (id_set_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_set_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			// name and value each become a temporary Java string, and both are deleted after the
			// call, so two local references exist only for its duration.
			IntPtr native_p1 = JNIEnv.NewString (value);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the Date set callback.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Ljava_util_Date_;
		static Delegate GetSet_Ljava_lang_String_Ljava_util_Date_Handler ()
		{
			if (cb_set_Ljava_lang_String_Ljava_util_Date_ == null)
				cb_set_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_util_Date_);
			return cb_set_Ljava_lang_String_Ljava_util_Date_;
		}

		/// <summary>
		/// The Java Date is wrapped as a Java.Util.Date peer without taking ownership, then handed
		/// to the override.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Date p1 = global::Java.Lang.Object.GetObject<Java.Util.Date> (native_value, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, p1));
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_Ljava_util_Date_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date']]"
		[Register ("set", "(Ljava/lang/String;Ljava/util/Date;)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_Ljava_util_Date_Handler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, global::Java.Util.Date value)
		{
			// Lazily caches the ID of the Date set overload. The Date is passed by its existing
			// handle, so only the name is released afterwards.
			if (id_set_Ljava_lang_String_Ljava_util_Date_ == IntPtr.Zero)
				id_set_Ljava_lang_String_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Ljava/util/Date;)Lcom/dropbox/sync/android/DbxFields;");
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_Ljava_util_Date_, new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;Ljava/util/Date;)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the long set callback.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_J;
		static Delegate GetSet_Ljava_lang_String_JHandler ()
		{
			if (cb_set_Ljava_lang_String_J == null)
				cb_set_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_Set_Ljava_lang_String_J);
			return cb_set_Ljava_lang_String_J;
		}

		/// <summary>
		/// The long arrives by value and goes to the Set(string, long) override.
		/// </summary>
		static IntPtr n_Set_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_name, long value)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (p0, value));
			return __ret;
		}

		static IntPtr id_set_Ljava_lang_String_J;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[Register ("set", "(Ljava/lang/String;J)Lcom/dropbox/sync/android/DbxFields;", "GetSet_Ljava_lang_String_JHandler")]
		public virtual unsafe DropboxSync.Android.DBFields Set (string name, long value)
		{
			// "J" is the JNI code for a Java long; a C# int argument such as 5 resolves to this
			// overload and is widened to 5L.
			if (id_set_Ljava_lang_String_J == IntPtr.Zero)
				id_set_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;J)Lcom/dropbox/sync/android/DbxFields;");
			// Temporary name string, freed once the call returns.
			IntPtr native_p0 = JNIEnv.NewString (name);
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_set_Ljava_lang_String_J, new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Ljava/lang/String;J)Lcom/dropbox/sync/android/DbxFields;"), new JValue (native_p0), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate for the setAll callback.
		/// </summary>
		static Delegate cb_setAll_Lcom_dropbox_sync_android_DbxFields_;
		static Delegate GetSetAll_Lcom_dropbox_sync_android_DbxFields_Handler ()
		{
			if (cb_setAll_Lcom_dropbox_sync_android_DbxFields_ == null)
				cb_setAll_Lcom_dropbox_sync_android_DbxFields_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAll_Lcom_dropbox_sync_android_DbxFields_);
			return cb_setAll_Lcom_dropbox_sync_android_DbxFields_;
		}

		/// <summary>
		/// Wraps both the receiver and the source fields object without taking ownership, then
		/// forwards to SetAll.
		/// </summary>
		static IntPtr n_SetAll_Lcom_dropbox_sync_android_DbxFields_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fields)
		{
			DropboxSync.Android.DBFields __this = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			DropboxSync.Android.DBFields p0 = global::Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (native_fields, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetAll (p0));
			return __ret;
		}

		static IntPtr id_setAll_Lcom_dropbox_sync_android_DbxFields_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFields']/method[@name='setAll' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFields']]"
		[Register ("setAll", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxFields;", "GetSetAll_Lcom_dropbox_sync_android_DbxFields_Handler")]
		public virtual unsafe DropboxSync.Android.DBFields SetAll (DropboxSync.Android.DBFields fields)
		{
			// Lazily caches the setAll method ID. fields goes by its existing handle, so no local
			// reference is created, and unlike the string-taking methods there is nothing to
			// delete after the call.
			if (id_setAll_Lcom_dropbox_sync_android_DbxFields_ == IntPtr.Zero)
				id_setAll_Lcom_dropbox_sync_android_DbxFields_ = JNIEnv.GetMethodID (class_ref, "setAll", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxFields;");
			DBFields __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallObjectMethod  (Handle, id_setAll_Lcom_dropbox_sync_android_DbxFields_, new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<DropboxSync.Android.DBFields> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAll", "(Lcom/dropbox/sync/android/DbxFields;)Lcom/dropbox/sync/android/DbxFields;"), new JValue (fields)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

	}
}
