/*
 * Lets C# code read a Java sync value as a boolean, byte array, date, double, list of atoms, long
 * or string, get its value type, and compare it with another object. Each As method resolves its
 * Java method ID once into a static field and then calls through JNI, choosing virtual or
 * non-virtual dispatch by comparing the runtime type with ThresholdType. The static n_ callbacks,
 * reached through the Get...Handler delegates named in the Register attributes, run the other way:
 * Java calls them and they forward to the managed virtual methods. DBValueInvoker supplies
 * CompareTo for Java instances that have no managed subclass.
 */
using System;
using System.Collections.Generic;
using Java.Interop;

using System.Collections;
using Android.Runtime;
using Java.Lang;
using Java.Util;


namespace DropboxSync.Android {
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxValue", DoNotGenerateAcw=true)]
	public abstract class DBValue : global::Java.Lang.Object, global::Java.Lang.IComparable {
		/// <summary>
		/// Cached JNI class reference for the Java value class; FindClass fills it on the first
		/// read of class_ref and returns the cached handle afterwards. The new modifier hides the
		/// base type's members of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxValue", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both threshold members feed the dispatch test in every As method: a call whose runtime
		/// type equals ThresholdType goes virtually through Java, and any other type is called
		/// non-virtually on ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBValue); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base whether this wrapper takes over
		/// the passed reference or leaves it with the caller.
		/// </summary>
		protected DBValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_;
		// Metadata.xml XPath constructor reference: path="/class[@name='DbxValue']/constructor[@name='DbxValue' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFields.ValueType']]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/dropbox/sync/android/DbxFields$ValueType;)V", "")]
		protected unsafe DBValue (DBFields.ValueType p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set here when the object is being created from the Java
			// side, and returning early keeps a second Java instance from being allocated.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the instance is created from the subclass's own type, so Java
			// allocates that subclass's peer class and the constructor signature is resolved per
			// type rather than through the cached constructor ID.
			if (GetType () != typeof (DBValue)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxFields$ValueType;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxFields$ValueType;)V", new JValue (p0));
				return;
			}
			// The constructor ID is looked up once and reused by later direct constructions.
			if (id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_ == IntPtr.Zero)
				id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxFields$ValueType;)V");
			// Creation is split in two: the handle is attached first and the Java constructor runs
			// in FinishCreateInstance, so callbacks made by the Java constructor can already find
			// this managed object. TransferLocalRef hands the local reference over to the wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxFields_ValueType_, new JValue (p0));
		}

		static Delegate cb_asBoolean;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate Java invokes when asBoolean is called on the peer of a managed
		/// subclass; it is built once and cached in cb_asBoolean. The same pattern repeats for
		/// every handler below.
		/// </summary>
		static Delegate GetAsBooleanHandler ()
		{
			if (cb_asBoolean == null)
				cb_asBoolean = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AsBoolean);
			return cb_asBoolean;
		}

		/// <summary>
		/// Finds the managed wrapper for the Java receiver without taking ownership of the borrowed
		/// reference, then calls the virtual AsBoolean so a C# override supplies the answer.
		/// </summary>
		static bool n_AsBoolean (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AsBoolean ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for asBoolean; zero means it has not been resolved yet.
		/// </summary>
		static IntPtr id_asBoolean;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asBoolean' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("asBoolean", "()Z", "GetAsBooleanHandler")]
		public virtual unsafe bool AsBoolean ()
		{
			if (id_asBoolean == IntPtr.Zero)
				id_asBoolean = JNIEnv.GetMethodID (class_ref, "asBoolean", "()Z");
			// When the object is exactly the threshold type, a normal virtual Java call is made;
			// for a managed subclass the call is non-virtual on the Java class, so a C# override
			// that calls base.AsBoolean reaches the Java implementation instead of looping back
			// into itself.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_asBoolean);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asBoolean", "()Z"));
		}

		static Delegate cb_asBytes;
#pragma warning disable 0169
		static Delegate GetAsBytesHandler ()
		{
			if (cb_asBytes == null)
				cb_asBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsBytes);
			return cb_asBytes;
		}

		static IntPtr n_AsBytes (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed array is copied into a new Java byte array whose local reference is
			// returned to the Java caller.
			return JNIEnv.NewArray (__this.AsBytes ());
		}
