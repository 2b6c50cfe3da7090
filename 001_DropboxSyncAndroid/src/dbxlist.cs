/*
 * Exposes the Java list class DbxList to managed code as DBList and forwards each property and
 * method over JNI. Java can also call back into managed overrides. Every forwarded member follows
 * one pattern. A static method ID is looked up once on class_ref. The call then dispatches
 * virtually when the object is exactly a DBList, or nonvirtually to the Java base method when it
 * is a managed subclass. Each overridable member has a GetXHandler/n_X pair named in its Register
 * attribute, so Java calls on a subclass reach the managed override. Strings and byte arrays are
 * copied into temporary Java objects whose local references are released after the call, and
 * returned objects are wrapped with TransferLocalRef. The nested IListOps interface, its invoker
 * and MemListOps apply the same scheme to list operations.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System.Collections.Generic;

namespace DropboxSync.Android
{
	/// <summary>
	/// Managed peer of the Java class named in the Register attribute. DoNotGenerateAcw means no
	/// Java wrapper class is emitted for DBList itself, because the Java class already exists.
	/// Managed subclasses do get one, and the constructors and forwarded members detect them by
	/// comparing GetType() with typeof(DBList).
	/// </summary>
	[Register ("com/dropbox/sync/android/DbxList", DoNotGenerateAcw=true)]
	public class DBList : Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI field ID for the Java static BASE_ITEM_SIZE. It stays zero until BaseItemSize
		/// is first touched, and after that the getter and setter both reuse it.
		/// </summary>
		static IntPtr BASE_ITEM_SIZE_jfieldId;
		/// <summary>
		/// Every read and write goes straight to the Java static field, so nothing is cached on the
		/// managed side. A set is seen by all Java code that reads the field. "J" is the JNI type
		/// code for a 64-bit Java long, matching C# long.
		/// </summary>
		[Register ("BASE_ITEM_SIZE")]
		public static long BaseItemSize {
			get {
				// Both accessors share the same lazy lookup. Two threads racing here only repeat
				// the lookup, which yields the same ID for the same class and field.
				if (BASE_ITEM_SIZE_jfieldId == IntPtr.Zero)
					BASE_ITEM_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BASE_ITEM_SIZE", "J");
				return JNIEnv.GetStaticLongField (class_ref, BASE_ITEM_SIZE_jfieldId);
			}
			set {
				if (BASE_ITEM_SIZE_jfieldId == IntPtr.Zero)
					BASE_ITEM_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BASE_ITEM_SIZE", "J");
				JNIEnv.SetStaticField(class_ref, BASE_ITEM_SIZE_jfieldId, value);
			}
		}

		/// <summary>
		/// Holds the class reference that JNIEnv.FindClass stores on first use of class_ref.
		/// Passing it by ref lets later calls return the stored reference instead of searching for
		/// the class again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Class every static method and field ID in DBList is looked up on; it is also returned as
		/// ThresholdClass for the nonvirtual dispatch path.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxList", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between the Java class and managed
		/// code. When GetType() equals ThresholdType, the object is a plain DBList and methods
		/// dispatch virtually. Otherwise it is a managed subclass, and methods call
		/// ThresholdClass's implementation nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each forwarded member compares this against GetType(). Suppose a subclass overrides Add
		/// and calls base.Add. Without the nonvirtual path, Java's virtual dispatch would route
		/// that base call back into the override and recurse without end.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBList); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, such as a list returned
		/// from Add or Move. transfer says whether the wrapper takes over the given reference or
		/// keeps its own.
		/// </summary>
		protected DBList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the Java constructor that takes another DbxList. It is only used when the
		/// object being built is exactly a DBList, not a subclass.
		/// </summary>
		static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxList_;
		/// <summary>
		/// Creates a new Java list from p0 by passing p0's handle as the single constructor
		/// argument through JValue.
		/// </summary>
		[Register (".ctor", "(Lcom/dropbox/sync/android/DbxList;)V", "")]
		public DBList (DBList p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists and this managed peer is being
			// attached to it. Creating a second Java object here would leave the first without its
			// peer.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, creation goes by the managed type, so the subclass's own
			// Java wrapper class is instantiated instead of DbxList. The signature string is
			// resolved on that class at call time rather than through the cached ID.
			if (GetType () != typeof (DBList)) {
				// StartCreateInstance allocates the Java object, and SetHandle takes ownership of
				// the returned local reference before FinishCreateInstance runs the Java
				// constructor. As a result, the peer is already bound when the constructor body
				// executes.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxList;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxList;)V", new JValue (p0));
				return;
			}

			// Plain DBList path: the constructor ID is looked up once and reused for every later
			// instance.
			if (id_ctor_Lcom_dropbox_sync_android_DbxList_ == IntPtr.Zero)
				id_ctor_Lcom_dropbox_sync_android_DbxList_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxList;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxList_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxList_, new JValue (p0));
		}

		/// <summary>
		/// Cached ID of the no-argument Java constructor, filled in on the first plain DBList
		/// created this way.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates an empty Java list through the no-argument constructor, with the same three-way
		/// choice as the copy constructor: existing handle, subclass, or plain DBList.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public DBList () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer built around an existing Java object keeps that object and returns without
			// allocating another.
			if (Handle != IntPtr.Zero)
				return;

			// The subclass path mirrors the copy constructor's, with the "()V" signature and no
			// arguments passed.
			if (GetType () != typeof (DBList)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Delegate built once by GetIsEmptyHandler and kept in this static field, so it stays
		/// reachable for as long as Java may call through it.
		/// </summary>
		static Delegate cb_isEmpty;
#pragma warning disable 0169
		static Delegate GetIsEmptyHandler ()
		{
			if (cb_isEmpty == null)
				cb_isEmpty = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmpty);
			return cb_isEmpty;
		}

		/// <summary>
		/// Entry point Java uses for isEmpty on a managed subclass. It finds the managed peer for
		/// native__this with DoNotTransfer, because Java still owns that reference, and returns its
		/// IsEmpty, which may be an override.
		/// </summary>
		static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEmpty;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for isEmpty. The nonvirtual branch does not use it and instead looks
		/// the ID up on ThresholdClass on every call.
		/// </summary>
		static IntPtr id_isEmpty;
		/// <summary>
		/// Asks the Java object whether it holds any items. The answer comes from Java's isEmpty
		/// and is not derived from Size().
		/// </summary>
		public virtual unsafe bool IsEmpty {
			[Register ("isEmpty", "()Z", "GetIsEmptyHandler")]
			get {
				if (id_isEmpty == IntPtr.Zero)
					id_isEmpty = JNIEnv.GetMethodID (class_ref, "isEmpty", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isEmpty);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEmpty", "()Z"));
			}
		}

		/// <summary>
		/// Cached callback delegate for add(boolean), created on first request by GetAdd_ZHandler.
		/// </summary>
		static Delegate cb_add_Z;
#pragma warning disable 0169
		static Delegate GetAdd_ZHandler ()
		{
			if (cb_add_Z == null)
				cb_add_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_Add_Z);
			return cb_add_Z;
		}

		/// <summary>
		/// Java-to-managed bridge for add(boolean). The managed Add result is turned into a new
		/// local reference, which Java receives as the method's return value.
		/// </summary>
		static IntPtr n_Add_Z (IntPtr jnienv, IntPtr native__this, bool elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Add (elem));
		}
#pragma warning restore 0169

		static IntPtr id_add_Z;
		/// <summary>
		/// Appends a boolean item and returns the DBList the Java method hands back, so calls can
		/// be chained. The result is wrapped with TransferLocalRef, so the wrapper owns and later
		/// frees that local reference.
		/// </summary>
		[Register ("add", "(Z)Lcom/dropbox/sync/android/DbxList;", "GetAdd_ZHandler")]
		public virtual unsafe DBList Add (bool elem)
		{
			if (id_add_Z == IntPtr.Zero)
				id_add_Z = JNIEnv.GetMethodID (class_ref, "add", "(Z)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_Z, new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(Z)Lcom/dropbox/sync/android/DbxList;"), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_add_arrayB;
#pragma warning disable 0169
		static Delegate GetAdd_arrayBHandler ()
		{
			if (cb_add_arrayB == null)
				cb_add_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Add_arrayB);
			return cb_add_arrayB;
		}

		/// <summary>
		/// When Java calls add(byte[]) on a managed subclass, the Java array is copied into a
		/// managed byte[] and the override runs. The managed array is then copied back, so byte
		/// changes made by the override reach the Java array. A null Java array gives a null elem
		/// and skips the copy-back.
		/// </summary>
		static IntPtr n_Add_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] elem = (byte[])JNIEnv.GetArray (native_elem, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (elem));
			if (elem != null)
				JNIEnv.CopyArray (elem, native_elem);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_add_arrayB;
		/// <summary>
		/// Appends a byte-array item. Java cannot read the managed array directly, so the bytes are
		/// first copied into a new Java array. For example, new byte[]{1,2,3} becomes a
		/// three-element Java byte[].
		/// </summary>
		[Register ("add", "([B)Lcom/dropbox/sync/android/DbxList;", "GetAdd_arrayBHandler")]
		public virtual unsafe DBList Add (byte[] elem)
		{
			if (id_add_arrayB == IntPtr.Zero)
				id_add_arrayB = JNIEnv.GetMethodID (class_ref, "add", "([B)Lcom/dropbox/sync/android/DbxList;");
			// native_elem is a local reference created here and owned by this method until it is
			// released below.
			IntPtr native_elem = JNIEnv.NewArray (elem);
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_arrayB, new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "([B)Lcom/dropbox/sync/android/DbxList;"), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			// After the call, the Java array is copied back into elem, so any change Java made to
			// the bytes shows in the caller's array. The local reference is released only after
			// that copy; both steps are skipped when elem is null.
			if (elem != null) {
				JNIEnv.CopyArray (native_elem, elem);
				JNIEnv.DeleteLocalRef (native_elem);
			}
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for add(double).
		/// </summary>
		static Delegate cb_add_D;
#pragma warning disable 0169
		static Delegate GetAdd_DHandler ()
		{
			if (cb_add_D == null)
				cb_add_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Add_D);
			return cb_add_D;
		}

		/// <summary>
		/// Bridge for add(double): passes Java's double to the managed Add and returns a fresh
		/// local reference to the resulting list.
		/// </summary>
		static IntPtr n_Add_D (IntPtr jnienv, IntPtr native__this, double elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Add (elem));
		}
#pragma warning restore 0169

		static IntPtr id_add_D;
		/// <summary>
		/// Appends a double item. A C# double and a Java double are both 64-bit IEEE values, so
		/// JValue passes the value without conversion.
		/// </summary>
		[Register ("add", "(D)Lcom/dropbox/sync/android/DbxList;", "GetAdd_DHandler")]
		public virtual unsafe DBList Add (double elem)
		{
			if (id_add_D == IntPtr.Zero)
				id_add_D = JNIEnv.GetMethodID (class_ref, "add", "(D)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_D, new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(D)Lcom/dropbox/sync/android/DbxList;"), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for the positional add(int, boolean).
		/// </summary>
		static Delegate cb_add_IZ;
#pragma warning disable 0169
		static Delegate GetAdd_IZHandler ()
		{
			if (cb_add_IZ == null)
				cb_add_IZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool, IntPtr>) n_Add_IZ);
			return cb_add_IZ;
		}

		/// <summary>
		/// Forwards index and elem unchanged to the managed Add(int, bool).
		/// </summary>
		static IntPtr n_Add_IZ (IntPtr jnienv, IntPtr native__this, int index, bool elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Add (index, elem));
		}
#pragma warning restore 0169

		static IntPtr id_add_IZ;
		/// <summary>
		/// Inserts a boolean at index. The JValue arguments follow the "(IZ)" signature order, with
		/// index first. Range checks on index are left to the Java method.
		/// </summary>
		[Register ("add", "(IZ)Lcom/dropbox/sync/android/DbxList;", "GetAdd_IZHandler")]
		public virtual unsafe DBList Add (int index, bool elem)
		{
			if (id_add_IZ == IntPtr.Zero)
				id_add_IZ = JNIEnv.GetMethodID (class_ref, "add", "(IZ)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_IZ, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(IZ)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for the positional add(int, byte[]).
		/// </summary>
		static Delegate cb_add_IarrayB;
#pragma warning disable 0169
		static Delegate GetAdd_IarrayBHandler ()
		{
			if (cb_add_IarrayB == null)
				cb_add_IarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Add_IarrayB);
			return cb_add_IarrayB;
		}

		/// <summary>
		/// Same copy-in, call, copy-back sequence as n_Add_arrayB, with index passed through
		/// unchanged.
		/// </summary>
		static IntPtr n_Add_IarrayB (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] elem = (byte[])JNIEnv.GetArray (native_elem, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (index, elem));
			if (elem != null)
				JNIEnv.CopyArray (elem, native_elem);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_add_IarrayB;
		[Register ("add", "(I[B)Lcom/dropbox/sync/android/DbxList;", "GetAdd_IarrayBHandler")]
		public virtual unsafe DBList Add (int index, byte[] elem)
		{
			if (id_add_IarrayB == IntPtr.Zero)
				id_add_IarrayB = JNIEnv.GetMethodID (class_ref, "add", "(I[B)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_elem = JNIEnv.NewArray (elem);
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_IarrayB, new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(I[B)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			if (elem != null) {
				JNIEnv.CopyArray (native_elem, elem);
				JNIEnv.DeleteLocalRef (native_elem);
			}
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for the positional add(int, double).
		/// </summary>
		static Delegate cb_add_ID;
#pragma warning disable 0169
		static Delegate GetAdd_IDHandler ()
		{
			if (cb_add_ID == null)
				cb_add_ID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, double, IntPtr>) n_Add_ID);
			return cb_add_ID;
		}

		static IntPtr n_Add_ID (IntPtr jnienv, IntPtr native__this, int index, double elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Add (index, elem));
		}
#pragma warning restore 0169

		static IntPtr id_add_ID;
		/// <summary>
		/// Inserts a double at index, passing index then elem as the "(ID)" signature expects.
		/// </summary>
		[Register ("add", "(ID)Lcom/dropbox/sync/android/DbxList;", "GetAdd_IDHandler")]
		public virtual unsafe DBList Add (int index, double elem)
		{
			if (id_add_ID == IntPtr.Zero)
				id_add_ID = JNIEnv.GetMethodID (class_ref, "add", "(ID)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_ID, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(ID)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for the positional add(int, String).
		/// </summary>
		static Delegate cb_add_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAdd_ILjava_lang_String_Handler ()
		{
			if (cb_add_ILjava_lang_String_ == null)
				cb_add_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Add_ILjava_lang_String_);
			return cb_add_ILjava_lang_String_;
		}

		/// <summary>
		/// Java passes a string reference it still owns, so GetString converts it with
		/// DoNotTransfer and leaves that reference alone. Only the returned list gets a new local
		/// reference for Java.
		/// </summary>
		static IntPtr n_Add_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string elem = JNIEnv.GetString (native_elem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (index, elem));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_add_ILjava_lang_String_;
		/// <summary>
		/// Inserts a string at index. The managed string becomes a new Java string local reference
		/// that lives only for the duration of the call.
		/// </summary>
		[Register ("add", "(ILjava/lang/String;)Lcom/dropbox/sync/android/DbxList;", "GetAdd_ILjava_lang_String_Handler")]
		public virtual unsafe DBList Add (int index, string elem)
		{
			if (id_add_ILjava_lang_String_ == IntPtr.Zero)
				id_add_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "add", "(ILjava/lang/String;)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_elem = JNIEnv.NewString (elem);
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_ILjava_lang_String_, new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(ILjava/lang/String;)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			// Released right after the call on both dispatch paths, so repeated calls in a loop do
			// not accumulate local references. Unlike the byte-array overloads, nothing is copied
			// back, because Java strings cannot be modified.
			JNIEnv.DeleteLocalRef (native_elem);
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for the positional add(int, Date).
		/// </summary>
		static Delegate cb_add_ILjava_util_Date_;
#pragma warning disable 0169
		static Delegate GetAdd_ILjava_util_Date_Handler ()
		{
			if (cb_add_ILjava_util_Date_ == null)
				cb_add_ILjava_util_Date_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Add_ILjava_util_Date_);
			return cb_add_ILjava_util_Date_;
		}

		/// <summary>
		/// The Java Date is not converted. GetObject finds or creates a managed Java.Util.Date peer
		/// for the same Java object, so the override works on the Java value itself.
		/// </summary>
		static IntPtr n_Add_ILjava_util_Date_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Util.Date elem = global::Java.Lang.Object.GetObject<Java.Util.Date> (native_elem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (index, elem));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_add_ILjava_util_Date_;
		/// <summary>
		/// Inserts a date at index. elem is already a Java object, so its existing handle goes
		/// straight through JValue, and no temporary reference needs releasing afterwards.
		/// </summary>
		[Register ("add", "(ILjava/util/Date;)Lcom/dropbox/sync/android/DbxList;", "GetAdd_ILjava_util_Date_Handler")]
		public virtual unsafe DBList Add (int index, Java.Util.Date elem)
		{
			if (id_add_ILjava_util_Date_ == IntPtr.Zero)
				id_add_ILjava_util_Date_ = JNIEnv.GetMethodID (class_ref, "add", "(ILjava/util/Date;)Lcom/dropbox/sync/android/DbxList;");
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_ILjava_util_Date_, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(ILjava/util/Date;)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for the positional add(int, long).
		/// </summary>
		static Delegate cb_add_IJ;
#pragma warning disable 0169
		static Delegate GetAdd_IJHandler ()
		{
			if (cb_add_IJ == null)
				cb_add_IJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long, IntPtr>) n_Add_IJ);
			return cb_add_IJ;
		}

		static IntPtr n_Add_IJ (IntPtr jnienv, IntPtr native__this, int index, long elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Add (index, elem));
		}
#pragma warning restore 0169

		static IntPtr id_add_IJ;
		/// <summary>
		/// Inserts a long at index. "J" is JNI's code for a 64-bit long, so the C# long passes
		/// through unchanged.
		/// </summary>
		[Register ("add", "(IJ)Lcom/dropbox/sync/android/DbxList;", "GetAdd_IJHandler")]
		public virtual unsafe DBList Add (int index, long elem)
		{
			if (id_add_IJ == IntPtr.Zero)
				id_add_IJ = JNIEnv.GetMethodID (class_ref, "add", "(IJ)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_IJ, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(IJ)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for add(String).
		/// </summary>
		static Delegate cb_add_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAdd_Ljava_lang_String_Handler ()
		{
			if (cb_add_Ljava_lang_String_ == null)
				cb_add_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Add_Ljava_lang_String_);
			return cb_add_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts Java's string argument without taking ownership, then returns the managed Add
		/// result as a fresh local reference.
		/// </summary>
		static IntPtr n_Add_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string elem = JNIEnv.GetString (native_elem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (elem));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_add_Ljava_lang_String_;
		/// <summary>
		/// Appends a string, using the same create, call and release sequence as the positional
		/// string overload.
		/// </summary>
		[Register ("add", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;", "GetAdd_Ljava_lang_String_Handler")]
		public virtual unsafe DBList Add (string elem)
		{
			if (id_add_Ljava_lang_String_ == IntPtr.Zero)
				id_add_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_elem = JNIEnv.NewString (elem);
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_Ljava_lang_String_, new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxList;"), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_elem);
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for add(Date).
		/// </summary>
		static Delegate cb_add_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetAdd_Ljava_util_Date_Handler ()
		{
			if (cb_add_Ljava_util_Date_ == null)
				cb_add_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Add_Ljava_util_Date_);
			return cb_add_Ljava_util_Date_;
		}

		/// <summary>
		/// Wraps Java's Date argument in a managed peer and forwards it to the managed Add(Date).
		/// </summary>
		static IntPtr n_Add_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Util.Date elem = global::Java.Lang.Object.GetObject<Java.Util.Date> (native_elem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Add (elem));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_add_Ljava_util_Date_;
		/// <summary>
		/// Appends a date by passing the Java Date's handle directly; the caller keeps ownership of
		/// elem.
		/// </summary>
		[Register ("add", "(Ljava/util/Date;)Lcom/dropbox/sync/android/DbxList;", "GetAdd_Ljava_util_Date_Handler")]
		public virtual unsafe DBList Add (Java.Util.Date elem)
		{
			if (id_add_Ljava_util_Date_ == IntPtr.Zero)
				id_add_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/util/Date;)Lcom/dropbox/sync/android/DbxList;");
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_Ljava_util_Date_, new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(Ljava/util/Date;)Lcom/dropbox/sync/android/DbxList;"), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for add(long).
		/// </summary>
		static Delegate cb_add_J;
#pragma warning disable 0169
		static Delegate GetAdd_JHandler ()
		{
			if (cb_add_J == null)
				cb_add_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_Add_J);
			return cb_add_J;
		}

		/// <summary>
		/// Forwards Java's long argument to the managed Add(long).
		/// </summary>
		static IntPtr n_Add_J (IntPtr jnienv, IntPtr native__this, long elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Add (elem));
		}
#pragma warning restore 0169

		static IntPtr id_add_J;
		/// <summary>
		/// Appends a long item. A C# int argument such as Add(5) binds to this overload rather than
		/// Add(double): both conversions are implicit, but long converts to double and not the
		/// reverse, which makes long the better match.
		/// </summary>
		[Register ("add", "(J)Lcom/dropbox/sync/android/DbxList;", "GetAdd_JHandler")]
		public virtual unsafe DBList Add (long elem)
		{
			if (id_add_J == IntPtr.Zero)
				id_add_J = JNIEnv.GetMethodID (class_ref, "add", "(J)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_add_J, new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(J)Lcom/dropbox/sync/android/DbxList;"), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for clear.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Runs the managed Clear, which may be an override, when Java calls clear on a subclass
		/// instance. The callback is void, so nothing is handed back to Java.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		static IntPtr id_clear;
		/// <summary>
		/// Removes every item by calling Java's clear; the void signature "()V" returns nothing.
		/// </summary>
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_clear);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
		}

		/// <summary>
		/// Cached callback delegate for getBoolean.
		/// </summary>
		static Delegate cb_getBoolean_I;
#pragma warning disable 0169
		static Delegate GetGetBoolean_IHandler ()
		{
			if (cb_getBoolean_I == null)
				cb_getBoolean_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_GetBoolean_I);
			return cb_getBoolean_I;
		}

		/// <summary>
		/// Returns the managed GetBoolean result as Java's getBoolean return value.
		/// </summary>
		static bool n_GetBoolean_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetBoolean (index);
		}
#pragma warning restore 0169

		static IntPtr id_getBoolean_I;
		/// <summary>
		/// Reads the item at index as a boolean. CallBooleanMethod converts the returned jboolean
		/// to bool.
		/// </summary>
		[Register ("getBoolean", "(I)Z", "GetGetBoolean_IHandler")]
		public virtual unsafe bool GetBoolean (int index)
		{
			if (id_getBoolean_I == IntPtr.Zero)
				id_getBoolean_I = JNIEnv.GetMethodID (class_ref, "getBoolean", "(I)Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_getBoolean_I, new JValue (index));
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoolean", "(I)Z"), new JValue (index));
		}

		/// <summary>
		/// Cached callback delegate for getBytes.
		/// </summary>
		static Delegate cb_getBytes_I;
#pragma warning disable 0169
		static Delegate GetGetBytes_IHandler ()
		{
			if (cb_getBytes_I == null)
				cb_getBytes_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBytes_I);
			return cb_getBytes_I;
		}

		/// <summary>
		/// Returns the override's byte[] to Java as a newly created Java array. That array is a
		/// copy, so later edits to the managed array do not reach Java.
		/// </summary>
		static IntPtr n_GetBytes_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetBytes (index));
		}
#pragma warning restore 0169

		static IntPtr id_getBytes_I;
		/// <summary>
		/// Reads the item at index as bytes. GetArray copies the returned Java array into a new
		/// managed byte[] and, because of TransferLocalRef, frees the Java reference afterwards.
		/// The result is therefore independent of the Java list.
		/// </summary>
		[Register ("getBytes", "(I)[B", "GetGetBytes_IHandler")]
		public virtual unsafe byte[] GetBytes (int index)
		{
			if (id_getBytes_I == IntPtr.Zero)
				id_getBytes_I = JNIEnv.GetMethodID (class_ref, "getBytes", "(I)[B");
			if (GetType () == ThresholdType)
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getBytes_I, new JValue (index)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBytes", "(I)[B"), new JValue (index)), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Cached callback delegate for getDate.
		/// </summary>
		static Delegate cb_getDate_I;
#pragma warning disable 0169
		static Delegate GetGetDate_IHandler ()
		{
			if (cb_getDate_I == null)
				cb_getDate_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetDate_I);
			return cb_getDate_I;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a fresh local reference to the override's Date and leaves
		/// the managed peer's own reference intact.
		/// </summary>
		static IntPtr n_GetDate_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetDate (index));
		}
#pragma warning restore 0169

		static IntPtr id_getDate_I;
		/// <summary>
		/// Reads the item at index as a Java Date and wraps it; the wrapper owns the returned local
		/// reference.
		/// </summary>
		[Register ("getDate", "(I)Ljava/util/Date;", "GetGetDate_IHandler")]
		public virtual unsafe Java.Util.Date GetDate (int index)
		{
			if (id_getDate_I == IntPtr.Zero)
				id_getDate_I = JNIEnv.GetMethodID (class_ref, "getDate", "(I)Ljava/util/Date;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod (Handle, id_getDate_I, new JValue (index)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDate", "(I)Ljava/util/Date;"), new JValue (index)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for getDouble.
		/// </summary>
		static Delegate cb_getDouble_I;
#pragma warning disable 0169
		static Delegate GetGetDouble_IHandler ()
		{
			if (cb_getDouble_I == null)
				cb_getDouble_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, double>) n_GetDouble_I);
			return cb_getDouble_I;
		}

		/// <summary>
		/// Returns the managed GetDouble result to Java unchanged.
		/// </summary>
		static double n_GetDouble_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetDouble (index);
		}
#pragma warning restore 0169

		static IntPtr id_getDouble_I;
		/// <summary>
		/// Reads the item at index as a double through the "(I)D" method.
		/// </summary>
		[Register ("getDouble", "(I)D", "GetGetDouble_IHandler")]
		public virtual unsafe double GetDouble (int index)
		{
			if (id_getDouble_I == IntPtr.Zero)
				id_getDouble_I = JNIEnv.GetMethodID (class_ref, "getDouble", "(I)D");
			if (GetType () == ThresholdType)
				return JNIEnv.CallDoubleMethod  (Handle, id_getDouble_I, new JValue (index));
			else
				return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDouble", "(I)D"), new JValue (index));
		}

		/// <summary>
		/// Cached callback delegate for getLong.
		/// </summary>
		static Delegate cb_getLong_I;
#pragma warning disable 0169
		static Delegate GetGetLong_IHandler ()
		{
			if (cb_getLong_I == null)
				cb_getLong_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetLong_I);
			return cb_getLong_I;
		}

		/// <summary>
		/// Returns the managed GetLong result to Java unchanged.
		/// </summary>
		static long n_GetLong_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetLong (index);
		}
#pragma warning restore 0169

		static IntPtr id_getLong_I;
		/// <summary>
		/// Reads the item at index as a long through the "(I)J" method.
		/// </summary>
		[Register ("getLong", "(I)J", "GetGetLong_IHandler")]
		public virtual unsafe long GetLong (int index)
		{
			if (id_getLong_I == IntPtr.Zero)
				id_getLong_I = JNIEnv.GetMethodID (class_ref, "getLong", "(I)J");
			if (GetType () == ThresholdType)
				return JNIEnv.CallLongMethod  (Handle, id_getLong_I, new JValue (index));
			else
				return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLong", "(I)J"), new JValue (index));
		}

		/// <summary>
		/// Cached callback delegate for getString.
		/// </summary>
		static Delegate cb_getString_I;
#pragma warning disable 0169
		static Delegate GetGetString_IHandler ()
		{
			if (cb_getString_I == null)
				cb_getString_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetString_I);
			return cb_getString_I;
		}

		/// <summary>
		/// Converts the override's managed string into a new Java string, which Java receives as
		/// the return value.
		/// </summary>
		static IntPtr n_GetString_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetString (index));
		}
#pragma warning restore 0169

		static IntPtr id_getString_I;
		/// <summary>
		/// Reads the item at index as a string. GetString builds a managed copy and releases the
		/// returned local reference.
		/// </summary>
		[Register ("getString", "(I)Ljava/lang/String;", "GetGetString_IHandler")]
		public virtual unsafe string GetString (int index)
		{
			if (id_getString_I == IntPtr.Zero)
				id_getString_I = JNIEnv.GetMethodID (class_ref, "getString", "(I)Ljava/lang/String;");
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getString_I, new JValue (index)), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getString", "(I)Ljava/lang/String;"), new JValue (index)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for getType.
		/// </summary>
		static Delegate cb_getType_I;
#pragma warning disable 0169
		static Delegate GetGetType_IHandler ()
		{
			if (cb_getType_I == null)
				cb_getType_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetType_I);
			return cb_getType_I;
		}

		/// <summary>
		/// Bridge for getType: the override's AtomType wrapper is turned into a fresh local
		/// reference for Java.
		/// </summary>
		static IntPtr n_GetType_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetType (index));
		}
#pragma warning restore 0169

		static IntPtr id_getType_I;
		/// <summary>
		/// Returns the Java AtomType of the item at index, wrapped as DBFields.AtomType. This
		/// overload sits beside object.GetType(). Inside it, GetType() with no arguments is still
		/// the runtime type used for the dispatch check, so keep the two apart when editing.
		/// </summary>
		[Register ("getType", "(I)Lcom/dropbox/sync/android/DbxFields$AtomType;", "GetGetType_IHandler")]
		public virtual unsafe DBFields.AtomType GetType (int index)
		{
			if (id_getType_I == IntPtr.Zero)
				id_getType_I = JNIEnv.GetMethodID (class_ref, "getType", "(I)Lcom/dropbox/sync/android/DbxFields$AtomType;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBFields.AtomType> (JNIEnv.CallObjectMethod (Handle, id_getType_I, new JValue (index)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBFields.AtomType> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "(I)Lcom/dropbox/sync/android/DbxFields$AtomType;"), new JValue (index)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for move.
		/// </summary>
		static Delegate cb_move_II;
#pragma warning disable 0169
		static Delegate GetMove_IIHandler ()
		{
			if (cb_move_II == null)
				cb_move_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_Move_II);
			return cb_move_II;
		}

		/// <summary>
		/// Forwards both positions, in Java's order, to the managed Move.
		/// </summary>
		static IntPtr n_Move_II (IntPtr jnienv, IntPtr native__this, int oldindex, int newIndex)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Move (oldindex, newIndex));
		}
#pragma warning restore 0169

		static IntPtr id_move_II;
		/// <summary>
		/// Calls Java's move and returns the DBList the Java method hands back. The ints follow the
		/// "(II)" order: Move(0, 2) passes JValue(0) then JValue(2), so Java receives oldindex 0
		/// and newIndex 2.
		/// </summary>
		[Register ("move", "(II)Lcom/dropbox/sync/android/DbxList;", "GetMove_IIHandler")]
		public virtual unsafe DBList Move (int oldindex, int newIndex)
		{
			if (id_move_II == IntPtr.Zero)
				id_move_II = JNIEnv.GetMethodID (class_ref, "move", "(II)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_move_II, new JValue (oldindex), new JValue (newIndex)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "move", "(II)Lcom/dropbox/sync/android/DbxList;"), new JValue (oldindex), new JValue (newIndex)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for remove.
		/// </summary>
		static Delegate cb_remove_I;
#pragma warning disable 0169
		static Delegate GetRemove_IHandler ()
		{
			if (cb_remove_I == null)
				cb_remove_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Remove_I);
			return cb_remove_I;
		}

		/// <summary>
		/// Returns the managed Remove result to Java as a new local reference.
		/// </summary>
		static IntPtr n_Remove_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Remove (index));
		}
#pragma warning restore 0169

		static IntPtr id_remove_I;
		/// <summary>
		/// Removes the item at index and returns the DBList from the Java method. The removed value
		/// itself is not returned.
		/// </summary>
		[Register ("remove", "(I)Lcom/dropbox/sync/android/DbxList;", "GetRemove_IHandler")]
		public virtual unsafe DBList Remove (int index)
		{
			if (id_remove_I == IntPtr.Zero)
				id_remove_I = JNIEnv.GetMethodID (class_ref, "remove", "(I)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_remove_I, new JValue (index)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "remove", "(I)Lcom/dropbox/sync/android/DbxList;"), new JValue (index)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for set(int, boolean).
		/// </summary>
		static Delegate cb_set_IZ;
#pragma warning disable 0169
		static Delegate GetSet_IZHandler ()
		{
			if (cb_set_IZ == null)
				cb_set_IZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool, IntPtr>) n_Set_IZ);
			return cb_set_IZ;
		}

		/// <summary>
		/// Forwards index and elem to the managed Set(int, bool).
		/// </summary>
		static IntPtr n_Set_IZ (IntPtr jnienv, IntPtr native__this, int index, bool elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Set (index, elem));
		}
#pragma warning restore 0169

		static IntPtr id_set_IZ;
		/// <summary>
		/// Replaces the item at index with a boolean through Java's set. The index overloads of Add
		/// call add instead, which inserts.
		/// </summary>
		[Register ("set", "(IZ)Lcom/dropbox/sync/android/DbxList;", "GetSet_IZHandler")]
		public virtual unsafe DBList Set (int index, bool elem)
		{
			if (id_set_IZ == IntPtr.Zero)
				id_set_IZ = JNIEnv.GetMethodID (class_ref, "set", "(IZ)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_set_IZ, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(IZ)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for set(int, byte[]).
		/// </summary>
		static Delegate cb_set_IarrayB;
#pragma warning disable 0169
		static Delegate GetSet_IarrayBHandler ()
		{
			if (cb_set_IarrayB == null)
				cb_set_IarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Set_IarrayB);
			return cb_set_IarrayB;
		}

		/// <summary>
		/// Same copy-in and copy-back handling as n_Add_IarrayB, routed to Set.
		/// </summary>
		static IntPtr n_Set_IarrayB (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] elem = (byte[])JNIEnv.GetArray (native_elem, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Set (index, elem));
			if (elem != null)
				JNIEnv.CopyArray (elem, native_elem);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_set_IarrayB;
		/// <summary>
		/// The replacement bytes are copied into a new Java array. After the call, any changes are
		/// copied back into elem and the reference is released when elem is non-null.
		/// </summary>
		[Register ("set", "(I[B)Lcom/dropbox/sync/android/DbxList;", "GetSet_IarrayBHandler")]
		public virtual unsafe DBList Set (int index, byte[] elem)
		{
			if (id_set_IarrayB == IntPtr.Zero)
				id_set_IarrayB = JNIEnv.GetMethodID (class_ref, "set", "(I[B)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_elem = JNIEnv.NewArray (elem);
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_set_IarrayB, new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(I[B)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			if (elem != null) {
				JNIEnv.CopyArray (native_elem, elem);
				JNIEnv.DeleteLocalRef (native_elem);
			}
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for set(int, double).
		/// </summary>
		static Delegate cb_set_ID;
#pragma warning disable 0169
		static Delegate GetSet_IDHandler ()
		{
			if (cb_set_ID == null)
				cb_set_ID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, double, IntPtr>) n_Set_ID);
			return cb_set_ID;
		}

		static IntPtr n_Set_ID (IntPtr jnienv, IntPtr native__this, int index, double elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Set (index, elem));
		}
#pragma warning restore 0169

		static IntPtr id_set_ID;
		/// <summary>
		/// Replaces the item at index with a double, passing index then elem as "(ID)" expects.
		/// </summary>
		[Register ("set", "(ID)Lcom/dropbox/sync/android/DbxList;", "GetSet_IDHandler")]
		public virtual unsafe DBList Set (int index, double elem)
		{
			if (id_set_ID == IntPtr.Zero)
				id_set_ID = JNIEnv.GetMethodID (class_ref, "set", "(ID)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_set_ID, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(ID)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for set(int, String).
		/// </summary>
		static Delegate cb_set_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSet_ILjava_lang_String_Handler ()
		{
			if (cb_set_ILjava_lang_String_ == null)
				cb_set_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Set_ILjava_lang_String_);
			return cb_set_ILjava_lang_String_;
		}

		/// <summary>
		/// Converts Java's string without taking ownership and forwards it to the managed Set.
		/// </summary>
		static IntPtr n_Set_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string elem = JNIEnv.GetString (native_elem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Set (index, elem));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_set_ILjava_lang_String_;
		/// <summary>
		/// Replaces the item at index with a string. The temporary Java string is deleted after the
		/// call on either dispatch path.
		/// </summary>
		[Register ("set", "(ILjava/lang/String;)Lcom/dropbox/sync/android/DbxList;", "GetSet_ILjava_lang_String_Handler")]
		public virtual unsafe DBList Set (int index, string elem)
		{
			if (id_set_ILjava_lang_String_ == IntPtr.Zero)
				id_set_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "set", "(ILjava/lang/String;)Lcom/dropbox/sync/android/DbxList;");
			IntPtr native_elem = JNIEnv.NewString (elem);
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_set_ILjava_lang_String_, new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(ILjava/lang/String;)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (native_elem)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_elem);
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for set(int, Date).
		/// </summary>
		static Delegate cb_set_ILjava_util_Date_;
#pragma warning disable 0169
		static Delegate GetSet_ILjava_util_Date_Handler ()
		{
			if (cb_set_ILjava_util_Date_ == null)
				cb_set_ILjava_util_Date_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_Set_ILjava_util_Date_);
			return cb_set_ILjava_util_Date_;
		}

		/// <summary>
		/// Wraps Java's Date in a managed peer before forwarding it to the managed Set.
		/// </summary>
		static IntPtr n_Set_ILjava_util_Date_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Util.Date elem = global::Java.Lang.Object.GetObject<Java.Util.Date> (native_elem, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Set (index, elem));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_set_ILjava_util_Date_;
		/// <summary>
		/// Replaces the item at index with a date, passing the existing Java handle directly.
		/// </summary>
		[Register ("set", "(ILjava/util/Date;)Lcom/dropbox/sync/android/DbxList;", "GetSet_ILjava_util_Date_Handler")]
		public virtual unsafe DBList Set (int index, Java.Util.Date elem)
		{
			if (id_set_ILjava_util_Date_ == IntPtr.Zero)
				id_set_ILjava_util_Date_ = JNIEnv.GetMethodID (class_ref, "set", "(ILjava/util/Date;)Lcom/dropbox/sync/android/DbxList;");
			DBList __retval;
			if (GetType () == ThresholdType)
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_set_ILjava_util_Date_, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				__retval = Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(ILjava/util/Date;)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			return __retval;
		}

		/// <summary>
		/// Cached callback delegate for set(int, long).
		/// </summary>
		static Delegate cb_set_IJ;
#pragma warning disable 0169
		static Delegate GetSet_IJHandler ()
		{
			if (cb_set_IJ == null)
				cb_set_IJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long, IntPtr>) n_Set_IJ);
			return cb_set_IJ;
		}

		/// <summary>
		/// Forwards index and the long value to the managed Set(int, long).
		/// </summary>
		static IntPtr n_Set_IJ (IntPtr jnienv, IntPtr native__this, int index, long elem)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Set (index, elem));
		}
#pragma warning restore 0169

		static IntPtr id_set_IJ;
		/// <summary>
		/// Replaces the item at index with a long through the "(IJ)" method.
		/// </summary>
		[Register ("set", "(IJ)Lcom/dropbox/sync/android/DbxList;", "GetSet_IJHandler")]
		public virtual unsafe DBList Set (int index, long elem)
		{
			if (id_set_IJ == IntPtr.Zero)
				id_set_IJ = JNIEnv.GetMethodID (class_ref, "set", "(IJ)Lcom/dropbox/sync/android/DbxList;");
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallObjectMethod (Handle, id_set_IJ, new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<DBList> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(IJ)Lcom/dropbox/sync/android/DbxList;"), new JValue (index), new JValue (elem)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for size.
		/// </summary>
		static Delegate cb_size;
#pragma warning disable 0169
		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Size);
			return cb_size;
		}

		/// <summary>
		/// Returns the managed Size(), which a subclass may override, as Java's size result.
		/// </summary>
		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			DBList __this = global::Java.Lang.Object.GetObject<DBList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size ();
		}
#pragma warning restore 0169

		static IntPtr id_size;
		/// <summary>
		/// Returns the item count that Java's size reports. IsEmpty makes a separate Java call and
		/// does not read this value.
		/// </summary>
		[Register ("size", "()I", "GetSizeHandler")]
		public virtual unsafe int Size ()
		{
			if (id_size == IntPtr.Zero)
				id_size = JNIEnv.GetMethodID (class_ref, "size", "()I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_size);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "size", "()I"));
		}

		/// <summary>
		/// Wraps any Java object that implements the ListOps interface but has no managed class of
		/// its own, so it can be used as a DBList.IListOps. The interface's Register attribute
		/// names this type, and the runtime creates it when a Java ListOps reference has to be
		/// handed to managed code.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxList$ListOps", DoNotGenerateAcw=true)]
		internal class IListOpsInvoker : Java.Lang.Object, DBList.IListOps {

			/// <summary>
			/// Global reference to the wrapped object's actual class rather than the interface, so
			/// method IDs match that implementation. It is per instance, because two invokers may
			/// wrap objects of different classes.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DBList.IListOpsInvoker); }
			}

			/// <summary>
			/// Reference to the ListOps interface, found once when this type is first used.
			/// Validate checks every incoming handle against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxList$ListOps");

			/// <summary>
			/// Validate runs inside the base constructor call, so a handle of the wrong type is
			/// rejected before this object takes ownership of it. The local class reference is
			/// promoted to a global one, because local references expire when the current JNI call
			/// returns, and then the local one is freed.
			/// </summary>
			public IListOpsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				var lref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (lref);
				JNIEnv.DeleteLocalRef (lref);
			}

			/// <summary>
			/// Resolves a handle to an IListOps, reusing an already registered managed peer when
			/// one exists. 'new' hides the inherited GetObject.
			/// </summary>
			public static new DBList.IListOps GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<DBList.IListOps> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException naming the handle's Java class when it does not
			/// implement ListOps; otherwise returns the handle unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxList.ListOps"));
				return handle;
			}

			/// <summary>
			/// Deletes the per-instance global class reference and zeroes it, so a second Dispose
			/// does not delete it twice. The base then releases the object reference.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Cached callback delegate for listClear, shared by every managed IListOps
			/// implementation.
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
			/// Java reaches this when a managed class implementing IListOps has its listClear
			/// called. The interface's Register attribute points at GetListClearHandler in this
			/// type, so these callbacks serve all managed implementations, not only the invoker.
			/// </summary>
			static void n_ListClear (IntPtr jnienv, IntPtr native__this)
			{
				DBList.IListOps __this = global::Java.Lang.Object.GetObject<DBList.IListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListClear ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached against this wrapper's class_ref. Unlike DBList's IDs it cannot be
			/// static, because class_ref differs between wrapped objects.
			/// </summary>
			IntPtr id_listClear;
			/// <summary>
			/// Calls listClear virtually on the wrapped object. There is no nonvirtual branch here,
			/// so the Java object's own implementation always runs.
			/// </summary>
			public unsafe void ListClear ()
			{
				if (id_listClear == IntPtr.Zero)
					id_listClear = JNIEnv.GetMethodID (class_ref, "listClear", "()V");
					JNIEnv.CallVoidMethod  (Handle, id_listClear);
			}

			/// <summary>
			/// Cached callback delegate for listDelete.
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
			/// Passes Java's int argument straight to the managed ListDelete.
			/// </summary>
			static void n_ListDelete_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				DBList.IListOps __this = global::Java.Lang.Object.GetObject<DBList.IListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListDelete (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for listDelete, looked up on the wrapped object's class.
			/// </summary>
			IntPtr id_listDelete_I;
			/// <summary>
			/// Calls listDelete with p0; the meaning and range of p0 are left to the Java
			/// implementation.
			/// </summary>
			public unsafe void ListDelete (int p0)
			{
				if (id_listDelete_I == IntPtr.Zero)
					id_listDelete_I = JNIEnv.GetMethodID (class_ref, "listDelete", "(I)V");
					JNIEnv.CallVoidMethod  (Handle, id_listDelete_I, new JValue (p0));
			}

			/// <summary>
			/// Cached callback delegate for listMove.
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
			/// Forwards both ints, in Java's order, to the managed ListMove.
			/// </summary>
			static void n_ListMove_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				DBList.IListOps __this = global::Java.Lang.Object.GetObject<DBList.IListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListMove (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for listMove.
			/// </summary>
			IntPtr id_listMove_II;
			/// <summary>
			/// Calls listMove with p0 then p1, in the order of the "(II)" signature.
			/// </summary>
			public unsafe void ListMove (int p0, int p1)
			{
				if (id_listMove_II == IntPtr.Zero)
					id_listMove_II = JNIEnv.GetMethodID (class_ref, "listMove", "(II)V");
					JNIEnv.CallVoidMethod  (Handle, id_listMove_II, new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Cached callback delegate for listSize.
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
			/// Returns the managed ListSize result to Java unchanged.
			/// </summary>
			static int n_ListSize (IntPtr jnienv, IntPtr native__this)
			{
				DBList.IListOps __this = global::Java.Lang.Object.GetObject<DBList.IListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ListSize ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for listSize.
			/// </summary>
			IntPtr id_listSize;
			/// <summary>
			/// Returns whatever count the wrapped Java object reports.
			/// </summary>
			public unsafe int ListSize ()
			{
				if (id_listSize == IntPtr.Zero)
					id_listSize = JNIEnv.GetMethodID (class_ref, "listSize", "()I");
					return JNIEnv.CallIntMethod  (Handle, id_listSize);
			}

			/// <summary>
			/// Cached callback delegate for toList.
			/// </summary>
			static Delegate cb_toList;
#pragma warning disable 0169
			static Delegate GetToListHandler ()
			{
				if (cb_toList == null)
					cb_toList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToList);
				return cb_toList;
			}

			/// <summary>
			/// Converts the managed IList&lt;DBAtom&gt; returned by the implementation into a Java
			/// list, which Java receives as a fresh local reference.
			/// </summary>
			static IntPtr n_ToList (IntPtr jnienv, IntPtr native__this)
			{
				DBList.IListOps __this = global::Java.Lang.Object.GetObject<DBList.IListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JavaList<DBAtom>.ToLocalJniHandle (__this.ToList ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for toList, declared to return java.util.List.
			/// </summary>
			IntPtr id_toList;
			/// <summary>
			/// Wraps the java.util.List returned by toList in a JavaList&lt;DBAtom&gt;, which takes
			/// ownership of the local reference; items are read through that wrapper.
			/// </summary>
			public unsafe System.Collections.Generic.IList<DBAtom> ToList ()
			{
				if (id_toList == IntPtr.Zero)
					id_toList = JNIEnv.GetMethodID (class_ref, "toList", "()Ljava/util/List;");
					return JavaList<DBAtom>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_toList), JniHandleOwnership.TransferLocalRef);
			}

		}

		/// <summary>
		/// Managed peer of the Java MemListOps class, a concrete ListOps implementation. It has
		/// only the protected wrapping constructor, so instances come from Java or from a subclass.
		/// Its methods use the same threshold dispatch as DBList.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxList$MemListOps", DoNotGenerateAcw=true)]
		public class MemListOps : Java.Lang.Object, DBList.IListOps {

			/// <summary>
			/// Filled in by FindClass on first use of class_ref. It is separate from
			/// DBList.java_class_handle because it refers to the nested Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxList$MemListOps", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DBList.MemListOps); }
			}

			/// <summary>
			/// Wraps an existing Java MemListOps; no public constructor creates one from managed
			/// code.
			/// </summary>
			protected MemListOps (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cached callback delegate for listClear on managed MemListOps subclasses.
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
			/// Bridge for a managed subclass of MemListOps. The peer lookup uses MemListOps rather
			/// than IListOps, so only this class and its subclasses are reached through it.
			/// </summary>
			static void n_ListClear (IntPtr jnienv, IntPtr native__this)
			{
				DBList.MemListOps __this = global::Java.Lang.Object.GetObject<DBList.MemListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListClear ();
			}
#pragma warning restore 0169

			static IntPtr id_listClear;
			/// <summary>
			/// Clears through the Java implementation. When a subclass overrides this method, the
			/// call goes nonvirtually to ThresholdClass, so calling base does not recurse.
			/// </summary>
			[Register ("listClear", "()V", "GetListClearHandler")]
			public virtual unsafe void ListClear ()
			{
				if (id_listClear == IntPtr.Zero)
					id_listClear = JNIEnv.GetMethodID (class_ref, "listClear", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listClear);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listClear", "()V"));
			}

			/// <summary>
			/// Cached callback delegate for listDelete on MemListOps subclasses.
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
			/// Forwards Java's int argument to the managed ListDelete, which may be an override.
			/// </summary>
			static void n_ListDelete_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				DBList.MemListOps __this = global::Java.Lang.Object.GetObject<DBList.MemListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListDelete (p0);
			}
#pragma warning restore 0169

			static IntPtr id_listDelete_I;
			/// <summary>
			/// Deletes through Java's listDelete, passing p0 as the single int argument.
			/// </summary>
			[Register ("listDelete", "(I)V", "GetListDelete_IHandler")]
			public virtual unsafe void ListDelete (int p0)
			{
				if (id_listDelete_I == IntPtr.Zero)
					id_listDelete_I = JNIEnv.GetMethodID (class_ref, "listDelete", "(I)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listDelete_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listDelete", "(I)V"), new JValue (p0));
			}

			/// <summary>
			/// Cached callback delegate for listMove on MemListOps subclasses.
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
			/// Forwards both ints, in Java's order, to the managed ListMove.
			/// </summary>
			static void n_ListMove_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				DBList.MemListOps __this = global::Java.Lang.Object.GetObject<DBList.MemListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ListMove (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_listMove_II;
			/// <summary>
			/// Moves through Java's listMove, passing p0 then p1 as "(II)" expects.
			/// </summary>
			[Register ("listMove", "(II)V", "GetListMove_IIHandler")]
			public virtual unsafe void ListMove (int p0, int p1)
			{
				if (id_listMove_II == IntPtr.Zero)
					id_listMove_II = JNIEnv.GetMethodID (class_ref, "listMove", "(II)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_listMove_II, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listMove", "(II)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Cached callback delegate for listSize on MemListOps subclasses.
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
			/// Returns the managed ListSize result to Java unchanged.
			/// </summary>
			static int n_ListSize (IntPtr jnienv, IntPtr native__this)
			{
				DBList.MemListOps __this = global::Java.Lang.Object.GetObject<DBList.MemListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ListSize ();
			}
#pragma warning restore 0169

			static IntPtr id_listSize;
			/// <summary>
			/// Returns the count from Java's listSize, dispatched by the same threshold check as
			/// the other members.
			/// </summary>
			[Register ("listSize", "()I", "GetListSizeHandler")]
			public virtual unsafe int ListSize ()
			{
				if (id_listSize == IntPtr.Zero)
					id_listSize = JNIEnv.GetMethodID (class_ref, "listSize", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_listSize);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listSize", "()I"));
			}

			/// <summary>
			/// Cached callback delegate for toList on MemListOps subclasses.
			/// </summary>
			static Delegate cb_toList;
#pragma warning disable 0169
			static Delegate GetToListHandler ()
			{
				if (cb_toList == null)
					cb_toList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToList);
				return cb_toList;
			}

			/// <summary>
			/// Turns the override's IList&lt;DBAtom&gt; into a Java list reference for Java to
			/// receive.
			/// </summary>
			static IntPtr n_ToList (IntPtr jnienv, IntPtr native__this)
			{
				DBList.MemListOps __this = global::Java.Lang.Object.GetObject<DBList.MemListOps> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JavaList<DBAtom>.ToLocalJniHandle (__this.ToList ());
			}
#pragma warning restore 0169

			static IntPtr id_toList;
			/// <summary>
			/// Returns the Java list from toList wrapped as IList&lt;DBAtom&gt;. The nonvirtual
			/// branch looks the ID up on ThresholdClass on every call.
			/// </summary>
			[Register ("toList", "()Ljava/util/List;", "GetToListHandler")]
			public virtual unsafe System.Collections.Generic.IList<DBAtom> ToList ()
			{
				if (id_toList == IntPtr.Zero)
					id_toList = JNIEnv.GetMethodID (class_ref, "toList", "()Ljava/util/List;");
				if (GetType () == ThresholdType)
					return JavaList<DBAtom>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_toList), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<DBAtom>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}

		}

		/// <summary>
		/// Contract of five list operations: clear, delete at an index, move, size, and conversion
		/// to a list of DBAtom. The Register attribute names IListOpsInvoker as the wrapper for
		/// Java implementations. Each member's Register entry names its callback getter in that
		/// invoker together with the assembly, so managed implementations need not supply handlers.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxList$ListOps", "", "DropboxSync.Android.DBList/IListOpsInvoker")]
		public interface IListOps : IJavaObject {

			/// <summary>
			/// Java's listClear on a managed implementation is routed through GetListClearHandler
			/// in IListOpsInvoker.
			/// </summary>
			[global::Android.Runtime.Register ("listClear", "()V", "GetListClearHandler:DropboxSync.Android.DBList/IListOpsInvoker, DropboxSync.Android")]
			void ListClear ();

			/// <summary>
			/// Java's listDelete, with its single int, is routed through GetListDelete_IHandler.
			/// </summary>
			[global::Android.Runtime.Register ("listDelete", "(I)V", "GetListDelete_IHandler:DropboxSync.Android.DBList/IListOpsInvoker, DropboxSync.Android")]
			void ListDelete (int p0);

			/// <summary>
			/// Java's listMove is routed through GetListMove_IIHandler, with both ints kept in
			/// order.
			/// </summary>
			[global::Android.Runtime.Register ("listMove", "(II)V", "GetListMove_IIHandler:DropboxSync.Android.DBList/IListOpsInvoker, DropboxSync.Android")]
			void ListMove (int p0, int p1);

			/// <summary>
			/// Java's listSize is routed through GetListSizeHandler, and the managed int is
			/// returned as is.
			/// </summary>
			[global::Android.Runtime.Register ("listSize", "()I", "GetListSizeHandler:DropboxSync.Android.DBList/IListOpsInvoker, DropboxSync.Android")]
			int ListSize ();

			/// <summary>
			/// Java's toList is routed through GetToListHandler, which converts this
			/// IList&lt;DBAtom&gt; into a java.util.List.
			/// </summary>
			[global::Android.Runtime.Register ("toList", "()Ljava/util/List;", "GetToListHandler:DropboxSync.Android.DBList/IListOpsInvoker, DropboxSync.Android")]
			global::System.Collections.Generic.IList<DBAtom> ToList ();

		}
	}
}
