/*
 * Wraps a Java account manager object for C# through JNI. Each member looks up a Java method ID
 * once, caches it, calls the Java method on the wrapped handle, and turns the result back into a
 * managed wrapper. Each overridable member also has a static delegate and an n_ callback, so Java
 * can reach a C# subclass that overrides it; the Register attribute strings tie each member to
 * those handlers. Account-change callbacks go through IAccountListener: the LinkedAccountChanged
 * event creates one IAccountListenerImplementor, registers it with AddListener, and raises each
 * callback as AccountChangedEventArgs. GetInstance is the static entry point that returns the
 * manager.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Java;
using Java.Interop;
using Java.Lang;
using             Java.Lang.Annotation;
using Java.Nio;
using Java.Nio.Channels;
using Java.Nio.Charset;
using Java.Sql;
using Java.Util;
using         Java.Util.Concurrent;
using           Java.Util.Concurrent.Locks;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxAccountManager", DoNotGenerateAcw=true)]
	public class DBAccountManager : global::Java.Lang.Object {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/field[@name='SDK_VERSION_NAME']"
		[Register ("SDK_VERSION_NAME")]
		public const string SdkVersionName = (string) "3.1.2";
		
		/// <summary>
		/// Cached JNI class reference, shared by all instances; it stays zero until class_ref first
		/// passes it by ref to FindClass, which fills it in.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the passed reference or leaves it with the caller.
		/// </summary>
		protected DBAccountManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Because FindClass receives java_class_handle by ref, the class lookup runs once and
		/// later reads return the cached handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccountManager", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Together with ThresholdType, this is compared against GetType() in every member to
		/// choose between a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Only an instance whose runtime type is exactly DBAccountManager takes the plain virtual
		/// call path in the members below.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBAccountManager); }
		}

		/// <summary>
		/// Holds the JNI-callable delegate once it is created, so the native layer always gets the
		/// same delegate object and it is not collected.
		/// </summary>
		static Delegate cb_hasLinkedAccount;
		/// <summary>
		/// The Register attribute on HasLinkedAccount names this method, and the runtime calls it
		/// when a C# subclass overrides the property and Java must be able to call the override.
		/// </summary>
		static Delegate GetHasLinkedAccountHandler ()
		{
			if (cb_hasLinkedAccount == null)
				cb_hasLinkedAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasLinkedAccount);
			return cb_hasLinkedAccount;
		}

		/// <summary>
		/// Entry point from Java. The raw this pointer is wrapped with DoNotTransfer because the
		/// reference belongs to the JNI call, and the managed property is then read, which may be
		/// an override.
		/// </summary>
		static bool n_HasLinkedAccount (IntPtr jnienv, IntPtr native__this)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasLinkedAccount;
		}
		
		/// <summary>
		/// Java method ID for hasLinkedAccount. It stays zero until the first read and is reused
		/// after that.
		/// </summary>
		static IntPtr id_hasLinkedAccount;
		public virtual bool HasLinkedAccount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='hasLinkedAccount' and count(parameter)=0]"
			[Register ("hasLinkedAccount", "()Z", "GetHasLinkedAccountHandler")]
			get {
				// Resolved lazily on first use; every later call skips the GetMethodID lookup.
				if (id_hasLinkedAccount == IntPtr.Zero)
					id_hasLinkedAccount = JNIEnv.GetMethodID (class_ref, "hasLinkedAccount", "()Z");
				// For an exact DBAccountManager, a normal virtual call lets Java dispatch. For a
				// C# subclass, a nonvirtual call runs this class's Java implementation, so Java
				// does not dispatch back into the managed override and loop forever.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_hasLinkedAccount);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasLinkedAccount", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed callback that serves LinkedAccount.
		/// </summary>
		static Delegate cb_getLinkedAccount;
		static Delegate GetGetLinkedAccountHandler ()
		{
			if (cb_getLinkedAccount == null)
				cb_getLinkedAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLinkedAccount);
			return cb_getLinkedAccount;
		}

		/// <summary>
		/// Reads the managed LinkedAccount, which may be overridden, and returns it to Java as a
		/// new local reference that the caller then owns.
		/// </summary>
		static IntPtr n_GetLinkedAccount (IntPtr jnienv, IntPtr native__this)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LinkedAccount);
		}
		
		/// <summary>
		/// Cached method ID for getLinkedAccount, filled in on first access.
		/// </summary>
		static IntPtr id_getLinkedAccount;
		public virtual DBAccount LinkedAccount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='getLinkedAccount' and count(parameter)=0]"
			[Register ("getLinkedAccount", "()Lcom/dropbox/sync/android/DbxAccount;", "GetGetLinkedAccountHandler")]
			get {
				// Lazy method ID lookup that runs only on the first access.
				if (id_getLinkedAccount == IntPtr.Zero)
					id_getLinkedAccount = JNIEnv.GetMethodID (class_ref, "getLinkedAccount", "()Lcom/dropbox/sync/android/DbxAccount;");
				// TransferLocalRef hands the local reference returned by Java to the wrapper, so
				// it is released with the wrapper and not leaked. A zero handle from Java gives
				// null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<DBAccount>  (JNIEnv.CallObjectMethod  (Handle, id_getLinkedAccount), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<DBAccount>  (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLinkedAccount", "()Lcom/dropbox/sync/android/DbxAccount;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the callback that serves LinkedAccounts.
		/// </summary>
		static Delegate cb_getLinkedAccounts;
		static Delegate GetGetLinkedAccountsHandler ()
		{
			if (cb_getLinkedAccounts == null)
				cb_getLinkedAccounts = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLinkedAccounts);
			return cb_getLinkedAccounts;
		}

		/// <summary>
		/// Turns the managed list into a Java list handle, so a C# override can answer Java's
		/// getLinkedAccounts.
		/// </summary>
		static IntPtr n_GetLinkedAccounts (IntPtr jnienv, IntPtr native__this)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList converts the IList<DBAccount> into a java.util.List local reference that
			// Java can consume.
			return JavaList<DBAccount>.ToLocalJniHandle (__this.LinkedAccounts);
		}
		
		/// <summary>
		/// Cached method ID for getLinkedAccounts.
		/// </summary>
		static IntPtr id_getLinkedAccounts;
		public virtual IList<DBAccount> LinkedAccounts {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='getLinkedAccounts' and count(parameter)=0]"
			[Register ("getLinkedAccounts", "()Ljava/util/List;", "GetGetLinkedAccountsHandler")]
			get {
				if (id_getLinkedAccounts == IntPtr.Zero)
					id_getLinkedAccounts = JNIEnv.GetMethodID (class_ref, "getLinkedAccounts", "()Ljava/util/List;");
				// The java.util.List returned by Java is wrapped as a JavaList<DBAccount>, and the
				// wrapper takes over the returned local reference.
				if (GetType () == ThresholdType)
					return JavaList<DBAccount>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getLinkedAccounts), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<DBAccount>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLinkedAccounts", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the addListener callback. The same delegate serves every subclass
		/// instance.
		/// </summary>
		static Delegate cb_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_;
		static Delegate GetAddListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_Handler ()
		{
			if (cb_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ == null)
				cb_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_);
			return cb_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_;
		}

		/// <summary>
		/// Entry point used when Java calls addListener on an instance whose C# type overrides
		/// AddListener.
		/// </summary>
		static void n_AddListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is resolved to an IAccountListener. A listener implemented only
			// in Java resolves through the interface's Register attribute to
			// IAccountListenerInvoker.
			DBAccountManager.IAccountListener l = global::Java.Lang.Object.GetObject<DBAccountManager.IAccountListener> (native_l, JniHandleOwnership.DoNotTransfer);
			__this.AddListener (l);
		}
		
		/// <summary>
		/// Cached method ID for addListener(AccountListener).
		/// </summary>
		static IntPtr id_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='addListener' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccountManager.AccountListener']]"
		[Register ("addListener", "(Lcom/dropbox/sync/android/DbxAccountManager$AccountListener;)V", "GetAddListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_Handler")]
		public virtual void AddListener (DBAccountManager.IAccountListener l)
		{
			if (id_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ == IntPtr.Zero)
				id_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ = JNIEnv.GetMethodID (class_ref, "addListener", "(Lcom/dropbox/sync/android/DbxAccountManager$AccountListener;)V");
			// new JValue(l) passes the listener's Java handle. The LinkedAccountChanged event
			// reaches this method with the implementor it creates.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_, new JValue (l));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addListener", "(Lcom/dropbox/sync/android/DbxAccountManager$AccountListener;)V"), new JValue (l));
		}
		
		/// <summary>
		/// Static method ID. The Register connector for GetInstance is empty because a static
		/// method cannot be overridden, so it has no callback delegate.
		/// </summary>
		static IntPtr id_getInstance_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='getInstance' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcom/dropbox/sync/android/DbxAccountManager;", "")]
		public static DBAccountManager GetInstance (global::Android.Content.Context applicationContext, string appKey, string appSecret)
		{
			if (id_getInstance_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcom/dropbox/sync/android/DbxAccountManager;");
			// Both strings become Java strings held as local references, and they must stay valid
			// until the static call returns.
			IntPtr native_appKey = JNIEnv.NewString (appKey);
			IntPtr native_appSecret = JNIEnv.NewString (appSecret);
			// The returned manager reference is handed to the wrapper with TransferLocalRef. A
			// zero handle gives null.
			DBAccountManager __ret = global::Java.Lang.Object.GetObject<DBAccountManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, new JValue (applicationContext), new JValue (native_appKey), new JValue (native_appSecret)), JniHandleOwnership.TransferLocalRef);
			// The string locals are deleted only after the call, because Java reads them during
			// it. Without this step, repeated calls on one thread would keep filling the local
			// reference table.
			JNIEnv.DeleteLocalRef (native_appKey);
			JNIEnv.DeleteLocalRef (native_appSecret);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the removeListener callback, the counterpart of the addListener
		/// handler.
		/// </summary>
		static Delegate cb_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_;
		static Delegate GetRemoveListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_Handler ()
		{
			if (cb_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ == null)
				cb_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_);
			return cb_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_;
		}

		/// <summary>
		/// Entry point used when Java calls removeListener on a C# subclass that overrides
		/// RemoveListener.
		/// </summary>
		static void n_RemoveListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			DBAccountManager.IAccountListener l = global::Java.Lang.Object.GetObject<DBAccountManager.IAccountListener> (native_l, JniHandleOwnership.DoNotTransfer);
			__this.RemoveListener (l);
		}
		
		/// <summary>
		/// Cached method ID for removeListener(AccountListener).
		/// </summary>
		static IntPtr id_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='removeListener' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccountManager.AccountListener']]"
		[Register ("removeListener", "(Lcom/dropbox/sync/android/DbxAccountManager$AccountListener;)V", "GetRemoveListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_Handler")]
		public virtual void RemoveListener (DBAccountManager.IAccountListener l)
		{
			if (id_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ == IntPtr.Zero)
				id_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_ = JNIEnv.GetMethodID (class_ref, "removeListener", "(Lcom/dropbox/sync/android/DbxAccountManager$AccountListener;)V");
			// The listener is passed by its Java handle, so only a listener registered earlier
			// through AddListener refers to the same Java object.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeListener_Lcom_dropbox_sync_android_DbxAccountManager_AccountListener_, new JValue (l));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeListener", "(Lcom/dropbox/sync/android/DbxAccountManager$AccountListener;)V"), new JValue (l));
		}

		/// <summary>
		/// Cached delegate for the Activity overload of startLink.
		/// </summary>
		static Delegate cb_startLink_Landroid_app_Activity_I;
		static Delegate GetStartLink_Landroid_app_Activity_IHandler ()
		{
			if (cb_startLink_Landroid_app_Activity_I == null)
				cb_startLink_Landroid_app_Activity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_StartLink_Landroid_app_Activity_I);
			return cb_startLink_Landroid_app_Activity_I;
		}

		/// <summary>
		/// Resolves the Activity wrapper and forwards callbackRequestCode unchanged to the managed
		/// StartLink, which may be an override.
		/// </summary>
		static void n_StartLink_Landroid_app_Activity_I (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, int callbackRequestCode)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			__this.StartLink (activity, callbackRequestCode);
		}
		
		/// <summary>
		/// Has its own method ID because this overload's JNI signature (Activity, int) differs from
		/// the Fragment overload.
		/// </summary>
		static IntPtr id_startLink_Landroid_app_Activity_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='startLink' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='int']]"
		[Register ("startLink", "(Landroid/app/Activity;I)V", "GetStartLink_Landroid_app_Activity_IHandler")]
		public virtual void StartLink (global::Android.App.Activity activity, int callbackRequestCode)
		{
			// The method ID is bound to the exact signature "(Landroid/app/Activity;I)V", so it
			// cannot be shared with the other startLink overload.
			if (id_startLink_Landroid_app_Activity_I == IntPtr.Zero)
				id_startLink_Landroid_app_Activity_I = JNIEnv.GetMethodID (class_ref, "startLink", "(Landroid/app/Activity;I)V");
			// The Activity's Java handle and the request code go to Java as two JValue arguments,
			// in declaration order.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_startLink_Landroid_app_Activity_I, new JValue (activity), new JValue (callbackRequestCode));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startLink", "(Landroid/app/Activity;I)V"), new JValue (activity), new JValue (callbackRequestCode));
		}

		/// <summary>
		/// Cached delegate for the startLink overload that takes a platform android.app.Fragment,
		/// which is a different type from the support-library fragment used below.
		/// </summary>
		static Delegate cb_startLink_Landroid_app_Fragment_I;
		static Delegate GetStartLink_Landroid_app_Fragment_IHandler ()
		{
			if (cb_startLink_Landroid_app_Fragment_I == null)
				cb_startLink_Landroid_app_Fragment_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_StartLink_Landroid_app_Fragment_I);
			return cb_startLink_Landroid_app_Fragment_I;
		}

		/// <summary>
		/// Entry point used when Java calls the Fragment overload of startLink on a C# override.
		/// </summary>
		static void n_StartLink_Landroid_app_Fragment_I (IntPtr jnienv, IntPtr native__this, IntPtr native_fragment, int callbackRequestCode)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Fragment fragment = global::Java.Lang.Object.GetObject<global::Android.App.Fragment> (native_fragment, JniHandleOwnership.DoNotTransfer);
			__this.StartLink (fragment, callbackRequestCode);
		}
		
		/// <summary>
		/// Cached method ID for startLink(android.app.Fragment, int).
		/// </summary>
		static IntPtr id_startLink_Landroid_app_Fragment_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='startLink' and count(parameter)=2 and parameter[1][@type='android.app.Fragment'] and parameter[2][@type='int']]"
		[Register ("startLink", "(Landroid/app/Fragment;I)V", "GetStartLink_Landroid_app_Fragment_IHandler")]
		public virtual void StartLink (global::Android.App.Fragment fragment, int callbackRequestCode)
		{
			// Resolved against the Fragment signature. Passing a support-library fragment would
			// not match this method ID.
			if (id_startLink_Landroid_app_Fragment_I == IntPtr.Zero)
				id_startLink_Landroid_app_Fragment_I = JNIEnv.GetMethodID (class_ref, "startLink", "(Landroid/app/Fragment;I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_startLink_Landroid_app_Fragment_I, new JValue (fragment), new JValue (callbackRequestCode));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startLink", "(Landroid/app/Fragment;I)V"), new JValue (fragment), new JValue (callbackRequestCode));
		}

		/// <summary>
		/// Cached delegate for startLinkFromSupportFragment. The Java method has its own name, so
		/// it does not overload startLink.
		/// </summary>
		static Delegate cb_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I;
		static Delegate GetStartLinkFromSupportFragment_Landroid_support_v4_app_Fragment_IHandler ()
		{
			if (cb_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I == null)
				cb_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_StartLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I);
			return cb_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I;
		}

		/// <summary>
		/// p0 and p1 are the support fragment and the int, in that order, as the JNI signature
		/// gives them.
		/// </summary>
		static void n_StartLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartLinkFromSupportFragment (p0, p1);
		}
		
		/// <summary>
		/// Cached method ID for startLinkFromSupportFragment(android.support.v4.app.Fragment, int).
		/// </summary>
		static IntPtr id_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='startLinkFromSupportFragment' and count(parameter)=2 and parameter[1][@type='android.support.v4.app.Fragment'] and parameter[2][@type='int']]"
		[Register ("startLinkFromSupportFragment", "(Landroid/support/v4/app/Fragment;I)V", "GetStartLinkFromSupportFragment_Landroid_support_v4_app_Fragment_IHandler")]
		public virtual void StartLinkFromSupportFragment (global::Android.Support.V4.App.Fragment p0, int p1)
		{
			// Lazily resolves the method ID that takes the support-library Fragment signature.
			if (id_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I == IntPtr.Zero)
				id_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I = JNIEnv.GetMethodID (class_ref, "startLinkFromSupportFragment", "(Landroid/support/v4/app/Fragment;I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_startLinkFromSupportFragment_Landroid_support_v4_app_Fragment_I, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startLinkFromSupportFragment", "(Landroid/support/v4/app/Fragment;I)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Cached delegate for the unlink callback.
		/// </summary>
		static Delegate cb_unlink;
		static Delegate GetUnlinkHandler ()
		{
			if (cb_unlink == null)
				cb_unlink = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Unlink);
			return cb_unlink;
		}

		/// <summary>
		/// Entry point used when Java calls unlink on a C# subclass that overrides Unlink.
		/// </summary>
		static void n_Unlink (IntPtr jnienv, IntPtr native__this)
		{
			DBAccountManager __this = global::Java.Lang.Object.GetObject<DBAccountManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unlink ();
		}
		
		/// <summary>
		/// Cached method ID for unlink.
		/// </summary>
		static IntPtr id_unlink;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/method[@name='unlink' and count(parameter)=0]"
		[Register ("unlink", "()V", "GetUnlinkHandler")]
		public virtual void Unlink ()
		{
			// Resolves the unlink method ID only on the first call.
			if (id_unlink == IntPtr.Zero)
				id_unlink = JNIEnv.GetMethodID (class_ref, "unlink", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_unlink);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unlink", "()V"));
		}

		/// <summary>
		/// Holds the one listener implementor shared by all LinkedAccountChanged subscribers. Being
		/// weak, it is reused only while the implementor is still alive.
		/// </summary>
		WeakReference weak_implementor_AddListener;
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager']/interface[@name='AccountListener']"
		public event EventHandler<AccountChangedEventArgs> LinkedAccountChanged {
			// Adding a handler reuses a live implementor if there is one. Otherwise EventHelper
			// creates one through __CreateIAccountListenerImplementor and registers it with
			// AddListener. In both cases the delegate is then added to that implementor's Handler.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<DBAccountManager.IAccountListener, DBAccountManager.IAccountListenerImplementor>(
						ref weak_implementor_AddListener,
						__CreateIAccountListenerImplementor,
						AddListener,
						__h => __h.Handler += value);
			}
			// Removing a handler takes the delegate out of Handler. When __IsEmpty then reports no
			// handlers left, EventHelper unregisters the implementor through RemoveListener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<DBAccountManager.IAccountListener, DBAccountManager.IAccountListenerImplementor>(
						ref weak_implementor_AddListener,
						DBAccountManager.IAccountListenerImplementor.__IsEmpty,
						RemoveListener,
						__h => __h.Handler -= value);
			}
		}
		
		/// <summary>
		/// Passes this manager in as the sender, so every LinkedAccountChanged handler receives the
		/// manager that raised it.
		/// </summary>
		DBAccountManager.IAccountListenerImplementor __CreateIAccountListenerImplementor ()
		{
			return new DBAccountManager.IAccountListenerImplementor (this);
		}

		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager.AccountListener']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxAccountManager$AccountListener", DoNotGenerateAcw=true)]
		internal class IAccountListenerInvoker : global::Java.Lang.Object, IAccountListener {
			/// <summary>
			/// Per-instance global reference to the concrete Java class of the wrapped listener,
			/// used as ThresholdClass and for method lookups. Different listeners can have
			/// different classes.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Class reference of the AccountListener interface, looked up once when the type is
			/// initialized and used only by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccountManager$AccountListener");

			/// <summary>
			/// Cached delegate that lets Java reach a managed OnLinkedAccountChange through this
			/// invoker's Register entry.
			/// </summary>
			static Delegate cb_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_;
			static Delegate GetOnLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_Handler ()
			{
				if (cb_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_ == null)
					cb_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_);
				return cb_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_;
			}

			/// <summary>
			/// Wraps all three handles without taking ownership, then calls the managed listener
			/// with the manager and account arguments in their original order.
			/// </summary>
			static void n_OnLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				DBAccountManager.IAccountListener __this = global::Java.Lang.Object.GetObject<DBAccountManager.IAccountListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				DBAccountManager p0 = global::Java.Lang.Object.GetObject<DBAccountManager> (native_p0, JniHandleOwnership.DoNotTransfer);
				DBAccount p1 = global::Java.Lang.Object.GetObject<DBAccount> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnLinkedAccountChange (p0, p1);
			}
			
			/// <summary>
			/// Per-instance method ID, because it is resolved against this object's own class_ref
			/// and not against the interface.
			/// </summary>
			IntPtr id_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_;
			/// <summary>
			/// Calls the Java listener's onLinkedAccountChange, passing both wrappers by their Java
			/// handles.
			/// </summary>
			public void OnLinkedAccountChange (DBAccountManager p0, DBAccount p1)
			{
				if (id_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
					id_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetMethodID (class_ref, "onLinkedAccountChange", "(Lcom/dropbox/sync/android/DbxAccountManager;Lcom/dropbox/sync/android/DbxAccount;)V");
				JNIEnv.CallVoidMethod (Handle, id_onLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_, new JValue (p0), new JValue (p1));
			}
			
			/// <summary>
			/// Validate runs inside the base constructor argument, so a handle of the wrong type
			/// throws before any wrapper is built around it.
			/// </summary>
			public IAccountListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The object's class arrives as a local reference, which becomes invalid when the
				// current JNI frame ends.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// It is promoted to a global reference so class_ref stays valid for the invoker's
				// lifetime, and the local copy is then deleted.
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the listener already mapped to the handle, or a new wrapper, with ownership
			/// handled as transfer specifies.
			/// </summary>
			public static IAccountListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject <IAccountListener> (handle, transfer);
			}

			/// <summary>
			/// Accepts only handles whose object implements the AccountListener interface. For any
			/// other handle it throws InvalidCastException with both class names.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxAccountManager.AccountListener"));
				return handle;
			}
			
			/// <summary>
			/// Releases the global class reference taken in the constructor. Resetting it to zero
			/// makes a second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Returns the concrete class, not the interface, so the threshold check always matches
			/// this object's real Java type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IAccountListenerInvoker); }
			}
			
		}
		/// <summary>
		/// Carries the two arguments of onLinkedAccountChange into managed event handlers. The
		/// implementor builds one of these for each callback.
		/// </summary>
		public class AccountChangedEventArgs : EventArgs {
			DBAccountManager p0;
			DBAccount p1;
			
			/// <summary>
			/// Stores both arguments unchanged. P0 returns the first argument and P1 the second.
			/// </summary>
			public AccountChangedEventArgs (DBAccountManager p0, DBAccount p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			
			public DBAccountManager P0 {
				get { return p0; }
			}
			
			public DBAccount P1 {
				get { return p1; }
			}
		}
		
		/// <summary>
		/// The Register name gives this class its own Java peer class, so Java holds a real
		/// AccountListener object that calls back into managed code.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/dropbox/sync/android/DbxAccountManager_AccountListenerImplementor")]
		internal sealed class IAccountListenerImplementor : global::Java.Lang.Object, IAccountListener {
			object sender;
			
			/// <summary>
			/// The base constructor allocates the Java peer through StartCreateInstance. The
			/// wrapper then takes over that local reference.
			/// </summary>
			public IAccountListenerImplementor (object sender) 
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/dropbox/sync/android/DbxAccountManager_AccountListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// The Java constructor runs only after the managed wrapper is bound to the handle,
				// so callbacks made during construction find this object.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// The same sender is passed to every handler invocation.
				this.sender = sender;
			}
			
			#pragma warning disable 0169
			/// <summary>
			/// Multicast delegate that the LinkedAccountChanged accessors add to and remove from
			/// through EventHelper. A null value means no subscribers.
			/// </summary>
			public EventHandler<AccountChangedEventArgs> Handler;
			#pragma warning restore 0169
			
			/// <summary>
			/// Java calls this for each account change. The call is turned into one multicast
			/// invocation on Handler.
			/// </summary>
			public void OnLinkedAccountChange (DBAccountManager p0, DBAccount p1)
			{
				// Handler is copied to a local first, so a handler removed between the null check
				// and the call cannot cause a null dereference.
				EventHandler<AccountChangedEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new AccountChangedEventArgs (p0, p1));
			}
			
			/// <summary>
			/// EventHelper uses this check to decide when the last subscriber is gone and the Java
			/// listener can be removed.
			/// </summary>
			internal static bool __IsEmpty (IAccountListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager.AccountListener']"
		[Register ("com/dropbox/sync/android/DbxAccountManager$AccountListener", "", "DropboxSync.Android.DBAccountManager/IAccountListenerInvoker")]
		public interface IAccountListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager.AccountListener']/method[@name='onLinkedAccountChange' and count(parameter)=2 and parameter[1][@type='com.dropbox.sync.android.DbxAccountManager'] and parameter[2][@type='com.dropbox.sync.android.DbxAccount']]"
			[Register ("onLinkedAccountChange", "(Lcom/dropbox/sync/android/DbxAccountManager;Lcom/dropbox/sync/android/DbxAccount;)V", "GetOnLinkedAccountChange_Lcom_dropbox_sync_android_DbxAccountManager_Lcom_dropbox_sync_android_DbxAccount_Handler:DropboxSync.Android.DBAccountManager/IAccountListenerInvoker, DropboxSync.Android")]
			void OnLinkedAccountChange (DBAccountManager p0, DBAccount p1);
			
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager.AppConfigStrings']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxAccountManager$AppConfigStrings", DoNotGenerateAcw=true)]
		public class AppConfigStrings : global::Java.Lang.Object {
			/// <summary>
			/// Only wraps an existing Java AppConfigStrings object. This wrapper exposes no members
			/// of its own.
			/// </summary>
			protected AppConfigStrings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager.ConfigurationMismatchException']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxAccountManager$ConfigurationMismatchException", DoNotGenerateAcw=true)]
		public class ConfigurationMismatchException : global::DropboxSync.Android.DBRuntimeException.IllegalArgument {
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAccountManager.ConfigurationMismatchException']/field[@name='serialVersionUID']"
			[Register ("serialVersionUID")]
			public const long SerialVersionUID = (long) 1;
			
			/// <summary>
			/// The new modifier hides the outer class's cache, so this nested exception type caches
			/// its own Java class reference.
			/// </summary>
			internal static new IntPtr java_class_handle;
			
			/// <summary>
			/// Wraps an existing Java ConfigurationMismatchException. The transfer semantics match
			/// the outer constructor.
			/// </summary>
			protected ConfigurationMismatchException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Looks up the nested exception's JNI class name and caches it in its own
			/// java_class_handle.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccountManager$ConfigurationMismatchException", ref java_class_handle);
				}
			}
			
			/// <summary>
			/// Points the threshold checks at this exception class, so inherited members pick
			/// virtual or nonvirtual calls correctly for this type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Only an exact ConfigurationMismatchException instance takes the virtual call path in
			/// inherited members.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ConfigurationMismatchException); }
			}
			
		}
	}
}
