// Stands in for Xamarin.Android's peers of java.util, java.net and java.io classes that the binding
// names (Date, Iterator, URL, IOException, File and the file streams).
using System;
using Android.Runtime;

namespace Java.Util {

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object {
		static IntPtr java_class_handle, id_ctor, id_getTime;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("java/util/Date", ref java_class_handle); }
		}

		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// As with Activity, no handle or derived-type check comes before creation, unlike
		/// Mono.Android, so a subclass of Date built here wraps a plain java.util.Date; the same
		/// holds for File below.
		/// </summary>
		public Date (long date) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "(J)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue (date)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue (date));
		}

		/// <summary>Milliseconds since 1970-01-01 UTC.</summary>
		public long Time {
			get {
				if (id_getTime == IntPtr.Zero)
					id_getTime = JNIEnv.GetMethodID (class_ref, "getTime", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getTime);
			}
		}
	}

	/// <summary>
	/// Mono.Android's IIterator also declares Remove, which this stub leaves out.
	/// </summary>
	[Register ("java/util/Iterator", "", "Java.Util.IIteratorInvoker")]
	public interface IIterator : IJavaObject {
		bool HasNext { get; }
		Java.Lang.Object Next ();
	}

	[Register ("java/util/Iterator", DoNotGenerateAcw = true)]
	internal class IIteratorInvoker : Java.Lang.Object, IIterator {
		static IntPtr java_class_handle, id_hasNext, id_next;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("java/util/Iterator", ref java_class_handle); }
		}

		public IIteratorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public bool HasNext {
			get {
				if (id_hasNext == IntPtr.Zero)
					id_hasNext = JNIEnv.GetMethodID (class_ref, "hasNext", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_hasNext);
			}
		}

		public Java.Lang.Object Next ()
		{
			if (id_next == IntPtr.Zero)
				id_next = JNIEnv.GetMethodID (class_ref, "next", "()Ljava/lang/Object;");
			return GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_next), JniHandleOwnership.TransferLocalRef);
		}
	}
}

namespace Java.Net {

	/// <summary>
	/// Mono.Android's URL has public constructors taking a string; here the class can only wrap an
	/// existing handle.
	/// </summary>
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public sealed class URL : Java.Lang.Object {
		internal URL (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Java.IO {

	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public class IOException : Java.Lang.Exception {
		public IOException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object {
		static IntPtr java_class_handle, id_ctor;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("java/io/File", ref java_class_handle); }
		}

		protected File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public File (string path) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			IntPtr native_path = JNIEnv.NewString (path);
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue (native_path)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue (native_path));
			JNIEnv.DeleteLocalRef (native_path);
		}
	}

	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public class InputStream : Java.Lang.Object {
		protected InputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/io/FileInputStream", DoNotGenerateAcw = true)]
	public class FileInputStream : InputStream {
		protected FileInputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public class OutputStream : Java.Lang.Object {
		protected OutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/io/FileOutputStream", DoNotGenerateAcw = true)]
	public class FileOutputStream : OutputStream {
		protected FileOutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
