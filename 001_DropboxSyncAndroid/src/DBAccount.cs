/*
 * Lets C# code use a Java account object through JNI, and lets Java call back into C# overrides of
 * its members. Each member looks up a JNI method id once and caches it. It then makes a virtual
 * call when the object is exactly DBAccount, or a non-virtual call against the Java class when a
 * C# subclass is involved. Static n_ methods, handed out by the Get...Handler methods, receive
 * calls from Java, find the C# wrapper and forward to the public member. The AccountChanged event
 * shares one Java listener object per account: it is registered on the first subscription and
 * unregistered when the last handler goes.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace DropboxSync.Android
{
	[Register ("com/dropbox/sync/android/DbxAccount", DoNotGenerateAcw = true)]
	public class DBAccount : Java.Lang.Object
	{
		/// <summary>
		/// Cached Java class reference, which FindClass fills through class_ref on first use and
		/// which all instances share.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Each cb_ field caches the delegate given to the runtime for one Java-to-C# callback, and
		/// each id_ field caches a JNI method id; the null or zero checks below build each at most
		/// once.
		/// </summary>
		static Delegate cb_getAccountInfo;
		static IntPtr id_getAccountInfo;
		static Delegate cb_isLinked;
		static IntPtr id_isLinked;
		static Delegate cb_getUserId;
		static IntPtr id_getUserId;
		static Delegate cb_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_;
		static IntPtr id_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_;
		static Delegate cb_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_;
		static IntPtr id_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_;
		static Delegate cb_unlink;
		static IntPtr id_unlink;

		/// <summary>
		/// Weak link to the IListenerImplementor registered for AccountChanged, so later
		/// subscriptions reuse the same Java listener instead of adding another.
		/// </summary>
		WeakReference weak_implementor_AddListener;

		/// <summary>
		/// Wraps an existing Java handle; transfer says whether this wrapper takes over the
		/// reference or leaves it with the caller.
		/// </summary>
		protected DBAccount (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccount", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are what every member below compares against to choose
		/// between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (DBAccount); }
		}

		static Delegate GetGetAccountInfoHandler ()
		{
			// Built once and reused; JNINativeWrapper wraps n_GetAccountInfo so the runtime can
			// register it as the Java method's native implementation.
			if (cb_getAccountInfo == null)
				cb_getAccountInfo = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAccountInfo));
			return cb_getAccountInfo;
		}

		static IntPtr n_GetAccountInfo (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the handle belongs to the Java caller and the lookup must not
			// release it.
			DBAccount __this = Java.Lang.Object.GetObject<DBAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.AccountInfo);
		}

		public virtual DBAccountInfo AccountInfo {
			[Register ("getAccountInfo", "()Lcom/dropbox/sync/android/DbxAccountInfo;", "GetGetAccountInfoHandler")]
			get {
				if (id_getAccountInfo == IntPtr.Zero)
					id_getAccountInfo = JNIEnv.GetMethodID (class_ref, "getAccountInfo", "()Lcom/dropbox/sync/android/DbxAccountInfo;");

				// For exactly DBAccount, a plain virtual call. For a C# subclass, a virtual call
				// would reach its Java peer, come back into the C# override and loop, so the
				// branch below calls the Java implementation non-virtually.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<DBAccountInfo> (JNIEnv.CallObjectMethod (Handle, id_getAccountInfo), JniHandleOwnership.TransferLocalRef);

				return Java.Lang.Object.GetObject<DBAccountInfo> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccountInfo", "()Lcom/dropbox/sync/android/DbxAccountInfo;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetIsLinkedHandler ()
		{
			if (cb_isLinked == null)
				cb_isLinked = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsLinked));
			// Same lazy, build-once pattern as the account-info handler.
			return cb_isLinked;
		}

		static bool n_IsLinked (IntPtr jnienv, IntPtr native__this)
		{
			DBAccount __this = Java.Lang.Object.GetObject<DBAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the C# property, so a subclass override answers Java's isLinked call.
			return __this.IsLinked;
		}

		public virtual bool IsLinked {
			[Register ("isLinked", "()Z", "GetIsLinkedHandler")]
			get {
				if (id_isLinked == IntPtr.Zero)
					id_isLinked = JNIEnv.GetMethodID (class_ref, "isLinked", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isLinked);

				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLinked", "()Z"));
			}
		}

		static Delegate GetGetUserIdHandler ()
		{
			if (cb_getUserId == null)
				cb_getUserId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetUserId));
			return cb_getUserId;
		}

		static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
		{
			DBAccount __this = Java.Lang.Object.GetObject<DBAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the C# string into a Java local reference that becomes the Java
			// method's result.
			return JNIEnv.NewString (__this.UserId);
		}

		public virtual string UserId {
			[Register ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
			get {
				if (id_getUserId == IntPtr.Zero)
					id_getUserId = JNIEnv.GetMethodID (class_ref, "getUserId", "()Ljava/lang/String;");

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUserId), JniHandleOwnership.TransferLocalRef);

				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUserId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetAddListener_Lcom_dropbox_sync_android_DbxAccount_Listener_Handler ()
		{
			if (cb_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ == null)
				cb_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AddListener_Lcom_dropbox_sync_android_DbxAccount_Listener_));
			return cb_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_;
		}

		static void n_AddListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBAccount __this = Java.Lang.Object.GetObject<DBAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the Java listener to a C# object; a listener written in Java gets an
			// IListenerInvoker wrapper, as named by IListener's Register attribute.
			IListener l = Java.Lang.Object.GetObject<IListener> (native_l, JniHandleOwnership.DoNotTransfer);
			// Forwarding lets a C# subclass override AddListener and see listeners added from
			// Java.
			__this.AddListener (l);
		}

		[Register ("addListener", "(Lcom/dropbox/sync/android/DbxAccount$Listener;)V", "GetAddListener_Lcom_dropbox_sync_android_DbxAccount_Listener_Handler")]
		public virtual void AddListener (IListener l)
		{
			if (id_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ == IntPtr.Zero)
				id_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ = JNIEnv.GetMethodID (class_ref, "addListener", "(Lcom/dropbox/sync/android/DbxAccount$Listener;)V");

			// new JValue(l) passes the listener's Java handle as the single argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addListener_Lcom_dropbox_sync_android_DbxAccount_Listener_, new JValue[] { new JValue (l) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addListener", "(Lcom/dropbox/sync/android/DbxAccount$Listener;)V"), new JValue[] { new JValue (l) });
		}

		static Delegate GetRemoveListener_Lcom_dropbox_sync_android_DbxAccount_Listener_Handler ()
		{
			if (cb_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ == null)
				cb_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_RemoveListener_Lcom_dropbox_sync_android_DbxAccount_Listener_));
			return cb_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_;
		}

		static void n_RemoveListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBAccount __this = Java.Lang.Object.GetObject<DBAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IListener l = Java.Lang.Object.GetObject<IListener> (native_l, JniHandleOwnership.DoNotTransfer);
			// Forwarding lets a C# subclass override RemoveListener and see removals made from
			// Java.
			__this.RemoveListener (l);
		}

		[Register ("removeListener", "(Lcom/dropbox/sync/android/DbxAccount$Listener;)V", "GetRemoveListener_Lcom_dropbox_sync_android_DbxAccount_Listener_Handler")]
		public virtual void RemoveListener (IListener l)
		{
			if (id_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ == IntPtr.Zero)
				id_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_ = JNIEnv.GetMethodID (class_ref, "removeListener", "(Lcom/dropbox/sync/android/DbxAccount$Listener;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeListener_Lcom_dropbox_sync_android_DbxAccount_Listener_, new JValue[] { new JValue (l) });
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeListener", "(Lcom/dropbox/sync/android/DbxAccount$Listener;)V"), new JValue[] { new JValue (l) });
		}

		static Delegate GetUnlinkHandler ()
		{
			if (cb_unlink == null)
				cb_unlink = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Unlink));
			return cb_unlink;
		}

		static void n_Unlink (IntPtr jnienv, IntPtr native__this)
		{
			DBAccount __this = Java.Lang.Object.GetObject<DBAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's unlink call to the C# method, which may be a subclass override.
			__this.Unlink ();
		}

		[Register ("unlink", "()V", "GetUnlinkHandler")]
		public virtual void Unlink ()
		{
			if (id_unlink == IntPtr.Zero)
				id_unlink = JNIEnv.GetMethodID (class_ref, "unlink", "()V");

			// Same virtual or non-virtual choice as the other members, for the same reason.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_unlink);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unlink", "()V"));
		}

		/// <summary>
		/// On first use, subscribing creates one IListenerImplementor, registers it through
		/// AddListener and then appends the handler; later subscriptions only append, while the
		/// weak reference still holds the implementor. Unsubscribing removes the handler, and once
		/// __IsEmpty reports no handlers left it calls RemoveListener. Handlers get this DBAccount
		/// as sender and the changed account in EventArgs.P0.
		/// </summary>
		public event EventHandler<EventArgs> AccountChanged {
			add {
				EventHelper.AddEventHandler<IListener, IListenerImplementor> (
						ref weak_implementor_AddListener,
						__CreateIListenerImplementor,
						AddListener,
						__h => __h.Handler += value);
			}
			remove {
				EventHelper.RemoveEventHandler<IListener, IListenerImplementor> (
						ref weak_implementor_AddListener,
						IListenerImplementor.__IsEmpty,
						RemoveListener,
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this account as the sender for every AccountChanged handler call.
		/// </summary>
		IListenerImplementor __CreateIListenerImplementor ()
		{
			return new IListenerImplementor (this);
		}

		/// <summary>
		/// Wraps a listener written in Java so C# code can call its onAccountChange through the
		/// IListener interface.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxAccount$Listener", DoNotGenerateAcw = true)]
		internal class IListenerInvoker : Java.Lang.Object, IListener, IJavaObject, IDisposable
		{
			/// <summary>
			/// Resolved once when the type is initialised; Validate checks every incoming handle
			/// against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccount$Listener");

			/// <summary>
			/// Global reference to the runtime class of this Java object, used to look up method
			/// ids and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			static Delegate cb_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_;
			/// <summary>
			/// Per instance rather than static, because each instance looks it up on its own
			/// class_ref.
			/// </summary>
			IntPtr id_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_;

			public IListenerInvoker (IntPtr handle, JniHandleOwnership transfer)
				: base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid during this call, so
				// it is promoted to a global one and the local reference is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			public static IListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Fails early with the real Java class name in the message, before the base
				// constructor takes the handle.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxAccount.Listener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The zero check and the reset stop a second Dispose from deleting the global
				// reference twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (IListenerInvoker); }
			}

			static Delegate GetOnAccountChange_Lcom_dropbox_sync_android_DbxAccount_Handler ()
			{
				if (cb_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_ == null)
					cb_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_OnAccountChange_Lcom_dropbox_sync_android_DbxAccount_));
				return cb_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_;
			}

			static void n_OnAccountChange_Lcom_dropbox_sync_android_DbxAccount_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IListener __this = Java.Lang.Object.GetObject<IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				DBAccount p0 = Java.Lang.Object.GetObject<DBAccount> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Forwards Java's callback to whichever C# object wraps the listener.
				__this.OnAccountChange (p0);
			}

			public void OnAccountChange (DBAccount p0)
			{
				if (id_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
					id_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetMethodID (class_ref, "onAccountChange", "(Lcom/dropbox/sync/android/DbxAccount;)V");
				// Virtual call, so the Java object's own onAccountChange runs.
				JNIEnv.CallVoidMethod (Handle, id_onAccountChange_Lcom_dropbox_sync_android_DbxAccount_, new JValue[] { new JValue (p0) });
			}
		}

		/// <summary>
		/// Carries the account from onAccountChange to AccountChanged handlers; inside DBAccount it
		/// hides System.EventArgs.
		/// </summary>
		public class EventArgs : System.EventArgs
		{
			DBAccount p0;

			public EventArgs (DBAccount p0)
			{
				this.p0 = p0;
			}

			public DBAccount P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Java object created from C#: when Java calls its onAccountChange, it raises the handlers
		/// collected by AccountChanged.
		/// </summary>
		[Register ("mono/com/dropbox/sync/android/DbxAccount_ListenerImplementor")]
		internal sealed class IListenerImplementor : Java.Lang.Object, IListener, IJavaObject, IDisposable
		{
			object sender;

			/// <summary>
			/// Multicast delegate that the event accessors add to and remove from.
			/// </summary>
			public EventHandler<EventArgs> Handler;

			/// <summary>
			/// StartCreateInstance creates the Java object for the no-argument constructor
			/// signature, and FinishCreateInstance runs that constructor once the wrapper owns the
			/// handle.
			/// </summary>
			public IListenerImplementor (object sender)
				: base (JNIEnv.StartCreateInstance ("mono/com/dropbox/sync/android/DbxAccount_ListenerImplementor", "()V", new JValue[0]),
						JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
				this.sender = sender;
			}

			public void OnAccountChange (DBAccount p0)
			{
				// Copying Handler to a local first means a removal on another thread between the
				// null test and the call cannot invoke null.
				EventHandler<EventArgs> handler = Handler;
				if (handler != null)
					handler (sender, new EventArgs (p0));
			}

			/// <summary>
			/// The remove accessor uses this to decide when to unregister from Java: it returns
			/// true once the last handler is gone.
			/// </summary>
			internal static bool __IsEmpty (IListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Wraps the Java exception of the same name; it derives from DBException.Unauthorized, so
		/// it is treated as that kind of error.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxAccount$ObsoleteDataException", DoNotGenerateAcw = true)]
		public class ObsoleteDataException : DBException.Unauthorized
		{
			[Register ("serialVersionUID")]
			public const long SerialVersionUID = 0L;

			internal static IntPtr java_class_handle;

			protected ObsoleteDataException (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccount$ObsoleteDataException", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (ObsoleteDataException); }
			}
		}

		/// <summary>
		/// Callback contract for account changes; the Register attribute names IListenerInvoker as
		/// the wrapper for Java implementations that reach C#.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxAccount$Listener", "", "DropboxSync.Android.DBAccount/IListenerInvoker")]
		public interface IListener : IJavaObject, IDisposable
		{
			[Register ("onAccountChange", "(Lcom/dropbox/sync/android/DbxAccount;)V", "GetOnAccountChange_Lcom_dropbox_sync_android_DbxAccount_Handler:DropboxSync.Android.DBAccount/IListenerInvoker, DropboxSync.Android")]
			void OnAccountChange (DBAccount p0);
		}
	}
}