#pragma warning restore 0169

		static IntPtr id_asBytes;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asBytes' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("asBytes", "()[B", "GetAsBytesHandler")]
		public virtual unsafe byte[] AsBytes ()
		{
			if (id_asBytes == IntPtr.Zero)
				id_asBytes = JNIEnv.GetMethodID (class_ref, "asBytes", "()[B");
			if (GetType () == ThresholdType)
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_asBytes), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asBytes", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate cb_asDate;
#pragma warning disable 0169
		static Delegate GetAsDateHandler ()
		{
			if (cb_asDate == null)
				cb_asDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsDate);
			return cb_asDate;
		}

		static IntPtr n_AsDate (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned Date wrapper is turned into a local JNI reference that Java receives as
			// the result.
			return JNIEnv.ToLocalJniHandle (__this.AsDate ());
		}
#pragma warning restore 0169

		static IntPtr id_asDate;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asDate' and count(parameter)=0]"
[global::Android.Runtime.Register ("asDate", "()Ljava/util/Date;", "GetAsDateHandler")]
		public virtual unsafe global::Java.Util.Date AsDate ()
		{
			if (id_asDate == IntPtr.Zero)
				id_asDate = JNIEnv.GetMethodID (class_ref, "asDate", "()Ljava/util/Date;");
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_asDate), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asDate", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_asDouble;
#pragma warning disable 0169
		static Delegate GetAsDoubleHandler ()
		{
			if (cb_asDouble == null)
				cb_asDouble = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_AsDouble);
			return cb_asDouble;
		}

		static double n_AsDouble (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AsDouble ();
		}
#pragma warning restore 0169

		static IntPtr id_asDouble;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asDouble' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("asDouble", "()D", "GetAsDoubleHandler")]
		public virtual unsafe double AsDouble ()
		{
			if (id_asDouble == IntPtr.Zero)
				id_asDouble = JNIEnv.GetMethodID (class_ref, "asDouble", "()D");
			if (GetType () == ThresholdType)
				return JNIEnv.CallDoubleMethod  (Handle, id_asDouble);
			else
				return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asDouble", "()D"));
		}

		static Delegate cb_asList;
#pragma warning disable 0169
		static Delegate GetAsListHandler ()
		{
			if (cb_asList == null)
				cb_asList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsList);
			return cb_asList;
		}

		static IntPtr n_AsList (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list of atoms is converted into a Java list handle, so the Java caller
			// receives a java.util.List.
			return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBAtom>.ToLocalJniHandle (__this.AsList ());
		}
#pragma warning restore 0169

		static IntPtr id_asList;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asList' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("asList", "()Ljava/util/List;", "GetAsListHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::DropboxSync.Android.DBAtom> AsList ()
		{
			if (id_asList == IntPtr.Zero)
				id_asList = JNIEnv.GetMethodID (class_ref, "asList", "()Ljava/util/List;");
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBAtom>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_asList), JniHandleOwnership.TransferLocalRef);
			else
				return global::Android.Runtime.JavaList<global::DropboxSync.Android.DBAtom>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_asLong;
#pragma warning disable 0169
		static Delegate GetAsLongHandler ()
		{
			if (cb_asLong == null)
				cb_asLong = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_AsLong);
			return cb_asLong;
		}

		static long n_AsLong (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AsLong ();
		}
#pragma warning restore 0169

		static IntPtr id_asLong;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asLong' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("asLong", "()J", "GetAsLongHandler")]
		public virtual unsafe long AsLong ()
		{
			if (id_asLong == IntPtr.Zero)
				id_asLong = JNIEnv.GetMethodID (class_ref, "asLong", "()J");
			if (GetType () == ThresholdType)
				return JNIEnv.CallLongMethod  (Handle, id_asLong);
			else
				return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asLong", "()J"));
		}

		static Delegate cb_asString;
