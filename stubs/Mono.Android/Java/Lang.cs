// Stands in for Xamarin.Android's java.lang peers (Java.Lang.Object, Throwable and its exception
// subclasses, Enum, IComparable, IIterable): managed objects holding a global reference to a Java object.
using System;
using Android.Runtime;

namespace Java.Lang {

	/// <summary>
	/// Unlike Mono.Android's Java.Lang.Object, this stub does not override Equals or GetHashCode,
	/// so two wrappers of the same Java object compare by managed reference only.
	/// </summary>
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject {

		IntPtr handle;

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		/// <summary>A wrapper nobody holds any more lets go of its global reference.</summary>
		~Object ()
		{
			JNIEnv.DeleteGlobalRef (handle);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = JniRuntime.SetHandle (this, value, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) JniRuntime.GetObject (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			IntPtr h = handle;
			handle = IntPtr.Zero;
			JniRuntime.RemovePeer (this, h);
		}

		static IntPtr id_toString;

		public override string ToString ()
		{
			if (handle == IntPtr.Zero)
				return base.ToString ();
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (JNIEnv.FindClass ("java/lang/Object"), "toString", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (handle, id_toString), JniHandleOwnership.TransferLocalRef);
		}
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : global::System.Exception, IJavaObject {

		IntPtr handle;
		static IntPtr java_class_handle;
		static IntPtr id_getMessage, id_getCause;

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		~Throwable ()
		{
			JNIEnv.DeleteGlobalRef (handle);
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("java/lang/Throwable", ref java_class_handle); }
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Throwable); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = JniRuntime.SetHandle (this, value, transfer);
		}

		public override string Message {
			get {
				if (id_getMessage == IntPtr.Zero)
					id_getMessage = JNIEnv.GetMethodID (class_ref, "getMessage", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (handle, id_getMessage), JniHandleOwnership.TransferLocalRef);
			}
		}

		public Throwable Cause {
			get {
				if (id_getCause == IntPtr.Zero)
					id_getCause = JNIEnv.GetMethodID (class_ref, "getCause", "()Ljava/lang/Throwable;");
				return Object.GetObject<Throwable> (JNIEnv.CallObjectMethod (handle, id_getCause), JniHandleOwnership.TransferLocalRef);
			}
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			IntPtr h = handle;
			handle = IntPtr.Zero;
			JniRuntime.RemovePeer (this, h);
		}

		public override string ToString ()
		{
			return JNIEnv.GetClassNameFromInstance (handle) + ": " + Message + Environment.NewLine + StackTrace;
		}
	}

	/// <summary>
	/// Only the handle constructor exists on this class and its subclasses here, while
	/// Mono.Android's Java.Lang.Exception, RuntimeException and IOException also offer public
	/// constructors, including ones taking a message string.
	/// </summary>
	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable {
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public class RuntimeException : Exception {
		public RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object, IComparable {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("java/lang/Enum", ref java_class_handle); }
		}

		static IntPtr id_compareTo;

		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public int CompareTo (Object o)
		{
			if (id_compareTo == IntPtr.Zero)
				id_compareTo = JNIEnv.GetMethodID (class_ref, "compareTo", "(Ljava/lang/Enum;)I");
			return JNIEnv.CallIntMethod (Handle, id_compareTo, new JValue (o));
		}
	}

	internal class EnumInvoker : Enum {
		public EnumInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/Comparable", "", "")]
	public interface IComparable : IJavaObject {
		int CompareTo (Object o);
	}

	[Register ("java/lang/Iterable", "", "")]
	public interface IIterable : IJavaObject {
		Java.Util.IIterator Iterator ();
	}
}
