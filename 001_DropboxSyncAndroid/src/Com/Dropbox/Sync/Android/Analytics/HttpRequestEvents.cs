/*
 * Lets C# code build and send Java analytics events through JNI, with each wrapper object holding
 * a handle to its Java twin. Completed and Error are each created from an account. Their setters
 * pass one value across JNI and wrap whatever Java returns, so calls can be chained before Log
 * sends the event on. Every wrapper method takes the same path: it looks up and caches a JNI
 * method ID on first use, then compares the runtime type with ThresholdType to choose virtual or
 * nonvirtual dispatch. It also turns arguments into Java references and frees any temporary ones
 * afterwards. The static connector delegates and n_ callbacks run the other way, so Java calls can
 * reach overrides in managed subclasses, and HttpMethod reads its Java enum constants from static
 * fields on demand.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Dropbox.Sync.Android.Analytics
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/analytics/HttpRequestEvents", DoNotGenerateAcw=true)]
	public sealed class HttpRequestEvents : global::Java.Lang.Object {

		/// <summary>
		/// The outer wrapper has only this internal handle constructor, so managed callers cannot
		/// create one; it serves as the holder for the nested types. The runtime calls this
		/// constructor when it wraps an existing Java reference, and transfer tells the wrapper
		/// whether it takes ownership of that reference.
		/// </summary>
		internal HttpRequestEvents (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/analytics/HttpRequestEvents$Completed", DoNotGenerateAcw=true)]
		public class Completed : global::DropboxSync.Android.AnalyticsEvent {

			/// <summary>
			/// Cached global reference to the Java class, zero until the first lookup. The new
			/// modifier hides any member with the same name inherited from the base event wrapper,
			/// so Completed keeps its own class reference rather than resolving the base class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Every method-ID lookup in Completed goes through this property. A wrong class name
			/// here would make each of them fail the first time it runs. Nested Java classes are
			/// named with a $ between the outer and inner class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// FindClass with a ref argument searches only while the cached handle is zero
					// and writes the result back, so later reads return the stored reference
					// without asking the VM again.
					return JNIEnv.FindClass ("com/dropbox/sync/android/analytics/HttpRequestEvents$Completed", ref java_class_handle);
				}
			}

			/// <summary>
			/// The base wrapper uses ThresholdClass as the Java class for nonvirtual calls.
			/// Returning class_ref makes those calls run this Java class's own implementation
			/// rather than a subclass peer's.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// ThresholdType marks where dispatch changes. For a plain Completed, GetType() equals
			/// it and ordinary virtual JNI calls are used. For a subclass such as a MyCompleted,
			/// the two types differ and the methods below switch to nonvirtual calls, so Java
			/// cannot bounce the call back into the managed override and recurse.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Completed); }
			}

			/// <summary>
			/// The runtime calls this constructor when it wraps a Java object that already exists,
			/// such as the result of a setter or the receiver of an n_ callback. It is protected so
			/// that subclasses can offer the same activation path.
			/// </summary>
			protected Completed (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/constructor[@name='HttpRequestEvents.Completed' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccount']]"
			[Register (".ctor", "(Lcom/dropbox/sync/android/DbxAccount;)V", "")]
			public Completed (global::DropboxSync.Android.DBAccount p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor received a zero handle, so Handle is normally still zero
				// here. If the runtime has already attached a Java peer, for example because Java
				// created the object first, the constructor returns so that no second Java object
				// is made.
				if (Handle != IntPtr.Zero)
					return;

				// A managed subclass has its own Java peer class registered for it, so the object
				// must be created from GetType() rather than the fixed Java class. Otherwise Java
				// would hold a plain Completed that could never reach the subclass's overrides.
				if (((object) this).GetType () != typeof (Completed)) {
					// Creation is split in two steps. The allocation step makes the Java object
					// and SetHandle binds it to this wrapper before any Java constructor code
					// runs, so a virtual call made during construction can find this managed
					// instance. TransferLocalRef hands the local reference to the wrapper, so
					// nothing here deletes it.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxAccount;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					// This runs the Java constructor on the allocated object with the same
					// signature and account argument as the allocation step; if the signatures
					// differ, no matching constructor is found.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxAccount;)V", new JValue (p0));
					// This return stops the plain-class path below from creating a second Java
					// object for the subclass case.
					return;
				}

				// The constructor ID is looked up lazily; zero means it has not been fetched yet.
				// JNI method IDs stay valid while the class is loaded, so one static value serves
				// every instance.
				if (id_ctor_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
					id_ctor_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxAccount;)V");
				// This is the same two-step creation as the subclass path, but it uses the cached
				// class and constructor ID, so it skips the signature lookup after the first
				// object is built.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxAccount_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Until this call returns, the Java object exists but its constructor has not run,
				// so the account is bound to it only at this point.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxAccount_, new JValue (p0));
			}

			/// <summary>
			/// Constructor ID for the Java Completed class only. Error keeps a field of the same
			/// name because its ID belongs to a different Java class and cannot be shared.
			/// </summary>
			static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxAccount_;
			/// <summary>
			/// Connector delegate for Java's log. The runtime finds GetLogHandler through the third
			/// argument of the Register attribute on Log when it registers a managed subclass with
			/// the VM.
			/// </summary>
			static Delegate cb_log;
			#pragma warning disable 0169
			/// <summary>
			/// Returns the native-callable delegate that routes Java's log to n_Log.
			/// JNINativeWrapper.CreateDelegate wraps the target so that a managed exception thrown
			/// in the callback is handled at the JNI boundary rather than unwinding through VM
			/// frames.
			/// </summary>
			static Delegate GetLogHandler ()
			{
				// The delegate is built on the first request only. Keeping it in a static field
				// keeps it reachable, so the garbage collector cannot free a delegate that native
				// code still points to.
				if (cb_log == null)
					cb_log = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Log);
				return cb_log;
			}

			/// <summary>
			/// Java enters here when it calls log on an object whose managed type overrides Log.
			/// jnienv is the calling thread's JNI environment and native__this is the Java
			/// receiver.
			/// </summary>
			static void n_Log (IntPtr jnienv, IntPtr native__this)
			{
				// GetObject finds or creates the managed wrapper for the receiver. DoNotTransfer
				// is used because the reference belongs to the JNI call frame and the VM frees it
				// when the call returns.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch here reaches the subclass override. If that override calls
				// base.Log, the nonvirtual branch of Log sends the call to the Java implementation
				// instead of looping back here.
				__this.Log ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of Java's no-argument log method; zero until Log first runs.
			/// </summary>
			static IntPtr id_log;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='log' and count(parameter)=0]"
			[Register ("log", "()V", "GetLogHandler")]
			public virtual unsafe void Log ()
			{
				// The ID is resolved against class_ref once per process. Two threads racing here
				// would both store the same ID, since it is fixed for the loaded class.
				if (id_log == IntPtr.Zero)
					id_log = JNIEnv.GetMethodID (class_ref, "log", "()V");

				// A plain Completed takes the virtual call and Java picks the most derived
				// implementation. A subclass takes the nonvirtual call on ThresholdClass, which
				// reaches the Java code directly. That branch looks up the method ID on every call
				// rather than using the cached one.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_log);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "log", "()V"));
			}

			/// <summary>
			/// Connector for setContentLength. Like all cb_ fields, it stays null until a managed
			/// subclass is registered and asks for its handler.
			/// </summary>
			static Delegate cb_setContentLength_D;
			#pragma warning disable 0169
			/// <summary>
			/// Func&lt;IntPtr, IntPtr, double, IntPtr&gt; matches the native shape of the call: JNI
			/// environment, receiver, the jdouble argument and an object reference returned to
			/// Java.
			/// </summary>
			static Delegate GetSetContentLength_DHandler ()
			{
				if (cb_setContentLength_D == null)
					cb_setContentLength_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetContentLength_D);
				return cb_setContentLength_D;
			}

			/// <summary>
			/// The double arrives by value, so no conversion is needed. The returned wrapper must
			/// go back to Java as a raw reference, because the Java method's declared result is a
			/// Completed.
			/// </summary>
			static IntPtr n_SetContentLength_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle gives Java a fresh local reference to the returned object,
				// which the VM frees when this native frame ends.
				return JNIEnv.ToLocalJniHandle (__this.SetContentLength (p0));
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setContentLength(double); the signature's D is the JNI code for double.
			/// </summary>
			static IntPtr id_setContentLength_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setContentLength' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setContentLength", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetContentLength_DHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetContentLength (double p0)
			{
				// First use resolves the ID; a Java class without this exact signature would fail
				// here rather than at construction.
				if (id_setContentLength_D == IntPtr.Zero)
					id_setContentLength_D = JNIEnv.GetMethodID (class_ref, "setContentLength", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// A call such as SetContentLength(1024) puts 1024.0 into the JValue as a jdouble.
				// The Java result is wrapped with TransferLocalRef, so the wrapper owns and frees
				// that local reference. If Java returns the receiver itself, GetObject hands back
				// the existing managed instance.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setContentLength_D, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setContentLength", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for setEndpoint, whose argument crosses JNI as a Java string reference
			/// rather than a value.
			/// </summary>
			static Delegate cb_setEndpoint_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// The delegate shape takes the string as IntPtr because JNI passes object arguments as
			/// references.
			/// </summary>
			static Delegate GetSetEndpoint_Ljava_lang_String_Handler ()
			{
				if (cb_setEndpoint_Ljava_lang_String_ == null)
					cb_setEndpoint_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEndpoint_Ljava_lang_String_);
				return cb_setEndpoint_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for Java calls to setEndpoint on a subclass instance. It converts the Java
			/// string before calling the managed method.
			/// </summary>
			static IntPtr n_SetEndpoint_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the Java string into a managed string. DoNotTransfer leaves the
				// argument reference to the VM, since it belongs to the caller's frame.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The managed result is turned into a local reference so Java receives an object
				// of the declared return type.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEndpoint (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setEndpoint(String); the return part of the signature lets the Java
			/// method hand back an event for chaining.
			/// </summary>
			static IntPtr id_setEndpoint_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setEndpoint' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setEndpoint", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetEndpoint_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetEndpoint (string p0)
			{
				// Resolved on first call against class_ref, the same way as the other setters.
				if (id_setEndpoint_Ljava_lang_String_ == IntPtr.Zero)
					id_setEndpoint_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEndpoint", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");
				// A managed string cannot be passed to Java directly, so NewString creates a Java
				// string and returns a local reference to it. That reference is owned here and has
				// to be freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The result is held in a local so the argument reference can be freed before
				// returning.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __ret;
				// SetEndpoint("/files") creates one Java string, passes it on the virtual or
				// nonvirtual path chosen by the runtime type, and wraps the returned event.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setEndpoint_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEndpoint", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// This frees the temporary Java string. Local references are limited per native
				// frame, so leaving one behind on every call could exhaust the table on a thread
				// that stays inside native code.
				JNIEnv.DeleteLocalRef (native_p0);
				// The wrapper returned to the caller does not depend on the freed argument
				// reference.
				return __ret;
			}

			/// <summary>
			/// Connector for setHttpResponseCode, which takes a Java int.
			/// </summary>
			static Delegate cb_setHttpResponseCode_I;
			#pragma warning disable 0169
			/// <summary>
			/// Like every connector, the delegate is created lazily once and then shared by all
			/// subclass registrations.
			/// </summary>
			static Delegate GetSetHttpResponseCode_IHandler ()
			{
				if (cb_setHttpResponseCode_I == null)
					cb_setHttpResponseCode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetHttpResponseCode_I);
				return cb_setHttpResponseCode_I;
			}

			/// <summary>
			/// The int arrives as a jint and goes straight to the managed setter.
			/// </summary>
			static IntPtr n_SetHttpResponseCode_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The event returned by the managed override goes back to Java as a new local
				// reference.
				return JNIEnv.ToLocalJniHandle (__this.SetHttpResponseCode (p0));
			}
			#pragma warning restore 0169

			static IntPtr id_setHttpResponseCode_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setHttpResponseCode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setHttpResponseCode", "(I)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetHttpResponseCode_IHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetHttpResponseCode (int p0)
			{
				// This ID is looked up the first time SetHttpResponseCode runs.
				if (id_setHttpResponseCode_I == IntPtr.Zero)
					id_setHttpResponseCode_I = JNIEnv.GetMethodID (class_ref, "setHttpResponseCode", "(I)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// SetHttpResponseCode(404) sends 404 as a jint. No temporary reference is created,
				// so unlike the string setters there is nothing to free afterwards.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setHttpResponseCode_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHttpResponseCode", "(I)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for setIsStreamingReq, whose argument is a Java boolean.
			/// </summary>
			static Delegate cb_setIsStreamingReq_Z;
			#pragma warning disable 0169
			/// <summary>
			/// The delegate carries the bool as a managed bool, and the runtime handles the
			/// jboolean conversion at the boundary.
			/// </summary>
			static Delegate GetSetIsStreamingReq_ZHandler ()
			{
				if (cb_setIsStreamingReq_Z == null)
					cb_setIsStreamingReq_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetIsStreamingReq_Z);
				return cb_setIsStreamingReq_Z;
			}

			/// <summary>
			/// Callback for Java calls to setIsStreamingReq on a managed subclass. It forwards the
			/// flag unchanged.
			/// </summary>
			static IntPtr n_SetIsStreamingReq_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The wrapper returned by the override is handed back to Java as a local
				// reference.
				return JNIEnv.ToLocalJniHandle (__this.SetIsStreamingReq (p0));
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setIsStreamingReq(boolean); Z is the JNI code for boolean.
			/// </summary>
			static IntPtr id_setIsStreamingReq_Z;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setIsStreamingReq' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setIsStreamingReq", "(Z)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetIsStreamingReq_ZHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetIsStreamingReq (bool p0)
			{
				// The ID is fetched on the first call only.
				if (id_setIsStreamingReq_Z == IntPtr.Zero)
					id_setIsStreamingReq_Z = JNIEnv.GetMethodID (class_ref, "setIsStreamingReq", "(Z)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// SetIsStreamingReq(true) places true in the JValue as a jboolean. The returned
				// event is wrapped and owned the same way as in the other setters.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setIsStreamingReq_Z, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIsStreamingReq", "(Z)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for setMethod, whose argument is a Java enum constant.
			/// </summary>
			static Delegate cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_;
			#pragma warning disable 0169
			/// <summary>
			/// The enum reaches the callback as a raw object reference, which is why the delegate
			/// takes IntPtr for it.
			/// </summary>
			static Delegate GetSetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_Handler ()
			{
				if (cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ == null)
					cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_);
				return cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_;
			}

			/// <summary>
			/// Callback for Java calls to setMethod on a managed subclass instance.
			/// </summary>
			static IntPtr n_SetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The enum reference is wrapped as an HttpMethod. DoNotTransfer is used because
				// the VM owns the argument reference for the duration of the call.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod p0 = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's result goes back to Java as a local reference to the returned
				// event.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetMethod (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setMethod, which takes and returns Java objects.
			/// </summary>
			static IntPtr id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setMethod' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.analytics.HttpRequestEvents.HttpMethod']]"
			[Register ("setMethod", "(Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetMethod (global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod p0)
			{
				// The signature names the nested enum with a $, matching the JNI naming of inner
				// classes.
				if (id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ == IntPtr.Zero)
					id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ = JNIEnv.GetMethodID (class_ref, "setMethod", "(Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");
				// The result is stored first so the method has a single exit, matching the shape
				// of the string setters.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __ret;
				// JValue(p0) passes the handle the HttpMethod wrapper already holds, so no local
				// reference is created and none needs to be freed, unlike SetEndpoint.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMethod", "(Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped event from whichever dispatch path ran.
				return __ret;
			}

			/// <summary>
			/// Connector for setPostLength, another double-valued setter.
			/// </summary>
			static Delegate cb_setPostLength_D;
			#pragma warning disable 0169
			/// <summary>
			/// Built once on demand, then reused for every subclass that overrides SetPostLength.
			/// </summary>
			static Delegate GetSetPostLength_DHandler ()
			{
				if (cb_setPostLength_D == null)
					cb_setPostLength_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetPostLength_D);
				return cb_setPostLength_D;
			}

			/// <summary>
			/// Callback taking the length as a jdouble by value.
			/// </summary>
			static IntPtr n_SetPostLength_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the override's result to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetPostLength (p0));
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setPostLength(double).
			/// </summary>
			static IntPtr id_setPostLength_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setPostLength' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setPostLength", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetPostLength_DHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetPostLength (double p0)
			{
				// First call resolves the ID; later calls reuse it.
				if (id_setPostLength_D == IntPtr.Zero)
					id_setPostLength_D = JNIEnv.GetMethodID (class_ref, "setPostLength", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// SetPostLength(2048) passes 2048.0 to Java. A subclass instance takes the
				// nonvirtual branch, which looks up the method ID again on each call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setPostLength_D, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPostLength", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for setReadResponseBytes, also taking a double.
			/// </summary>
			static Delegate cb_setReadResponseBytes_D;
			#pragma warning disable 0169
			/// <summary>
			/// Lazily created like the other connectors and kept static so it stays reachable from
			/// native code.
			/// </summary>
			static Delegate GetSetReadResponseBytes_DHandler ()
			{
				if (cb_setReadResponseBytes_D == null)
					cb_setReadResponseBytes_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetReadResponseBytes_D);
				return cb_setReadResponseBytes_D;
			}

			/// <summary>
			/// Callback that receives the byte count as a double and forwards it unchanged.
			/// </summary>
			static IntPtr n_SetReadResponseBytes_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The override's result is handed back as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetReadResponseBytes (p0));
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setReadResponseBytes(double).
			/// </summary>
			static IntPtr id_setReadResponseBytes_D;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setReadResponseBytes' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setReadResponseBytes", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetReadResponseBytes_DHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetReadResponseBytes (double p0)
			{
				// The ID is resolved against class_ref the first time it is needed.
				if (id_setReadResponseBytes_D == IntPtr.Zero)
					id_setReadResponseBytes_D = JNIEnv.GetMethodID (class_ref, "setReadResponseBytes", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// The double is passed by value on either dispatch path, and the returned event is
				// wrapped with TransferLocalRef so its local reference is freed by the wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setReadResponseBytes_D, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReadResponseBytes", "(D)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for the request-id setter, which takes a Java string.
			/// </summary>
			static Delegate cb_setXDropboxRequestId_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// The delegate shape passes the string as a reference, since JNI never passes strings
			/// by value.
			/// </summary>
			static Delegate GetSetXDropboxRequestId_Ljava_lang_String_Handler ()
			{
				if (cb_setXDropboxRequestId_Ljava_lang_String_ == null)
					cb_setXDropboxRequestId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetXDropboxRequestId_Ljava_lang_String_);
				return cb_setXDropboxRequestId_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for Java calls to the request-id setter on a managed subclass.
			/// </summary>
			static IntPtr n_SetXDropboxRequestId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is copied into a managed string, so the override never holds the
				// Java reference itself.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The returned event becomes a local reference for Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetXDropboxRequestId (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of the request-id setter.
			/// </summary>
			static IntPtr id_setXDropboxRequestId_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setXDropboxRequestId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setXDropboxRequestId", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetXDropboxRequestId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetXDropboxRequestId (string p0)
			{
				// The ID is fetched on the first call.
				if (id_setXDropboxRequestId_Ljava_lang_String_ == IntPtr.Zero)
					id_setXDropboxRequestId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setXDropboxRequestId", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");
				// A temporary Java string is made from the managed value. Its local reference is
				// owned here until it is freed below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __ret;
				// The dispatch path is chosen by comparing the runtime type with ThresholdType, as
				// in every setter.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setXDropboxRequestId_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setXDropboxRequestId", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Freeing the temporary string keeps the local reference table from growing by one
				// per call on long-running native threads.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for setXServerResponseTime. The response time crosses JNI as a string
			/// rather than a number.
			/// </summary>
			static Delegate cb_setXServerResponseTime_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Created once and cached in the static field above.
			/// </summary>
			static Delegate GetSetXServerResponseTime_Ljava_lang_String_Handler ()
			{
				if (cb_setXServerResponseTime_Ljava_lang_String_ == null)
					cb_setXServerResponseTime_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetXServerResponseTime_Ljava_lang_String_);
				return cb_setXServerResponseTime_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback that turns the Java string argument into a managed string before calling
			/// the override.
			/// </summary>
			static IntPtr n_SetXServerResponseTime_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the text. DoNotTransfer leaves the argument reference to be
				// freed by the VM.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's result is turned into a local reference for Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetXServerResponseTime (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setXServerResponseTime(String).
			/// </summary>
			static IntPtr id_setXServerResponseTime_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='setXServerResponseTime' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setXServerResponseTime", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetSetXServerResponseTime_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed SetXServerResponseTime (string p0)
			{
				// The ID is looked up on first use.
				if (id_setXServerResponseTime_Ljava_lang_String_ == IntPtr.Zero)
					id_setXServerResponseTime_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setXServerResponseTime", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");
				// The managed string is converted to a Java string owned by this method until the
				// call completes.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __ret;
				// Both branches pass the same Java string reference; only the dispatch kind
				// differs.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod (Handle, id_setXServerResponseTime_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setXServerResponseTime", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// The temporary reference is freed after the call; the returned wrapper is
				// independent of it.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for startTimerForDuration, a call that takes no arguments.
			/// </summary>
			static Delegate cb_startTimerForDuration;
			#pragma warning disable 0169
			/// <summary>
			/// With no arguments, the delegate takes only the environment and receiver and returns
			/// an object reference.
			/// </summary>
			static Delegate GetStartTimerForDurationHandler ()
			{
				if (cb_startTimerForDuration == null)
					cb_startTimerForDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StartTimerForDuration);
				return cb_startTimerForDuration;
			}

			/// <summary>
			/// Callback for Java calls to startTimerForDuration on a managed subclass.
			/// </summary>
			static IntPtr n_StartTimerForDuration (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The override's returned event goes back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.StartTimerForDuration ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of startTimerForDuration().
			/// </summary>
			static IntPtr id_startTimerForDuration;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='startTimerForDuration' and count(parameter)=0]"
			[Register ("startTimerForDuration", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetStartTimerForDurationHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed StartTimerForDuration ()
			{
				// The ID is resolved on first call. What the Java method does with its timers is
				// up to the Java class; this wrapper only forwards the call.
				if (id_startTimerForDuration == IntPtr.Zero)
					id_startTimerForDuration = JNIEnv.GetMethodID (class_ref, "startTimerForDuration", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// No arguments are marshalled. The returned event is wrapped with TransferLocalRef
				// on both paths.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod  (Handle, id_startTimerForDuration), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startTimerForDuration", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for startTimerForDurationRequest.
			/// </summary>
			static Delegate cb_startTimerForDurationRequest;
			#pragma warning disable 0169
			/// <summary>
			/// Created lazily and stored for reuse by later registrations.
			/// </summary>
			static Delegate GetStartTimerForDurationRequestHandler ()
			{
				if (cb_startTimerForDurationRequest == null)
					cb_startTimerForDurationRequest = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StartTimerForDurationRequest);
				return cb_startTimerForDurationRequest;
			}

			/// <summary>
			/// Callback that forwards Java's call to the managed StartTimerForDurationRequest.
			/// </summary>
			static IntPtr n_StartTimerForDurationRequest (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The result is handed back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.StartTimerForDurationRequest ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of startTimerForDurationRequest().
			/// </summary>
			static IntPtr id_startTimerForDurationRequest;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='startTimerForDurationRequest' and count(parameter)=0]"
			[Register ("startTimerForDurationRequest", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetStartTimerForDurationRequestHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed StartTimerForDurationRequest ()
			{
				// The lookup happens once, on the first call.
				if (id_startTimerForDurationRequest == IntPtr.Zero)
					id_startTimerForDurationRequest = JNIEnv.GetMethodID (class_ref, "startTimerForDurationRequest", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// The wrapper returns whatever event Java gives back, which allows chaining into a
				// setter or Log.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod  (Handle, id_startTimerForDurationRequest), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startTimerForDurationRequest", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for startTimerForDurationResponse.
			/// </summary>
			static Delegate cb_startTimerForDurationResponse;
			#pragma warning disable 0169
			/// <summary>
			/// Built on the first request and kept in a static so native code can keep calling it.
			/// </summary>
			static Delegate GetStartTimerForDurationResponseHandler ()
			{
				if (cb_startTimerForDurationResponse == null)
					cb_startTimerForDurationResponse = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StartTimerForDurationResponse);
				return cb_startTimerForDurationResponse;
			}

			/// <summary>
			/// Callback for Java calls to startTimerForDurationResponse on a subclass instance.
			/// </summary>
			static IntPtr n_StartTimerForDurationResponse (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The returned wrapper becomes a local reference for Java.
				return JNIEnv.ToLocalJniHandle (__this.StartTimerForDurationResponse ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of startTimerForDurationResponse().
			/// </summary>
			static IntPtr id_startTimerForDurationResponse;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='startTimerForDurationResponse' and count(parameter)=0]"
			[Register ("startTimerForDurationResponse", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetStartTimerForDurationResponseHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed StartTimerForDurationResponse ()
			{
				// The ID is resolved against class_ref the first time.
				if (id_startTimerForDurationResponse == IntPtr.Zero)
					id_startTimerForDurationResponse = JNIEnv.GetMethodID (class_ref, "startTimerForDurationResponse", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// Virtual dispatch for a plain Completed; a nonvirtual call to ThresholdClass for
				// a subclass.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod  (Handle, id_startTimerForDurationResponse), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startTimerForDurationResponse", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for stopTimerForDuration, the stop counterpart of startTimerForDuration by
			/// name.
			/// </summary>
			static Delegate cb_stopTimerForDuration;
			#pragma warning disable 0169
			/// <summary>
			/// Created once and reused.
			/// </summary>
			static Delegate GetStopTimerForDurationHandler ()
			{
				if (cb_stopTimerForDuration == null)
					cb_stopTimerForDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StopTimerForDuration);
				return cb_stopTimerForDuration;
			}

			/// <summary>
			/// Callback for Java calls to stopTimerForDuration on a managed subclass.
			/// </summary>
			static IntPtr n_StopTimerForDuration (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the override's event to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.StopTimerForDuration ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of stopTimerForDuration().
			/// </summary>
			static IntPtr id_stopTimerForDuration;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='stopTimerForDuration' and count(parameter)=0]"
			[Register ("stopTimerForDuration", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetStopTimerForDurationHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed StopTimerForDuration ()
			{
				// Looked up on the first call only.
				if (id_stopTimerForDuration == IntPtr.Zero)
					id_stopTimerForDuration = JNIEnv.GetMethodID (class_ref, "stopTimerForDuration", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// There are no arguments to marshal. The returned Java event is wrapped, and its
				// local reference is owned by that wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod  (Handle, id_stopTimerForDuration), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopTimerForDuration", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for stopTimerForDurationRequest.
			/// </summary>
			static Delegate cb_stopTimerForDurationRequest;
			#pragma warning disable 0169
			/// <summary>
			/// Lazily created, then kept in the static field.
			/// </summary>
			static Delegate GetStopTimerForDurationRequestHandler ()
			{
				if (cb_stopTimerForDurationRequest == null)
					cb_stopTimerForDurationRequest = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StopTimerForDurationRequest);
				return cb_stopTimerForDurationRequest;
			}

			/// <summary>
			/// Callback routing Java's stopTimerForDurationRequest to the managed override.
			/// </summary>
			static IntPtr n_StopTimerForDurationRequest (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The override's result is returned as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.StopTimerForDurationRequest ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of stopTimerForDurationRequest().
			/// </summary>
			static IntPtr id_stopTimerForDurationRequest;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='stopTimerForDurationRequest' and count(parameter)=0]"
			[Register ("stopTimerForDurationRequest", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetStopTimerForDurationRequestHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed StopTimerForDurationRequest ()
			{
				// The ID is fetched the first time the method runs.
				if (id_stopTimerForDurationRequest == IntPtr.Zero)
					id_stopTimerForDurationRequest = JNIEnv.GetMethodID (class_ref, "stopTimerForDurationRequest", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// The dispatch path follows the runtime type; the returned event is wrapped for
				// chaining.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod  (Handle, id_stopTimerForDurationRequest), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopTimerForDurationRequest", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;")), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector for stopTimerForDurationResponse.
			/// </summary>
			static Delegate cb_stopTimerForDurationResponse;
			#pragma warning disable 0169
			/// <summary>
			/// Built on first request and reused afterwards.
			/// </summary>
			static Delegate GetStopTimerForDurationResponseHandler ()
			{
				if (cb_stopTimerForDurationResponse == null)
					cb_stopTimerForDurationResponse = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StopTimerForDurationResponse);
				return cb_stopTimerForDurationResponse;
			}

			/// <summary>
			/// Callback routing Java's stopTimerForDurationResponse to the managed override.
			/// </summary>
			static IntPtr n_StopTimerForDurationResponse (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The returned event goes back to Java as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.StopTimerForDurationResponse ());
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of stopTimerForDurationResponse().
			/// </summary>
			static IntPtr id_stopTimerForDurationResponse;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Completed']/method[@name='stopTimerForDurationResponse' and count(parameter)=0]"
			[Register ("stopTimerForDurationResponse", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;", "GetStopTimerForDurationResponseHandler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed StopTimerForDurationResponse ()
			{
				// Resolved against class_ref on first use.
				if (id_stopTimerForDurationResponse == IntPtr.Zero)
					id_stopTimerForDurationResponse = JNIEnv.GetMethodID (class_ref, "stopTimerForDurationResponse", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;");

				// A plain Completed calls virtually; a subclass calls Completed's Java
				// implementation nonvirtually, so base calls from an override do not recurse.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallObjectMethod  (Handle, id_stopTimerForDurationResponse), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Completed> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopTimerForDurationResponse", "()Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Completed;")), JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/analytics/HttpRequestEvents$Error", DoNotGenerateAcw=true)]
		public class Error : global::DropboxSync.Android.AnalyticsEvent {

			/// <summary>
			/// Error's own cached class reference. It is separate from Completed's because the two
			/// wrap different Java classes, even though both hide the base member the same way.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Every Error method-ID lookup depends on this property resolving the Java class by
			/// its JNI name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// The lookup runs only while java_class_handle is zero, and the result is
					// stored back through the ref argument.
					return JNIEnv.FindClass ("com/dropbox/sync/android/analytics/HttpRequestEvents$Error", ref java_class_handle);
				}
			}

			/// <summary>
			/// Nonvirtual calls made for an Error subclass target this Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// When GetType() is exactly Error, methods call Java virtually. For any subclass they
			/// call nonvirtually, which keeps an override's base call from looping back into
			/// managed code.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Error); }
			}

			/// <summary>
			/// Activation constructor used by the runtime to wrap an existing Java Error, such as
			/// one returned from a setter.
			/// </summary>
			protected Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/constructor[@name='HttpRequestEvents.Error' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccount']]"
			[Register (".ctor", "(Lcom/dropbox/sync/android/DbxAccount;)V", "")]
			public Error (global::DropboxSync.Android.DBAccount p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The handle is non-zero only if a Java peer was attached before this constructor
				// body ran. In that case creating another Java object would leave two peers, so
				// the constructor returns.
				if (Handle != IntPtr.Zero)
					return;

				// A managed subclass of Error must be created from its own registered Java peer
				// class so that Java calls reach its overrides.
				if (((object) this).GetType () != typeof (Error)) {
					// The allocation step makes the subclass's Java object and binds it to this
					// wrapper before its constructor runs. The wrapper takes ownership of the
					// local reference.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/dropbox/sync/android/DbxAccount;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					// This runs the Java constructor with the account argument, using the same
					// signature as the allocation step.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/dropbox/sync/android/DbxAccount;)V", new JValue (p0));
					// The early return keeps the plain-Error path from creating a second object.
					return;
				}

				// The constructor ID for the Java Error class is cached on first construction.
				if (id_ctor_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
					id_ctor_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/dropbox/sync/android/DbxAccount;)V");
				// Creates the plain Java Error from the cached class and constructor ID.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_dropbox_sync_android_DbxAccount_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// The account is passed to the Java constructor here; the event is fully
				// initialized only after this call.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_dropbox_sync_android_DbxAccount_, new JValue (p0));
			}

			/// <summary>
			/// Error's constructor ID. It is separate from Completed's field of the same name
			/// because method IDs are tied to their class.
			/// </summary>
			static IntPtr id_ctor_Lcom_dropbox_sync_android_DbxAccount_;
			/// <summary>
			/// Connector for Error's log, reached through the Register attribute on Log when a
			/// subclass is registered.
			/// </summary>
			static Delegate cb_log;
			#pragma warning disable 0169
			/// <summary>
			/// Returns the cached delegate. CreateDelegate wraps n_Log so that a managed exception
			/// in the callback is handled at the JNI boundary.
			/// </summary>
			static Delegate GetLogHandler ()
			{
				// Built the first time it is requested and kept static so native code can keep
				// calling it.
				if (cb_log == null)
					cb_log = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Log);
				return cb_log;
			}

			/// <summary>
			/// Java enters here when log is called on an Error whose managed type overrides Log.
			/// </summary>
			static void n_Log (IntPtr jnienv, IntPtr native__this)
			{
				// Finds or creates the managed wrapper for the receiver without taking ownership
				// of the frame's reference.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Dispatches virtually, reaching the override; a base.Log call inside it takes the
				// nonvirtual path below.
				__this.Log ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of Error's log()V.
			/// </summary>
			static IntPtr id_log;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='log' and count(parameter)=0]"
			[Register ("log", "()V", "GetLogHandler")]
			public virtual unsafe void Log ()
			{
				// Resolved once against Error's class reference.
				if (id_log == IntPtr.Zero)
					id_log = JNIEnv.GetMethodID (class_ref, "log", "()V");

				// For an exact Error, a virtual call. For a subclass, a nonvirtual call whose ID
				// is looked up on each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_log);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "log", "()V"));
			}

			/// <summary>
			/// Connector for setCauseMessage, which takes a Java string.
			/// </summary>
			static Delegate cb_setCauseMessage_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Created once on demand and stored for reuse.
			/// </summary>
			static Delegate GetSetCauseMessage_Ljava_lang_String_Handler ()
			{
				if (cb_setCauseMessage_Ljava_lang_String_ == null)
					cb_setCauseMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCauseMessage_Ljava_lang_String_);
				return cb_setCauseMessage_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for Java calls to setCauseMessage on a managed subclass of Error.
			/// </summary>
			static IntPtr n_SetCauseMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string argument into managed memory. The VM keeps ownership of
				// the argument reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Returns the override's Error to Java as a new local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCauseMessage (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setCauseMessage(String). The return type in the signature is Error, not
			/// Completed.
			/// </summary>
			static IntPtr id_setCauseMessage_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='setCauseMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCauseMessage", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;", "GetSetCauseMessage_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error SetCauseMessage (string p0)
			{
				// Looked up the first time SetCauseMessage runs.
				if (id_setCauseMessage_Ljava_lang_String_ == IntPtr.Zero)
					id_setCauseMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCauseMessage", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;");
				// Creates a temporary Java string from the message. Its local reference is owned
				// here until the call finishes.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __ret;
				// The same string reference goes down whichever dispatch path the runtime type
				// selects.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallObjectMethod (Handle, id_setCauseMessage_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCauseMessage", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the temporary string so repeated calls do not pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for setCauseTypeName.
			/// </summary>
			static Delegate cb_setCauseTypeName_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Lazily built and cached in the static above.
			/// </summary>
			static Delegate GetSetCauseTypeName_Ljava_lang_String_Handler ()
			{
				if (cb_setCauseTypeName_Ljava_lang_String_ == null)
					cb_setCauseTypeName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCauseTypeName_Ljava_lang_String_);
				return cb_setCauseTypeName_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback that converts the type-name argument and forwards it to the managed
			/// override.
			/// </summary>
			static IntPtr n_SetCauseTypeName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the text; DoNotTransfer leaves the argument reference to the
				// VM.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The returned Error wrapper is handed to Java as a local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCauseTypeName (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setCauseTypeName(String).
			/// </summary>
			static IntPtr id_setCauseTypeName_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='setCauseTypeName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCauseTypeName", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;", "GetSetCauseTypeName_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error SetCauseTypeName (string p0)
			{
				// Fetched on first call.
				if (id_setCauseTypeName_Ljava_lang_String_ == IntPtr.Zero)
					id_setCauseTypeName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCauseTypeName", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;");
				// The managed type name becomes a temporary Java string.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __ret;
				// Runtime type decides the dispatch; the returned Error is wrapped with
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallObjectMethod (Handle, id_setCauseTypeName_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCauseTypeName", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the temporary type-name string after the call.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for Error's setEndpoint. It is separate from Completed's because its Java
			/// method returns Error.
			/// </summary>
			static Delegate cb_setEndpoint_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Built once and reused.
			/// </summary>
			static Delegate GetSetEndpoint_Ljava_lang_String_Handler ()
			{
				if (cb_setEndpoint_Ljava_lang_String_ == null)
					cb_setEndpoint_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEndpoint_Ljava_lang_String_);
				return cb_setEndpoint_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for Java calls to setEndpoint on an Error subclass.
			/// </summary>
			static IntPtr n_SetEndpoint_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the endpoint text into a managed string.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Returns the override's result as a local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEndpoint (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of Error.setEndpoint(String).
			/// </summary>
			static IntPtr id_setEndpoint_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='setEndpoint' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setEndpoint", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;", "GetSetEndpoint_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error SetEndpoint (string p0)
			{
				// Resolved against Error's class, so it cannot be swapped with Completed's ID for
				// the same method name.
				if (id_setEndpoint_Ljava_lang_String_ == IntPtr.Zero)
					id_setEndpoint_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEndpoint", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;");
				// Temporary Java string for the endpoint, owned until it is freed below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __ret;
				// SetEndpoint("/files") on a plain Error makes a virtual call; on a subclass it
				// makes a nonvirtual call into Error's Java method.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallObjectMethod (Handle, id_setEndpoint_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEndpoint", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the endpoint string; the returned wrapper does not depend on it.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for setExceptionMessage.
			/// </summary>
			static Delegate cb_setExceptionMessage_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Lazily created once and then shared.
			/// </summary>
			static Delegate GetSetExceptionMessage_Ljava_lang_String_Handler ()
			{
				if (cb_setExceptionMessage_Ljava_lang_String_ == null)
					cb_setExceptionMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetExceptionMessage_Ljava_lang_String_);
				return cb_setExceptionMessage_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for Java calls to setExceptionMessage on a managed subclass.
			/// </summary>
			static IntPtr n_SetExceptionMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the message into a managed string before calling the override.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's returned Error becomes a local reference for Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetExceptionMessage (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setExceptionMessage(String).
			/// </summary>
			static IntPtr id_setExceptionMessage_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='setExceptionMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setExceptionMessage", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;", "GetSetExceptionMessage_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error SetExceptionMessage (string p0)
			{
				// Looked up on the first call.
				if (id_setExceptionMessage_Ljava_lang_String_ == IntPtr.Zero)
					id_setExceptionMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setExceptionMessage", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;");
				// Temporary Java string for the message.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __ret;
				// Dispatch follows the ThresholdType comparison, as in every method here.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallObjectMethod (Handle, id_setExceptionMessage_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExceptionMessage", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the temporary message string after the call returns.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for setExceptionTypeName.
			/// </summary>
			static Delegate cb_setExceptionTypeName_Ljava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Created on first request and kept static.
			/// </summary>
			static Delegate GetSetExceptionTypeName_Ljava_lang_String_Handler ()
			{
				if (cb_setExceptionTypeName_Ljava_lang_String_ == null)
					cb_setExceptionTypeName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetExceptionTypeName_Ljava_lang_String_);
				return cb_setExceptionTypeName_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback forwarding Java's setExceptionTypeName to the managed override.
			/// </summary>
			static IntPtr n_SetExceptionTypeName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the type name; the argument reference stays with the VM.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The returned Error goes back to Java as a local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetExceptionTypeName (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of setExceptionTypeName(String).
			/// </summary>
			static IntPtr id_setExceptionTypeName_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='setExceptionTypeName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setExceptionTypeName", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;", "GetSetExceptionTypeName_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error SetExceptionTypeName (string p0)
			{
				// Fetched once on first use.
				if (id_setExceptionTypeName_Ljava_lang_String_ == IntPtr.Zero)
					id_setExceptionTypeName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setExceptionTypeName", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;");
				// Temporary Java string for the exception type name.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __ret;
				// The result is wrapped with TransferLocalRef on either path, so the wrapper frees
				// Java's returned reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallObjectMethod (Handle, id_setExceptionTypeName_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExceptionTypeName", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the temporary type-name string.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Connector for Error's setMethod, which takes the nested HttpMethod enum.
			/// </summary>
			static Delegate cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_;
			#pragma warning disable 0169
			/// <summary>
			/// Built on first request and reused.
			/// </summary>
			static Delegate GetSetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_Handler ()
			{
				if (cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ == null)
					cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_);
				return cb_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_;
			}

			/// <summary>
			/// Callback for Java calls to setMethod on an Error subclass.
			/// </summary>
			static IntPtr n_SetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __this = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the enum argument as an HttpMethod without taking ownership of the frame's
				// reference.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod p0 = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Returns the override's Error to Java as a local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetMethod (p0));
				return __ret;
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID of Error.setMethod(HttpMethod).
			/// </summary>
			static IntPtr id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.Error']/method[@name='setMethod' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.analytics.HttpRequestEvents.HttpMethod']]"
			[Register ("setMethod", "(Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;", "GetSetMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_Handler")]
			public virtual unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error SetMethod (global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod p0)
			{
				// Resolved against Error's class on the first call.
				if (id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ == IntPtr.Zero)
					id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_ = JNIEnv.GetMethodID (class_ref, "setMethod", "(Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;");
				// The result is held so both dispatch branches share one return.
				global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error __ret;
				// Passes the handle held by the HttpMethod wrapper directly; no temporary
				// reference is made, so nothing is freed afterwards.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallObjectMethod (Handle, id_setMethod_Lcom_dropbox_sync_android_analytics_HttpRequestEvents_HttpMethod_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.Error> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMethod", "(Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$Error;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				// Returns the wrapped Error for chaining.
				return __ret;
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod", DoNotGenerateAcw=true)]
		public sealed class HttpMethod : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/field[@name='http_method_get']"
			[Register ("http_method_get")]
			public static global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod HttpMethodGet {
				// Each read goes back to Java for the static field, so the property returns a
				// wrapper for whatever object the field currently holds.
				get {
					// The field ID is cached on first access; zero means it has not been looked up
					// yet.
					if (http_method_get_jfieldId == IntPtr.Zero)
						http_method_get_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_get", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// GetStaticObjectField returns a local reference to the constant.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, http_method_get_jfieldId);
					// TransferLocalRef gives that local reference to the wrapper, which frees it.
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes the static field on the Java class. The new value is seen by every later
				// read of this property.
				set {
					// The setter resolves the field ID itself, so it works even if the getter was
					// never called.
					if (http_method_get_jfieldId == IntPtr.Zero)
						http_method_get_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_get", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// ToLocalJniHandle makes a temporary local reference to the value being
					// stored.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					// Stores the reference into the Java static field; the field then refers to
					// the object independently of this local reference.
					JNIEnv.SetStaticField (class_ref, http_method_get_jfieldId, native_value);
					// Frees the temporary local reference created for the store.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Cached field ID shared by the getter and setter of HttpMethodGet.
			/// </summary>
			static IntPtr http_method_get_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/field[@name='http_method_get_to_file']"
			[Register ("http_method_get_to_file")]
			public static global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod HttpMethodGetToFile {
				// Reads the current value of the http_method_get_to_file static field from Java.
				get {
					// Lazily resolves the field ID by name and type signature.
					if (http_method_get_to_file_jfieldId == IntPtr.Zero)
						http_method_get_to_file_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_get_to_file", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// The local reference returned here is owned by the wrapper created next.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, http_method_get_to_file_jfieldId);
					// Wraps the constant with ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores a new value into the same static field.
				set {
					if (http_method_get_to_file_jfieldId == IntPtr.Zero)
						http_method_get_to_file_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_get_to_file", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// A temporary reference to the value is needed because JNI stores raw
					// references.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, http_method_get_to_file_jfieldId, native_value);
					// Frees the temporary reference once the field holds the value.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID cache for HttpMethodGetToFile.
			/// </summary>
			static IntPtr http_method_get_to_file_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/field[@name='http_method_num_values']"
			[Register ("http_method_num_values")]
			public static global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod HttpMethodNumValues {
				// Reads http_method_num_values from Java on every access.
				get {
					// The first access resolves the field ID; later ones reuse it.
					if (http_method_num_values_jfieldId == IntPtr.Zero)
						http_method_num_values_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_num_values", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, http_method_num_values_jfieldId);
					// Wraps the constant and takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes the static field with the given wrapper's object.
				set {
					if (http_method_num_values_jfieldId == IntPtr.Zero)
						http_method_num_values_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_num_values", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// Converts the wrapper to a temporary local reference for the store.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, http_method_num_values_jfieldId, native_value);
					// The temporary reference is released after the store.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID cache for HttpMethodNumValues.
			/// </summary>
			static IntPtr http_method_num_values_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/field[@name='http_method_post']"
			[Register ("http_method_post")]
			public static global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod HttpMethodPost {
				// Fetches the http_method_post constant from Java each time it is read.
				get {
					// The field ID is looked up once by name and type.
					if (http_method_post_jfieldId == IntPtr.Zero)
						http_method_post_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_post", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// The static field read yields a local reference owned by the next call.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, http_method_post_jfieldId);
					// Wraps the constant; the wrapper frees the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Replaces the value of the Java static field.
				set {
					if (http_method_post_jfieldId == IntPtr.Zero)
						http_method_post_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_post", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// A temporary reference to the value is made for the JNI store.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, http_method_post_jfieldId, native_value);
					// Freed once the store completes.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID cache for HttpMethodPost.
			/// </summary>
			static IntPtr http_method_post_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/field[@name='http_method_put_file']"
			[Register ("http_method_put_file")]
			public static global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod HttpMethodPutFile {
				// Fetches the http_method_put_file constant from Java on every read.
				get {
					// Resolves the field ID on first use.
					if (http_method_put_file_jfieldId == IntPtr.Zero)
						http_method_put_file_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_put_file", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, http_method_put_file_jfieldId);
					// Returns a wrapper that owns the local reference from the read.
					return global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores a new value into the Java static field.
				set {
					if (http_method_put_file_jfieldId == IntPtr.Zero)
						http_method_put_file_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "http_method_put_file", "Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
					// Temporary local reference to the value for the store.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, http_method_put_file_jfieldId, native_value);
					// Releases the temporary reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID cache for HttpMethodPutFile.
			/// </summary>
			static IntPtr http_method_put_file_jfieldId;

			/// <summary>
			/// Cached class reference for the Java enum, kept apart from the base enum wrapper's
			/// own reference.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Every static field and method lookup on HttpMethod goes through this property, so
			/// the properties above resolve the class before their first field lookup.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// The class is looked up only while the cached handle is zero.
					return JNIEnv.FindClass ("com/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod", ref java_class_handle);
				}
			}

			/// <summary>
			/// Nonvirtual calls made on behalf of this wrapper target the Java enum class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Since HttpMethod is sealed, the runtime type always equals this value.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (HttpMethod); }
			}

			/// <summary>
			/// The only constructor wraps an existing Java constant, so managed code never creates
			/// new enum values; instances come from the static properties, ValueOf or Values.
			/// </summary>
			internal HttpMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;", "")]
			public static unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod ValueOf (string p0)
			{
				// The static method ID is resolved once, with GetStaticMethodID because valueOf
				// belongs to the class, not to an instance.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
				// Creates a temporary Java string holding the constant name to look up.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The name must match a declared constant exactly, including case; for example
				// ValueOf("http_method_post") matches the constant registered as http_method_post.
				// A Java enum's valueOf throws for an unknown name, and that error reaches the
				// caller as an exception.
				var __ret = global::Java.Lang.Object.GetObject<global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the temporary name string. This line is reached only if the lookup
				// returned normally.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}
			/// <summary>
			/// Cached ID of the static valueOf method.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android.analytics']/class[@name='HttpRequestEvents.HttpMethod']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;", "")]
			public static unsafe global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod[] Values ()
			{
				// Resolves the static values method once.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod;");
				// GetArray copies the Java array returned by values into a managed HttpMethod
				// array and takes ownership of the array's local reference. The managed array is
				// separate from the Java one, so changing its elements does not affect Java.
				return (global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents.HttpMethod));
			}
			/// <summary>
			/// Cached ID of the static values method.
			/// </summary>
			static IntPtr id_values;
		}
	}
}