#pragma warning disable 0169
		static Delegate GetAsStringHandler ()
		{
			if (cb_asString == null)
				cb_asString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AsString);
			return cb_asString;
		}

		static IntPtr n_AsString (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A new Java string is created from the managed result for the Java caller.
			return JNIEnv.NewString (__this.AsString ());
		}
#pragma warning restore 0169

		static IntPtr id_asString;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='asString' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("asString", "()Ljava/lang/String;", "GetAsStringHandler")]
		public virtual unsafe string AsString ()
		{
			if (id_asString == IntPtr.Zero)
				id_asString = JNIEnv.GetMethodID (class_ref, "asString", "()Ljava/lang/String;");
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_asString), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "asString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_valueType;
#pragma warning disable 0169
		static Delegate GetValueTypeHandler ()
		{
			if (cb_valueType == null)
				cb_valueType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ValueType);
			return cb_valueType;
		}

		static IntPtr n_ValueType (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ValueType ());
		}
#pragma warning restore 0169

		static IntPtr id_valueType;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/method[@name='valueType' and count(parameter)=0]"
[global::Android.Runtime.Register ("valueType", "()Lcom/dropbox/sync/android/DbxFields$ValueType;", "GetValueTypeHandler")]
		public virtual unsafe global::DropboxSync.Android.DBFields.ValueType ValueType ()
		{
			if (id_valueType == IntPtr.Zero)
				id_valueType = JNIEnv.GetMethodID (class_ref, "valueType", "()Lcom/dropbox/sync/android/DbxFields$ValueType;");
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields.ValueType> (JNIEnv.CallObjectMethod  (Handle, id_valueType), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFields.ValueType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "valueType", "()Lcom/dropbox/sync/android/DbxFields$ValueType;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_compareTo_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetCompareTo_Ljava_lang_Object_Handler ()
		{
			if (cb_compareTo_Ljava_lang_Object_ == null)
				cb_compareTo_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Ljava_lang_Object_);
			return cb_compareTo_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java calls this when compareTo runs on a managed subclass's peer; both the receiver and
		/// the argument are looked up without taking ownership, and the result is whatever the
		/// managed CompareTo returns.
		/// </summary>
		static int n_CompareTo_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_another)
		{
			global::DropboxSync.Android.DBValue __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_another, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CompareTo (p0);
			return __ret;
		}
#pragma warning restore 0169


		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/implements[@name='java.lang.Comparable']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.RegisterAttribute ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
		public abstract int CompareTo (global::Java.Lang.Object another);
	}

	/// <summary>
	/// Concrete wrapper the runtime can instantiate for a Java value object, since DBValue itself
	/// is abstract.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/dropbox/sync/android/DbxValue", DoNotGenerateAcw=true)]
	internal class DBValueInvoker : DBValue {

		public DBValueInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning its own type makes GetType() equal ThresholdType for invoker instances, so the
		/// inherited As methods always take the plain virtual Java call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBValueInvoker); }
		}



		/// <summary>
		/// CompareTo resolves the Java compareTo ID once and calls it virtually, so the Java
		/// object's own comparison decides the result; another is passed to Java as a reference
		/// wrapped in a JValue.
		/// </summary>
		static IntPtr id_compareTo_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/class[@name='DbxValue']/implements[@name='java.lang.Comparable']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.RegisterAttribute ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
		public override unsafe int CompareTo (global::Java.Lang.Object another)
		{
			if (id_compareTo_Ljava_lang_Object_ == IntPtr.Zero)
				id_compareTo_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Ljava/lang/Object;)I");
			int __ret = JNIEnv.CallIntMethod  (Handle, id_compareTo_Ljava_lang_Object_, new JValue (another));
			return __ret;
		}
	}
} // DropboxSync.Android
