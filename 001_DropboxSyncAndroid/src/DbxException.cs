/*
 * Gives the sync library's Java exception class and its nested subclasses managed types, so Java
 * errors surface as DBException objects that also implement IDBThrowable. DBException derives from
 * Java.IO.IOException, and each nested class mirrors one Java subclass, adding only the wrapping
 * constructor. The managed tree therefore matches the Java one (for example NetworkTimeout under
 * Network under DBException), and a catch on a parent covers all its children. Rethrow is the only
 * callable member. Managed calls reach Java through a cached method ID, and Java calls into a
 * managed override come back through GetRethrowHandler and n_Rethrow.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException", DoNotGenerateAcw=true)]
	public class DBException : global::Java.IO.IOException, global::DropboxSync.Android.IDBThrowable {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException']/field[@name='serialVersionUID']"
		[Register ("serialVersionUID")]
		public const long SerialVersionUID = (long) 1;
		/// <summary>
		/// Cached Java class handle. It is zero until class_ref first runs, when JNIEnv.FindClass
		/// fills it in through the ref argument.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java exception reference. Every nested type chains to this
		/// constructor.
		/// </summary>
		protected DBException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Looks up the Java class by its JNI name and reuses java_class_handle once it is set.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxException", ref java_class_handle);
			}
		}

		/// <summary>
		/// The nested types do not override ThresholdClass or ThresholdType, so all of them report
		/// the DbxException class and the DBException type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DBException); }
		}

		/// <summary>
		/// Kept in a static field, so the delegate is built once and stays reachable while Java may
		/// still call it.
		/// </summary>
		static Delegate cb_rethrow;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the connector name "GetRethrowHandler" in Rethrow's
		/// Register attribute, so the two names must stay in step.
		/// </summary>
		static Delegate GetRethrowHandler ()
		{
			if (cb_rethrow == null)
				cb_rethrow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Rethrow);
			return cb_rethrow;
		}

		/// <summary>
		/// Java calls this entry point when rethrow is invoked on an object backed by a managed
		/// subclass.
		/// </summary>
		static void n_Rethrow (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer wraps the incoming reference without taking it over, because that
			// reference belongs to the calling JNI frame.
			global::DropboxSync.Android.DBException __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a managed override of Rethrow runs.
			__this.Rethrow ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID used for the virtual call; it is looked up on the first Rethrow and reused
		/// after that.
		/// </summary>
		static IntPtr id_rethrow;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException']/method[@name='rethrow' and count(parameter)=0]"
		[Register ("rethrow", "()V", "GetRethrowHandler")]
		public virtual unsafe void Rethrow ()
		{
			if (id_rethrow == IntPtr.Zero)
				id_rethrow = JNIEnv.GetMethodID (class_ref, "rethrow", "()V");
			// When the object is exactly DBException, the call dispatches virtually in Java.
			// Otherwise the Java rethrow of ThresholdClass is called non-virtually, looking up its
			// ID on each call, so a managed override that calls base does not loop back into
			// itself through Java. For example, a NetworkTimeout wrapper has GetType() equal to
			// NetworkTimeout, which differs from typeof(DBException), so it takes the second
			// branch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_rethrow);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rethrow", "()V"));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.AlreadyOpen']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$AlreadyOpen", DoNotGenerateAcw=true)]
		public class AlreadyOpen : global::DropboxSync.Android.DBException.InvalidOperation {

			/// <summary>
			/// AlreadyOpen derives from InvalidOperation, so catching InvalidOperation or
			/// DBException also catches it. Its constructor is protected, so outside code cannot
			/// create one with new; instances come from wrapping existing Java objects.
			/// </summary>
			protected AlreadyOpen (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Cancelled']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Cancelled", DoNotGenerateAcw=true)]
		public class Cancelled : global::DropboxSync.Android.DBException {

			/// <summary>
			/// Cancelled derives directly from DBException and is the parent of Interrupted.
			/// </summary>
			protected Cancelled (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Disallowed']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Disallowed", DoNotGenerateAcw=true)]
		public class Disallowed : global::DropboxSync.Android.DBException.InvalidOperation {

			/// <summary>
			/// Disallowed is an InvalidOperation and the parent of ReadOnly, giving the chain
			/// ReadOnly, Disallowed, InvalidOperation, DBException.
			/// </summary>
			protected Disallowed (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.DiskSpace']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$DiskSpace", DoNotGenerateAcw=true)]
		public class DiskSpace : global::DropboxSync.Android.DBException {

			/// <summary>
			/// DiskSpace derives directly from DBException, outside the InvalidOperation, Network
			/// and Server groups.
			/// </summary>
			protected DiskSpace (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Exists']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Exists", DoNotGenerateAcw=true)]
		public class Exists : global::DropboxSync.Android.DBException.InvalidOperation {

			/// <summary>
			/// Exists is one of six direct InvalidOperation children, along with AlreadyOpen,
			/// Disallowed, NoThumb, NotFound and Parent.
			/// </summary>
			protected Exists (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.FileIO']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$FileIO", DoNotGenerateAcw=true)]
		public class FileIO : global::DropboxSync.Android.DBException {

			/// <summary>
			/// FileIO derives directly from DBException, so it is an IOException only through that
			/// base.
			/// </summary>
			protected FileIO (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Interrupted']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Interrupted", DoNotGenerateAcw=true)]
		public class Interrupted : global::DropboxSync.Android.DBException.Cancelled {

			/// <summary>
			/// Interrupted is a Cancelled, so a catch on Cancelled also takes it.
			/// </summary>
			protected Interrupted (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.InvalidOperation']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$InvalidOperation", DoNotGenerateAcw=true)]
		public class InvalidOperation : global::DropboxSync.Android.DBException {

			/// <summary>
			/// InvalidOperation is the largest group. Catching it covers AlreadyOpen, Disallowed,
			/// ReadOnly, Exists, NoThumb, NotFound and Parent.
			/// </summary>
			protected InvalidOperation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Network']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Network", DoNotGenerateAcw=true)]
		public class Network : global::DropboxSync.Android.DBException {

			/// <summary>
			/// Network groups NetworkConnection, NetworkTimeout and Ssl under one catchable parent.
			/// </summary>
			protected Network (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.NetworkConnection']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$NetworkConnection", DoNotGenerateAcw=true)]
		public class NetworkConnection : global::DropboxSync.Android.DBException.Network {

			/// <summary>
			/// NetworkConnection sits under Network, beside NetworkTimeout and Ssl.
			/// </summary>
			protected NetworkConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.NetworkTimeout']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$NetworkTimeout", DoNotGenerateAcw=true)]
		public class NetworkTimeout : global::DropboxSync.Android.DBException.Network {

			/// <summary>
			/// A catch on NetworkTimeout, Network or DBException takes a NetworkTimeout.
			/// </summary>
			protected NetworkTimeout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.NoThumb']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$NoThumb", DoNotGenerateAcw=true)]
		public class NoThumb : global::DropboxSync.Android.DBException.InvalidOperation {

			/// <summary>
			/// NoThumb is an InvalidOperation, not a Network or Server error.
			/// </summary>
			protected NoThumb (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.NotFound']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$NotFound", DoNotGenerateAcw=true)]
		public class NotFound : global::DropboxSync.Android.DBException.InvalidOperation {

			/// <summary>
			/// NotFound is an InvalidOperation, so catching InvalidOperation also catches it.
			/// </summary>
			protected NotFound (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.PackageManagerOperationFailedException']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$PackageManagerOperationFailedException", DoNotGenerateAcw=true)]
		public class PackageManagerOperationFailedException : global::DropboxSync.Android.DBException {

			/// <summary>
			/// PackageManagerOperationFailedException derives directly from DBException and belongs
			/// to none of the subgroups.
			/// </summary>
			protected PackageManagerOperationFailedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Parent']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Parent", DoNotGenerateAcw=true)]
		public class Parent : global::DropboxSync.Android.DBException.InvalidOperation {

			/// <summary>
			/// Parent is a direct InvalidOperation child.
			/// </summary>
			protected Parent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Quota']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Quota", DoNotGenerateAcw=true)]
		public class Quota : global::DropboxSync.Android.DBException {

			/// <summary>
			/// Quota derives directly from DBException, separate from the Server group.
			/// </summary>
			protected Quota (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.ReadOnly']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$ReadOnly", DoNotGenerateAcw=true)]
		public class ReadOnly : global::DropboxSync.Android.DBException.Disallowed {

			/// <summary>
			/// ReadOnly is the deepest type here, three levels below DBException through Disallowed
			/// and InvalidOperation.
			/// </summary>
			protected ReadOnly (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Request']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Request", DoNotGenerateAcw=true)]
		public class Request : global::DropboxSync.Android.DBException.Server {

			/// <summary>
			/// Request is a Server error, alongside Response and RetryLater.
			/// </summary>
			protected Request (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Response']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Response", DoNotGenerateAcw=true)]
		public class Response : global::DropboxSync.Android.DBException.Server {

			/// <summary>
			/// Response also derives from Server.
			/// </summary>
			protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.RetryLater']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$RetryLater", DoNotGenerateAcw=true)]
		public class RetryLater : global::DropboxSync.Android.DBException.Server {

			/// <summary>
			/// RetryLater derives from Server too, so one catch on Server covers Request, Response
			/// and RetryLater.
			/// </summary>
			protected RetryLater (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Server']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Server", DoNotGenerateAcw=true)]
		public class Server : global::DropboxSync.Android.DBException {

			/// <summary>
			/// Server is declared after its three children. This compiles because nested types in a
			/// class can refer to one another in any order.
			/// </summary>
			protected Server (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Ssl']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Ssl", DoNotGenerateAcw=true)]
		public class Ssl : global::DropboxSync.Android.DBException.Network {

			/// <summary>
			/// Ssl is a Network error, and through DBException it is also an IOException.
			/// </summary>
			protected Ssl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxException.Unauthorized']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxException$Unauthorized", DoNotGenerateAcw=true)]
		public class Unauthorized : global::DropboxSync.Android.DBException {

			/// <summary>
			/// Unauthorized derives directly from DBException, like DiskSpace, FileIO, Quota and
			/// Cancelled.
			/// </summary>
			protected Unauthorized (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
