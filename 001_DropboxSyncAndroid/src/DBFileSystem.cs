/*
 * Exposes the Java DbxFileSystem class and its nested types to managed code through JNI, and lets
 * managed subclasses override its methods. Each instance member looks up a Java method ID once,
 * then calls it virtually when the object is exactly the wrapper type, or nonvirtually on the Java
 * class when it is a managed subclass. Static n_ callbacks carry calls from Java back into those
 * overrides. Enum wrappers read Java static fields, invoker classes wrap Java-side listener
 * objects, and implementor classes relay listener callbacks as managed events, which
 * SyncStatusEvent uses to register one shared listener on first subscription.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Java.Net;

namespace DropboxSync.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem", DoNotGenerateAcw=true)]
	public class DBFileSystem : global::DropboxSync.Android.CoreClient {
		/// <summary>
		/// Cached JNI handle of the Java DbxFileSystem class, zero until class_ref first runs; new
		/// hides the CoreClient field of the same name so this type and its base each keep the
		/// handle of their own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass with a ref argument does the lookup only while java_class_handle is zero and
		/// afterwards returns the stored handle, so every method ID below is resolved against one
		/// class handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java class the nonvirtual branches target; this pair lets a managed subclass reach the
		/// Java implementation of this class instead of its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every member compares GetType() with this value: an exact match means a plain wrapper,
		/// so a virtual Java call is correct; a managed subclass gets a nonvirtual call instead,
		/// because when its override calls base, a virtual call would reach the Java peer's
		/// override and come back into managed code without end.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBFileSystem); }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one; transfer tells the base whether
		/// this wrapper now owns the reference and must release it, or the caller keeps it. There
		/// is no public constructor, so instances come from Java, for example through ForAccount.
		/// </summary>
		protected DBFileSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		 /// <summary>
		 /// Delegate built once and reused for every subclass that overrides Account; holding it in
		 /// a static field keeps it reachable for as long as Java may call through it.
		 /// </summary>
		 static Delegate cb_getAccount;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Account names this method; the runtime calls it only when a
		/// managed subclass overrides Account, and binds the delegate as the native body of
		/// getAccount on that subclass's Java peer.
		/// </summary>
		static Delegate GetGetAccountHandler ()
		{
			if (cb_getAccount == null)
				cb_getAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccount);
			return cb_getAccount;
		}

		/// <summary>
		/// Entry point when Java calls getAccount on the peer of an overriding subclass; it returns
		/// whatever the managed override produces, as a JNI handle.
		/// </summary>
		static IntPtr n_GetAccount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller's frame; taking
			// ownership would release a reference Java still uses.
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a fresh local reference to the account, separate from
			// the one the managed wrapper holds, so the Java frame can release it independently.
			return JNIEnv.ToLocalJniHandle (__this.Account);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getAccount, zero until the first virtual call; an ID stays valid while the
		/// class stays loaded, so one lookup serves every later call on every instance.
		/// </summary>
		static IntPtr id_getAccount;
		public virtual unsafe global::DropboxSync.Android.DBAccount Account {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='getAccount' and count(parameter)=0]"
			[Register ("getAccount", "()Lcom/dropbox/sync/android/DbxAccount;", "GetGetAccountHandler")]
			get {
				// Only the virtual branch uses the cached ID; the nonvirtual branch below looks
				// the ID up on ThresholdClass on every call.
				if (id_getAccount == IntPtr.Zero)
					id_getAccount = JNIEnv.GetMethodID (class_ref, "getAccount", "()Lcom/dropbox/sync/android/DbxAccount;");

				// TransferLocalRef gives the DBAccount wrapper ownership of the local reference
				// the call returns, so repeated reads do not pile up references; a null Java
				// result comes back as null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBAccount>(JNIEnv.CallObjectMethod  (Handle, id_getAccount), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBAccount>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccount", "()Lcom/dropbox/sync/android/DbxAccount;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getFileCacheSize;
#pragma warning disable 0169
		/// <summary>
		/// Same once-only delegate pattern as Account, typed Func&lt;IntPtr, IntPtr, long&gt;
		/// because getFileCacheSize returns a primitive long under the JNI signature ()J.
		/// </summary>
		static Delegate GetGetFileCacheSizeHandler ()
		{
			if (cb_getFileCacheSize == null)
				cb_getFileCacheSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFileCacheSize);
			return cb_getFileCacheSize;
		}

		/// <summary>
		/// A long crosses JNI by value, so this callback returns the override's result directly,
		/// with none of the reference conversion the object-returning callbacks need.
		/// </summary>
		static long n_GetFileCacheSize (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FileCacheSize;
		}
#pragma warning restore 0169

		static IntPtr id_getFileCacheSize;
		/// <summary>
		/// Each read is a fresh call to Java getFileCacheSize; no value is kept on the managed
		/// side, so two reads in a row can differ if Java changes the cache in between.
		/// </summary>
		public virtual unsafe long FileCacheSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='getFileCacheSize' and count(parameter)=0]"
			[Register ("getFileCacheSize", "()J", "GetGetFileCacheSizeHandler")]
			get {
				if (id_getFileCacheSize == IntPtr.Zero)
					id_getFileCacheSize = JNIEnv.GetMethodID (class_ref, "getFileCacheSize", "()J");

				// CallLongMethod returns the raw 64-bit value; the nonvirtual path differs only in
				// binding the call to ThresholdClass, giving a subclass the Java result rather
				// than its own override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_getFileCacheSize);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFileCacheSize", "()J"));
			}
		}

		static Delegate cb_hasSynced;
#pragma warning disable 0169
		static Delegate GetHasSyncedHandler ()
		{
			if (cb_hasSynced == null)
				cb_hasSynced = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasSynced);
			return cb_hasSynced;
		}

		/// <summary>
		/// Java Z arrives as a managed bool, so the override's result passes back unchanged.
		/// </summary>
		static bool n_HasSynced (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasSynced;
		}
#pragma warning restore 0169

		static IntPtr id_hasSynced;
		/// <summary>
		/// A live read of Java hasSynced on each access; code that waits on it must read it again
		/// instead of keeping an earlier value.
		/// </summary>
		public virtual unsafe bool HasSynced {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='hasSynced' and count(parameter)=0]"
			[Register ("hasSynced", "()Z", "GetHasSyncedHandler")]
			get {
				if (id_hasSynced == IntPtr.Zero)
					id_hasSynced = JNIEnv.GetMethodID (class_ref, "hasSynced", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_hasSynced);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasSynced", "()Z"));
			}
		}

		static Delegate cb_isShutDown;
#pragma warning disable 0169
		static Delegate GetIsShutDownHandler ()
		{
			if (cb_isShutDown == null)
				cb_isShutDown = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShutDown);
			return cb_isShutDown;
		}

		/// <summary>
		/// Callback for subclasses that override IsShutDown; like HasSynced it needs no reference
		/// handling for its bool.
		/// </summary>
		static bool n_IsShutDown (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShutDown;
		}
#pragma warning restore 0169

		static IntPtr id_isShutDown;
		/// <summary>
		/// Also a live Java read; ShutDown in this class does not dispose the wrapper or clear
		/// Handle, so IsShutDown stays callable after it.
		/// </summary>
		public virtual unsafe bool IsShutDown {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='isShutDown' and count(parameter)=0]"
			[Register ("isShutDown", "()Z", "GetIsShutDownHandler")]
			get {
				if (id_isShutDown == IntPtr.Zero)
					id_isShutDown = JNIEnv.GetMethodID (class_ref, "isShutDown", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isShutDown);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShutDown", "()Z"));
			}
		}

		static Delegate cb_getMaxFileCacheSize;
#pragma warning disable 0169
		/// <summary>
		/// MaxFileCacheSize has separate Java getter and setter methods, so each accessor has its
		/// own handler, delegate and method ID; this one serves the getter.
		/// </summary>
		static Delegate GetGetMaxFileCacheSizeHandler ()
		{
			if (cb_getMaxFileCacheSize == null)
				cb_getMaxFileCacheSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetMaxFileCacheSize);
			return cb_getMaxFileCacheSize;
		}

		/// <summary>
		/// Returns the override's getter value to Java; a subclass that overrides only one accessor
		/// still inherits the other, which forwards to Java.
		/// </summary>
		static long n_GetMaxFileCacheSize (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxFileCacheSize;
		}

		static Delegate cb_setMaxFileCacheSize_J;
		/// <summary>
		/// Handler for the setter, bound under setMaxFileCacheSize with signature (J)V, independent
		/// of the getter's handler.
		/// </summary>
		static Delegate GetSetMaxFileCacheSize_JHandler ()
		{
			if (cb_setMaxFileCacheSize_J == null)
				cb_setMaxFileCacheSize_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetMaxFileCacheSize_J);
			return cb_setMaxFileCacheSize_J;
		}

		/// <summary>
		/// Runs when Java calls setMaxFileCacheSize on a subclass peer: p0 is the raw long from
		/// Java and is assigned through the property, so an overriding setter receives it.
		/// </summary>
		static void n_SetMaxFileCacheSize_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaxFileCacheSize = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter IDs are cached separately, so the first read does not also pay for the
		/// setter lookup.
		/// </summary>
		static IntPtr id_getMaxFileCacheSize;
		static IntPtr id_setMaxFileCacheSize_J;
		/// <summary>
		/// Both accessors go straight to Java with no range check here; how a zero, negative or
		/// very large size is treated, or rejected, is left to the Java methods, and a Java
		/// exception surfaces as a managed one.
		/// </summary>
		public virtual unsafe long MaxFileCacheSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='getMaxFileCacheSize' and count(parameter)=0]"
			[Register ("getMaxFileCacheSize", "()J", "GetGetMaxFileCacheSizeHandler")]
			get {
				if (id_getMaxFileCacheSize == IntPtr.Zero)
					id_getMaxFileCacheSize = JNIEnv.GetMethodID (class_ref, "getMaxFileCacheSize", "()J");

				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_getMaxFileCacheSize);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxFileCacheSize", "()J"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='setMaxFileCacheSize' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setMaxFileCacheSize", "(J)V", "GetSetMaxFileCacheSize_JHandler")]
			set {
				// The setter caches its own ID on first assignment, whether or not the getter has
				// run.
				if (id_setMaxFileCacheSize_J == IntPtr.Zero)
					id_setMaxFileCacheSize_J = JNIEnv.GetMethodID (class_ref, "setMaxFileCacheSize", "(J)V");

				// new JValue(value) places the long in the JNI argument slot matching the single J
				// parameter of (J)V.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMaxFileCacheSize_J, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxFileCacheSize", "(J)V"), new JValue (value));
			}
		}

		static Delegate cb_getSyncStatus;
#pragma warning disable 0169
		static Delegate GetGetSyncStatusHandler ()
		{
			if (cb_getSyncStatus == null)
				cb_getSyncStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncStatus);
			return cb_getSyncStatus;
		}

		/// <summary>
		/// Wraps the override's DBSyncStatus as a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetSyncStatus (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SyncStatus);
		}
#pragma warning restore 0169

		static IntPtr id_getSyncStatus;
		/// <summary>
		/// Each read asks Java for a status object and wraps it; the result reflects the moment of
		/// the call, so a caller watching for changes reads again or uses SyncStatusEvent.
		/// </summary>
		public virtual unsafe global::DropboxSync.Android.DBSyncStatus SyncStatus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='getSyncStatus' and count(parameter)=0]"
			[Register ("getSyncStatus", "()Lcom/dropbox/sync/android/DbxSyncStatus;", "GetGetSyncStatusHandler")]
			get {
				if (id_getSyncStatus == IntPtr.Zero)
					id_getSyncStatus = JNIEnv.GetMethodID (class_ref, "getSyncStatus", "()Lcom/dropbox/sync/android/DbxSyncStatus;");

				// The wrapper takes over the returned local reference via TransferLocalRef, as
				// with Account.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBSyncStatus>(JNIEnv.CallObjectMethod  (Handle, id_getSyncStatus), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBSyncStatus>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncStatus", "()Lcom/dropbox/sync/android/DbxSyncStatus;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type carries five IntPtr values: JNI environment, receiver, then the
		/// listener, path and mode references in Java parameter order.
		/// </summary>
		static Delegate GetAddPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_Handler ()
		{
			if (cb_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ == null)
				cb_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_);
			return cb_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
		}

		/// <summary>
		/// Lets Java call a subclass's AddPathListener override; all three arguments are object
		/// references that must be wrapped before the managed call.
		/// </summary>
		static void n_AddPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l, IntPtr native_path, IntPtr native_mode)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A listener that is a plain Java object, with no managed peer, is wrapped as
			// IPathListenerInvoker, the type named in the Register attribute of IPathListener.
			global::DropboxSync.Android.DBFileSystem.IPathListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.IPathListener> (native_l, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			// The mode reference becomes a PathListenerMode wrapper; DoNotTransfer throughout
			// because these references belong to the Java frame and are released when the native
			// callback returns.
			global::DropboxSync.Android.DBFileSystem.PathListenerMode mode = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			__this.AddPathListener (l, path, mode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Keyed by name and full signature, so it resolves exactly the three-argument
		/// addPathListener.
		/// </summary>
		static IntPtr id_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='addPathListener' and count(parameter)=3 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem.PathListener'] and parameter[2][@type='com.dropbox.sync.android.DbxPath'] and parameter[3][@type='com.dropbox.sync.android.DbxFileSystem.PathListener.Mode']]"
		[Register ("addPathListener", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V", "GetAddPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_Handler")]
		public virtual unsafe void AddPathListener (global::DropboxSync.Android.DBFileSystem.IPathListener l, global::DropboxSync.Android.DBPath path, global::DropboxSync.Android.DBFileSystem.PathListenerMode mode)
		{
			// Registers l with the Java file system for path under mode; RemovePathListener takes
			// the same three values and RemovePathListenerForAll only the listener, so the caller
			// keeps l to detach it later.
			if (id_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ == IntPtr.Zero)
				id_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ = JNIEnv.GetMethodID (class_ref, "addPathListener", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V");

			// Arguments are packed into JValue in the order listener, path, mode to match the Java
			// signature; another order would pass objects of the wrong class to Java.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addPathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_, new JValue (l), new JValue (path), new JValue (mode));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addPathListener", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V"), new JValue (l), new JValue (path), new JValue (mode));
		}

		static Delegate cb_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_;
#pragma warning disable 0169
		static Delegate GetAddSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_Handler ()
		{
			if (cb_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ == null)
				cb_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_);
			return cb_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_;
		}

		/// <summary>
		/// Brings Java's addSyncStatusListener call into a subclass override; the listener is
		/// wrapped as ISyncStatusListenerInvoker when it has no managed peer.
		/// </summary>
		static void n_AddSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.ISyncStatusListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ISyncStatusListener> (native_l, JniHandleOwnership.DoNotTransfer);
			__this.AddSyncStatusListener (l);
		}
#pragma warning restore 0169

		static IntPtr id_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='addSyncStatusListener' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem.SyncStatusListener']]"
		[Register ("addSyncStatusListener", "(Lcom/dropbox/sync/android/DbxFileSystem$SyncStatusListener;)V", "GetAddSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_Handler")]
		public virtual unsafe void AddSyncStatusListener (global::DropboxSync.Android.DBFileSystem.ISyncStatusListener l)
		{
			// Forwards l to Java addSyncStatusListener. SyncStatusEvent calls this with its shared
			// implementor; a listener passed here directly is separate from that event and is
			// detached only through RemoveSyncStatusListener.
			if (id_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ == IntPtr.Zero)
				id_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ = JNIEnv.GetMethodID (class_ref, "addSyncStatusListener", "(Lcom/dropbox/sync/android/DbxFileSystem$SyncStatusListener;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_, new JValue (l));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addSyncStatusListener", "(Lcom/dropbox/sync/android/DbxFileSystem$SyncStatusListener;)V"), new JValue (l));
		}

		static Delegate cb_awaitFirstSync;
#pragma warning disable 0169
		static Delegate GetAwaitFirstSyncHandler ()
		{
			if (cb_awaitFirstSync == null)
				cb_awaitFirstSync = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AwaitFirstSync);
			return cb_awaitFirstSync;
		}

		/// <summary>
		/// Callback for subclasses overriding AwaitFirstSync; it has no arguments or result to
		/// convert.
		/// </summary>
		static void n_AwaitFirstSync (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AwaitFirstSync ();
		}
#pragma warning restore 0169

		static IntPtr id_awaitFirstSync;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='awaitFirstSync' and count(parameter)=0]"
		[Register ("awaitFirstSync", "()V", "GetAwaitFirstSyncHandler")]
		public virtual unsafe void AwaitFirstSync ()
		{
			// Forwards to Java awaitFirstSync on the calling thread and returns only when that
			// call returns; this wrapper adds no timeout or thread switch, so any waiting happens
			// inside Java.
			if (id_awaitFirstSync == IntPtr.Zero)
				id_awaitFirstSync = JNIEnv.GetMethodID (class_ref, "awaitFirstSync", "()V");

			// A Java exception thrown by awaitFirstSync propagates to the managed caller as an
			// exception, not as a return value.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_awaitFirstSync);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "awaitFirstSync", "()V"));
		}

		static Delegate cb_create_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetCreate_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_create_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_create_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_dropbox_sync_android_DbxPath_);
			return cb_create_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Passes a subclass's Create result to Java as a local reference; the path argument is
		/// wrapped without taking ownership.
		/// </summary>
		static IntPtr n_Create_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java its own reference to the DBFile, so the managed wrapper
			// keeps its reference too.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Create (path));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_create_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='create' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("create", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFile;", "GetCreate_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBFile Create (global::DropboxSync.Android.DBPath path)
		{
			// Asks Java create to make a file at path and wraps the DbxFile it returns; what
			// happens when path already exists is up to Java create, and any Java exception
			// propagates.
			if (id_create_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_create_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFile;");

			global::DropboxSync.Android.DBFile __ret;
			// The new DBFile wrapper owns the local reference from the call, via TransferLocalRef.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile>(JNIEnv.CallObjectMethod  (Handle, id_create_Lcom_dropbox_sync_android_DbxPath_, new JValue (path)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFile;"), new JValue (path)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_createFolder_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetCreateFolder_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_createFolder_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_createFolder_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CreateFolder_Lcom_dropbox_sync_android_DbxPath_);
			return cb_createFolder_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Java void createFolder needs nothing back, so this callback just wraps folderPath and
		/// calls the override.
		/// </summary>
		static void n_CreateFolder_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_folderPath)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath folderPath = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_folderPath, JniHandleOwnership.DoNotTransfer);
			__this.CreateFolder (folderPath);
		}
#pragma warning restore 0169

		static IntPtr id_createFolder_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='createFolder' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("createFolder", "(Lcom/dropbox/sync/android/DbxPath;)V", "GetCreateFolder_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe void CreateFolder (global::DropboxSync.Android.DBPath folderPath)
		{
			// Forwards folderPath to Java createFolder; nothing is returned, so success shows only
			// as the absence of an exception.
			if (id_createFolder_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_createFolder_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "createFolder", "(Lcom/dropbox/sync/android/DbxPath;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_createFolder_Lcom_dropbox_sync_android_DbxPath_, new JValue (folderPath));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createFolder", "(Lcom/dropbox/sync/android/DbxPath;)V"), new JValue (folderPath));
		}

		static Delegate cb_delete_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetDelete_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_delete_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_delete_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Delete_Lcom_dropbox_sync_android_DbxPath_);
			return cb_delete_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Wraps the path and forwards Java's delete call into a subclass override.
		/// </summary>
		static void n_Delete_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			__this.Delete (path);
		}
#pragma warning restore 0169

		static IntPtr id_delete_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='delete' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("delete", "(Lcom/dropbox/sync/android/DbxPath;)V", "GetDelete_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe void Delete (global::DropboxSync.Android.DBPath path)
		{
			// Forwards path to Java delete. Whether a folder path removes its contents, or a
			// missing path raises an exception, is decided by Java; the wrapper passes the path
			// unchanged.
			if (id_delete_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_delete_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "delete", "(Lcom/dropbox/sync/android/DbxPath;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_delete_Lcom_dropbox_sync_android_DbxPath_, new JValue (path));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Lcom/dropbox/sync/android/DbxPath;)V"), new JValue (path));
		}

		static Delegate cb_exists_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetExists_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_exists_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_exists_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Exists_Lcom_dropbox_sync_android_DbxPath_);
			return cb_exists_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// The bool result of an overriding Exists goes back to Java as a jboolean with no
		/// conversion.
		/// </summary>
		static bool n_Exists_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Exists (path);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_exists_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='exists' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("exists", "(Lcom/dropbox/sync/android/DbxPath;)Z", "GetExists_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe bool Exists (global::DropboxSync.Android.DBPath path)
		{
			if (id_exists_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_exists_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "exists", "(Lcom/dropbox/sync/android/DbxPath;)Z");

			bool __ret;
			// The result is read straight from the JNI call; the __ret local only gives both
			// branches one return.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_exists_Lcom_dropbox_sync_android_DbxPath_, new JValue (path));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "exists", "(Lcom/dropbox/sync/android/DbxPath;)Z"), new JValue (path));
			return __ret;
		}

		static Delegate cb_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z;
#pragma warning disable 0169
		static Delegate GetFetchShareLink_Lcom_dropbox_sync_android_DbxPath_ZHandler ()
		{
			if (cb_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z == null)
				cb_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_FetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z);
			return cb_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z;
		}

		/// <summary>
		/// shorten arrives as a plain bool in the position of Z in the Java signature, and the URL
		/// the override returns goes back as a new local reference.
		/// </summary>
		static IntPtr n_FetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_path, bool shorten)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle works on the java.net.URL wrapper because URL is itself a bound
			// Java object.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FetchShareLink (path, shorten));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='fetchShareLink' and count(parameter)=2 and parameter[1][@type='com.dropbox.sync.android.DbxPath'] and parameter[2][@type='boolean']]"
		[Register ("fetchShareLink", "(Lcom/dropbox/sync/android/DbxPath;Z)Ljava/net/URL;", "GetFetchShareLink_Lcom_dropbox_sync_android_DbxPath_ZHandler")]
		public virtual unsafe URL FetchShareLink (global::DropboxSync.Android.DBPath path, bool shorten)
		{
			// Asks Java fetchShareLink for a link to path; shorten is passed straight through as
			// the boolean argument, and the result is a Java.Net.URL wrapper, not a System.Uri.
			if (id_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z == IntPtr.Zero)
				id_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z = JNIEnv.GetMethodID (class_ref, "fetchShareLink", "(Lcom/dropbox/sync/android/DbxPath;Z)Ljava/net/URL;");

			global::Java.Net.URL __ret;
			// Two JValue arguments, path then shorten, in the Java order; the returned URL wrapper
			// owns the local reference.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Net.URL>(JNIEnv.CallObjectMethod  (Handle, id_fetchShareLink_Lcom_dropbox_sync_android_DbxPath_Z, new JValue (path), new JValue (shorten)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Net.URL>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetchShareLink", "(Lcom/dropbox/sync/android/DbxPath;Z)Ljava/net/URL;"), new JValue (path), new JValue (shorten)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Static method ID; ForAccount has an empty handler name in its Register attribute, so
		/// there is no n_ callback and no subclass can override it.
		/// </summary>
		static IntPtr id_forAccount_Lcom_dropbox_sync_android_DbxAccount_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='forAccount' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccount']]"
		[Register ("forAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxFileSystem;", "")]
		public static unsafe global::DropboxSync.Android.DBFileSystem ForAccount (global::DropboxSync.Android.DBAccount acct)
		{
			// GetStaticMethodID rather than GetMethodID because forAccount is a static Java
			// method; class_ref is its receiver.
			if (id_forAccount_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
				id_forAccount_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetStaticMethodID (class_ref, "forAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxFileSystem;");
			// Static call, so there is no threshold check; the result is wrapped as DBFileSystem
			// and owns the returned local reference.
			global::DropboxSync.Android.DBFileSystem __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem> (JNIEnv.CallStaticObjectMethod (class_ref, id_forAccount_Lcom_dropbox_sync_android_DbxAccount_, new JValue (acct)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_getFileInfo_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetGetFileInfo_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_getFileInfo_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_getFileInfo_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFileInfo_Lcom_dropbox_sync_android_DbxPath_);
			return cb_getFileInfo_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Wraps the override's DBFileInfo as a local reference for Java.
		/// </summary>
		static IntPtr n_GetFileInfo_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFileInfo (path));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getFileInfo_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='getFileInfo' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("getFileInfo", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFileInfo;", "GetGetFileInfo_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBFileInfo GetFileInfo (global::DropboxSync.Android.DBPath path)
		{
			// Fetches metadata for path from Java getFileInfo and wraps it as DBFileInfo; a null
			// Java result comes back as null, and a Java exception propagates.
			if (id_getFileInfo_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_getFileInfo_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "getFileInfo", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFileInfo;");

			global::DropboxSync.Android.DBFileInfo __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileInfo>(JNIEnv.CallObjectMethod  (Handle, id_getFileInfo_Lcom_dropbox_sync_android_DbxPath_, new JValue (path)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileInfo>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFileInfo", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFileInfo;"), new JValue (path)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_isFile_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetIsFile_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_isFile_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_isFile_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsFile_Lcom_dropbox_sync_android_DbxPath_);
			return cb_isFile_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// isFile callback for subclasses; a boolean answer needs no conversion.
		/// </summary>
		static bool n_IsFile_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsFile (path);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_isFile_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='isFile' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("isFile", "(Lcom/dropbox/sync/android/DbxPath;)Z", "GetIsFile_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe bool IsFile (global::DropboxSync.Android.DBPath path)
		{
			// Asks Java isFile about path and returns its boolean; IsFolder below is a separate
			// Java call, so reading both costs two JNI calls.
			if (id_isFile_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_isFile_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "isFile", "(Lcom/dropbox/sync/android/DbxPath;)Z");

			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_isFile_Lcom_dropbox_sync_android_DbxPath_, new JValue (path));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFile", "(Lcom/dropbox/sync/android/DbxPath;)Z"), new JValue (path));
			return __ret;
		}

		static Delegate cb_isFolder_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetIsFolder_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_isFolder_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_isFolder_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsFolder_Lcom_dropbox_sync_android_DbxPath_);
			return cb_isFolder_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// isFolder callback, mirroring the IsFile one.
		/// </summary>
		static bool n_IsFolder_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsFolder (path);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_isFolder_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='isFolder' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("isFolder", "(Lcom/dropbox/sync/android/DbxPath;)Z", "GetIsFolder_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe bool IsFolder (global::DropboxSync.Android.DBPath path)
		{
			// Java isFolder result for path; IsFile and IsFolder are separate calls and the
			// wrapper does not relate their answers.
			if (id_isFolder_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_isFolder_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "isFolder", "(Lcom/dropbox/sync/android/DbxPath;)Z");

			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_isFolder_Lcom_dropbox_sync_android_DbxPath_, new JValue (path));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFolder", "(Lcom/dropbox/sync/android/DbxPath;)Z"), new JValue (path));
			return __ret;
		}

		static Delegate cb_listFolder_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetListFolder_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_listFolder_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_listFolder_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ListFolder_Lcom_dropbox_sync_android_DbxPath_);
			return cb_listFolder_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Java expects a java.util.List from listFolder, so the override's managed list is
		/// converted back with JavaList&lt;DBFileInfo&gt;.ToLocalJniHandle.
		/// </summary>
		static IntPtr n_ListFolder_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaList<global::DropboxSync.Android.DBFileInfo>.ToLocalJniHandle (__this.ListFolder (path));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_listFolder_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='listFolder' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("listFolder", "(Lcom/dropbox/sync/android/DbxPath;)Ljava/util/List;", "GetListFolder_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::DropboxSync.Android.DBFileInfo> ListFolder (global::DropboxSync.Android.DBPath path)
		{
			// Lists the entries of the folder at path; the Java result is a java.util.List, which
			// FromJniHandle presents as IList<DBFileInfo>.
			if (id_listFolder_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_listFolder_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "listFolder", "(Lcom/dropbox/sync/android/DbxPath;)Ljava/util/List;");

			global::System.Collections.Generic.IList<global::DropboxSync.Android.DBFileInfo> __ret;
			// With TransferLocalRef the IList wrapper, not this method, takes over and later
			// releases the Java list reference.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList<global::DropboxSync.Android.DBFileInfo>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_listFolder_Lcom_dropbox_sync_android_DbxPath_, new JValue (path)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList<global::DropboxSync.Android.DBFileInfo>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listFolder", "(Lcom/dropbox/sync/android/DbxPath;)Ljava/util/List;"), new JValue (path)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetMove_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_);
			return cb_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Both paths are wrapped from Java's references in Java order, oldPath then newPath,
		/// before the override runs.
		/// </summary>
		static void n_Move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oldPath, IntPtr native_newPath)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath oldPath = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_oldPath, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath newPath = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_newPath, JniHandleOwnership.DoNotTransfer);
			__this.Move (oldPath, newPath);
		}
#pragma warning restore 0169

		static IntPtr id_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='move' and count(parameter)=2 and parameter[1][@type='com.dropbox.sync.android.DbxPath'] and parameter[2][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("move", "(Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxPath;)V", "GetMove_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe void Move (global::DropboxSync.Android.DBPath oldPath, global::DropboxSync.Android.DBPath newPath)
		{
			// Forwards to Java move with oldPath first and newPath second; the wrapper does not
			// check whether they are equal or nested, leaving that to Java.
			if (id_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "move", "(Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxPath;)V");

			// Two JValue arguments in the order of the Java signature; swapping them would move
			// newPath onto oldPath.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_move_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxPath_, new JValue (oldPath), new JValue (newPath));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "move", "(Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxPath;)V"), new JValue (oldPath), new JValue (newPath));
		}

		static Delegate cb_open_Lcom_dropbox_sync_android_DbxPath_;
#pragma warning disable 0169
		static Delegate GetOpen_Lcom_dropbox_sync_android_DbxPath_Handler ()
		{
			if (cb_open_Lcom_dropbox_sync_android_DbxPath_ == null)
				cb_open_Lcom_dropbox_sync_android_DbxPath_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Open_Lcom_dropbox_sync_android_DbxPath_);
			return cb_open_Lcom_dropbox_sync_android_DbxPath_;
		}

		/// <summary>
		/// Gives Java a local reference to the DBFile an overriding Open returns.
		/// </summary>
		static IntPtr n_Open_Lcom_dropbox_sync_android_DbxPath_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Open (path));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_open_Lcom_dropbox_sync_android_DbxPath_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='open' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxPath']]"
		[Register ("open", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFile;", "GetOpen_Lcom_dropbox_sync_android_DbxPath_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBFile Open (global::DropboxSync.Android.DBPath path)
		{
			// Opens the file at path through Java open and wraps the returned DbxFile; the wrapper
			// owns the returned local reference.
			if (id_open_Lcom_dropbox_sync_android_DbxPath_ == IntPtr.Zero)
				id_open_Lcom_dropbox_sync_android_DbxPath_ = JNIEnv.GetMethodID (class_ref, "open", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFile;");

			global::DropboxSync.Android.DBFile __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile>(JNIEnv.CallObjectMethod  (Handle, id_open_Lcom_dropbox_sync_android_DbxPath_, new JValue (path)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "open", "(Lcom/dropbox/sync/android/DbxPath;)Lcom/dropbox/sync/android/DbxFile;"), new JValue (path)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_;
#pragma warning disable 0169
		static Delegate GetOpenThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_Handler ()
		{
			if (cb_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_ == null)
				cb_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_);
			return cb_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_;
		}

		/// <summary>
		/// Wraps path, size and format and calls the override; size and format arrive as Java enum
		/// objects, so they become ThumbSize and ThumbFormat wrappers.
		/// </summary>
		static IntPtr n_OpenThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_size, IntPtr native_format)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.ThumbSize size = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (native_size, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.ThumbFormat format = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			// Returns the thumbnail DBFile to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OpenThumbnail (path, size, format));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='openThumbnail' and count(parameter)=3 and parameter[1][@type='com.dropbox.sync.android.DbxPath'] and parameter[2][@type='com.dropbox.sync.android.DbxFileSystem.ThumbSize'] and parameter[3][@type='com.dropbox.sync.android.DbxFileSystem.ThumbFormat']]"
		[Register ("openThumbnail", "(Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;)Lcom/dropbox/sync/android/DbxFile;", "GetOpenThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_Handler")]
		public virtual unsafe global::DropboxSync.Android.DBFile OpenThumbnail (global::DropboxSync.Android.DBPath path, global::DropboxSync.Android.DBFileSystem.ThumbSize size, global::DropboxSync.Android.DBFileSystem.ThumbFormat format)
		{
			// Requests a thumbnail for path in the given size and format; both are Java enum
			// objects taken from the ThumbSize and ThumbFormat static properties, and the result
			// is a DBFile like Open's.
			if (id_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_ == IntPtr.Zero)
				id_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_ = JNIEnv.GetMethodID (class_ref, "openThumbnail", "(Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;)Lcom/dropbox/sync/android/DbxFile;");

			global::DropboxSync.Android.DBFile __ret;
			// Three JValue arguments in Java order: path, size, format; another order would hand
			// Java objects of the wrong class.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile>(JNIEnv.CallObjectMethod  (Handle, id_openThumbnail_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_ThumbSize_Lcom_dropbox_sync_android_DbxFileSystem_ThumbFormat_, new JValue (path), new JValue (size), new JValue (format)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openThumbnail", "(Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;)Lcom/dropbox/sync/android/DbxFile;"), new JValue (path), new JValue (size), new JValue (format)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
#pragma warning disable 0169
		static Delegate GetRemovePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_Handler ()
		{
			if (cb_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ == null)
				cb_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RemovePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_);
			return cb_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
		}

		/// <summary>
		/// Carries Java removePathListener into a subclass override with the same three wrapped
		/// arguments as AddPathListener.
		/// </summary>
		static void n_RemovePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l, IntPtr native_path, IntPtr native_mode)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.IPathListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.IPathListener> (native_l, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBPath path = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_path, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.PathListenerMode mode = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			__this.RemovePathListener (l, path, mode);
		}
#pragma warning restore 0169

		static IntPtr id_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='removePathListener' and count(parameter)=3 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem.PathListener'] and parameter[2][@type='com.dropbox.sync.android.DbxPath'] and parameter[3][@type='com.dropbox.sync.android.DbxFileSystem.PathListener.Mode']]"
		[Register ("removePathListener", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V", "GetRemovePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_Handler")]
		public virtual unsafe void RemovePathListener (global::DropboxSync.Android.DBFileSystem.IPathListener l, global::DropboxSync.Android.DBPath path, global::DropboxSync.Android.DBFileSystem.PathListenerMode mode)
		{
			// Detaches l for the one path and mode given; to drop it from every path at once use
			// RemovePathListenerForAll.
			if (id_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ == IntPtr.Zero)
				id_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ = JNIEnv.GetMethodID (class_ref, "removePathListener", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removePathListener_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_, new JValue (l), new JValue (path), new JValue (mode));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removePathListener", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V"), new JValue (l), new JValue (path), new JValue (mode));
		}

		static Delegate cb_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_;
#pragma warning disable 0169
		static Delegate GetRemovePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Handler ()
		{
			if (cb_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_ == null)
				cb_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_);
			return cb_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_;
		}

		/// <summary>
		/// Callback for RemovePathListenerForAll overrides; only the listener is wrapped.
		/// </summary>
		static void n_RemovePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.IPathListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.IPathListener> (native_l, JniHandleOwnership.DoNotTransfer);
			__this.RemovePathListenerForAll (l);
		}
#pragma warning restore 0169

		static IntPtr id_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='removePathListenerForAll' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem.PathListener']]"
		[Register ("removePathListenerForAll", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;)V", "GetRemovePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Handler")]
		public virtual unsafe void RemovePathListenerForAll (global::DropboxSync.Android.DBFileSystem.IPathListener l)
		{
			// Forwards l alone to Java removePathListenerForAll, which takes no path or mode.
			if (id_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_ == IntPtr.Zero)
				id_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_ = JNIEnv.GetMethodID (class_ref, "removePathListenerForAll", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removePathListenerForAll_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_, new JValue (l));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removePathListenerForAll", "(Lcom/dropbox/sync/android/DbxFileSystem$PathListener;)V"), new JValue (l));
		}

		static Delegate cb_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_;
#pragma warning disable 0169
		static Delegate GetRemoveSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_Handler ()
		{
			if (cb_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ == null)
				cb_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_);
			return cb_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_;
		}

		/// <summary>
		/// Brings Java removeSyncStatusListener into an override, wrapping the listener as the add
		/// callback does.
		/// </summary>
		static void n_RemoveSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DropboxSync.Android.DBFileSystem.ISyncStatusListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ISyncStatusListener> (native_l, JniHandleOwnership.DoNotTransfer);
			__this.RemoveSyncStatusListener (l);
		}
#pragma warning restore 0169

		static IntPtr id_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='removeSyncStatusListener' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem.SyncStatusListener']]"
		[Register ("removeSyncStatusListener", "(Lcom/dropbox/sync/android/DbxFileSystem$SyncStatusListener;)V", "GetRemoveSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_Handler")]
		public virtual unsafe void RemoveSyncStatusListener (global::DropboxSync.Android.DBFileSystem.ISyncStatusListener l)
		{
			// Forwards l to Java removeSyncStatusListener. SyncStatusEvent calls it with its
			// shared implementor once the last handler is gone.
			if (id_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ == IntPtr.Zero)
				id_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_ = JNIEnv.GetMethodID (class_ref, "removeSyncStatusListener", "(Lcom/dropbox/sync/android/DbxFileSystem$SyncStatusListener;)V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeSyncStatusListener_Lcom_dropbox_sync_android_DbxFileSystem_SyncStatusListener_, new JValue (l));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeSyncStatusListener", "(Lcom/dropbox/sync/android/DbxFileSystem$SyncStatusListener;)V"), new JValue (l));
		}

		static Delegate cb_shutDown;
#pragma warning disable 0169
		static Delegate GetShutDownHandler ()
		{
			if (cb_shutDown == null)
				cb_shutDown = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShutDown);
			return cb_shutDown;
		}

		/// <summary>
		/// ShutDown callback for overriding subclasses; no arguments or result.
		/// </summary>
		static void n_ShutDown (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShutDown ();
		}
#pragma warning restore 0169

		static IntPtr id_shutDown;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='shutDown' and count(parameter)=0]"
		[Register ("shutDown", "()V", "GetShutDownHandler")]
		public virtual unsafe void ShutDown ()
		{
			// Forwards to Java shutDown. Only the Java side is told; the managed wrapper stays
			// valid, so IsShutDown can still be read afterwards.
			if (id_shutDown == IntPtr.Zero)
				id_shutDown = JNIEnv.GetMethodID (class_ref, "shutDown", "()V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_shutDown);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shutDown", "()V"));
		}

		static Delegate cb_syncNowAndWait;
#pragma warning disable 0169
		static Delegate GetSyncNowAndWaitHandler ()
		{
			if (cb_syncNowAndWait == null)
				cb_syncNowAndWait = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SyncNowAndWait);
			return cb_syncNowAndWait;
		}

		/// <summary>
		/// SyncNowAndWait callback; like AwaitFirstSync it only relays the call.
		/// </summary>
		static void n_SyncNowAndWait (IntPtr jnienv, IntPtr native__this)
		{
			DBFileSystem __this = global::Java.Lang.Object.GetObject<DBFileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SyncNowAndWait ();
		}
#pragma warning restore 0169

		static IntPtr id_syncNowAndWait;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem']/method[@name='syncNowAndWait' and count(parameter)=0]"
		[Register ("syncNowAndWait", "()V", "GetSyncNowAndWaitHandler")]
		public virtual unsafe void SyncNowAndWait ()
		{
			// Forwards to Java syncNowAndWait on the calling thread and returns when that call
			// returns; there is no managed timeout, and a Java exception propagates.
			if (id_syncNowAndWait == IntPtr.Zero)
				id_syncNowAndWait = JNIEnv.GetMethodID (class_ref, "syncNowAndWait", "()V");

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_syncNowAndWait);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "syncNowAndWait", "()V"));
		}

		/// <summary>
		/// Weak reference to the single ISyncStatusListenerImplementor shared by all
		/// SyncStatusEvent subscribers of this instance; being weak, this field alone does not keep
		/// the implementor alive.
		/// </summary>
		WeakReference weak_implementor_AddSyncStatusListener;

		/// <summary>
		/// Managed event over the Java sync status listener; its handlers run on whatever thread
		/// Java uses to call onSyncStatusChange, since the implementor invokes them directly.
		/// </summary>
		public event EventHandler<global::DropboxSync.Android.DBFileSystem.SyncStatusEventArgs> SyncStatusEvent {
			add {
				// Reuses the implementor still held by the weak reference; when there is none, it
				// creates one with __CreateISyncStatusListenerImplementor, passes it to
				// AddSyncStatusListener, then adds value to its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::DropboxSync.Android.DBFileSystem.ISyncStatusListener, global::DropboxSync.Android.DBFileSystem.ISyncStatusListenerImplementor>(
						ref weak_implementor_AddSyncStatusListener,
						__CreateISyncStatusListenerImplementor,
						AddSyncStatusListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes value from the implementor's Handler; when __IsEmpty then reports no
				// handlers left, the implementor is passed to RemoveSyncStatusListener so Java
				// stops calling it. Removing a handler that was never added leaves Handler
				// unchanged.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::DropboxSync.Android.DBFileSystem.ISyncStatusListener, global::DropboxSync.Android.DBFileSystem.ISyncStatusListenerImplementor>(
						ref weak_implementor_AddSyncStatusListener,
						global::DropboxSync.Android.DBFileSystem.ISyncStatusListenerImplementor.__IsEmpty,
						RemoveSyncStatusListener,
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this as sender, so SyncStatusEvent handlers receive the DBFileSystem they
		/// subscribed on.
		/// </summary>
		global::DropboxSync.Android.DBFileSystem.ISyncStatusListenerImplementor __CreateISyncStatusListenerImplementor ()
		{
			return new global::DropboxSync.Android.DBFileSystem.ISyncStatusListenerImplementor (this);
		}

		/// <summary>
		/// Wraps the Java DbxFileSystem$ChooserFactory class; it overrides only CacheDirTag from
		/// CoreClient.Factory.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$ChooserFactory", DoNotGenerateAcw=true)]
		public class ChooserFactory : global::DropboxSync.Android.CoreClient.Factory {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					// Own cached class handle, so its method IDs resolve on ChooserFactory, not on
					// the base factory class.
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$ChooserFactory", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ChooserFactory); }
			}

			/// <summary>
			/// Wraps an existing Java ChooserFactory; transfer says who releases the reference.
			/// </summary>
			protected ChooserFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_getCacheDirTag;
#pragma warning disable 0169
			static Delegate GetGetCacheDirTagHandler ()
			{
				if (cb_getCacheDirTag == null)
					cb_getCacheDirTag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCacheDirTag);
				return cb_getCacheDirTag;
			}

			/// <summary>
			/// Java expects a java.lang.String, so NewString builds a local reference from the
			/// override's managed string.
			/// </summary>
			static IntPtr n_GetCacheDirTag (IntPtr jnienv, IntPtr native__this)
			{
				global::DropboxSync.Android.DBFileSystem.ChooserFactory __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ChooserFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.CacheDirTag);
			}
#pragma warning restore 0169

			static IntPtr id_getCacheDirTag;
			/// <summary>
			/// Reads getCacheDirTag from Java on every access; GetString with TransferLocalRef
			/// copies the Java string into a managed string and frees the local reference, and a
			/// null Java string gives null.
			/// </summary>
			public override unsafe string CacheDirTag {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.ChooserFactory']/method[@name='getCacheDirTag' and count(parameter)=0]"
				[Register ("getCacheDirTag", "()Ljava/lang/String;", "GetGetCacheDirTagHandler")]
				get {
					if (id_getCacheDirTag == IntPtr.Zero)
						id_getCacheDirTag = JNIEnv.GetMethodID (class_ref, "getCacheDirTag", "()Ljava/lang/String;");

					// Same threshold rule as DBFileSystem: a ChooserFactory subclass gets the Java
					// implementation through the nonvirtual call.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCacheDirTag), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCacheDirTag", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		/// Wraps the Java enum DbxFileSystem$CreatePref; its three constants are exposed as static
		/// properties, and it has no ValueOf or Values.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$CreatePref", DoNotGenerateAcw=true)]
		public sealed class CreatePref : global::Java.Lang.Enum {

			internal new static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$CreatePref", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CreatePref); }
			}

			/// <summary>
			/// internal, so managed code obtains CreatePref only from the static properties
			/// wrapping the Java constants, or from Java results.
			/// </summary>
			internal CreatePref (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID for CREATE_NEW, looked up on first use by name and type signature and then
			/// shared by getter and setter.
			/// </summary>
			static IntPtr CREATE_NEW_jfieldId;
			[Register ("CREATE_NEW")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.CreatePref CreateNew {
				get {
					if (CREATE_NEW_jfieldId == IntPtr.Zero)
						CREATE_NEW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATE_NEW", "Lcom/dropbox/sync/android/DbxFileSystem$CreatePref;");
					// GetStaticObjectField returns a new local reference on each read, which the
					// wrapper below takes over.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATE_NEW_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.CreatePref> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (CREATE_NEW_jfieldId == IntPtr.Zero)
						CREATE_NEW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATE_NEW", "Lcom/dropbox/sync/android/DbxFileSystem$CreatePref;");
					// Turns value into a temporary local reference, stores it into the Java static
					// field, then deletes the temporary; the field keeps its own reference, so
					// deleting the local one does not clear it.
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, CREATE_NEW_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// Same pattern for OPEN_EXISTING: one cached field ID, a fresh wrapper per read.
			/// </summary>
			static IntPtr OPEN_EXISTING_jfieldId;
			[Register ("OPEN_EXISTING")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.CreatePref OpenExisting {
				get {
					if (OPEN_EXISTING_jfieldId == IntPtr.Zero)
						OPEN_EXISTING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPEN_EXISTING", "Lcom/dropbox/sync/android/DbxFileSystem$CreatePref;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OPEN_EXISTING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.CreatePref> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (OPEN_EXISTING_jfieldId == IntPtr.Zero)
						OPEN_EXISTING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPEN_EXISTING", "Lcom/dropbox/sync/android/DbxFileSystem$CreatePref;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, OPEN_EXISTING_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// OPEN_OR_CREATE field ID; each property keeps its own ID because JNI field IDs are
			/// per field.
			/// </summary>
			static IntPtr OPEN_OR_CREATE_jfieldId;
			[Register ("OPEN_OR_CREATE")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.CreatePref OpenOrCreate {
				get {
					if (OPEN_OR_CREATE_jfieldId == IntPtr.Zero)
						OPEN_OR_CREATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPEN_OR_CREATE", "Lcom/dropbox/sync/android/DbxFileSystem$CreatePref;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OPEN_OR_CREATE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.CreatePref> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (OPEN_OR_CREATE_jfieldId == IntPtr.Zero)
						OPEN_OR_CREATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPEN_OR_CREATE", "Lcom/dropbox/sync/android/DbxFileSystem$CreatePref;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, OPEN_OR_CREATE_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}
		}

		/// <summary>
		/// Wraps the Java DbxFileSystem$Factory class; like ChooserFactory it overrides only
		/// CacheDirTag, but against its own Java class.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$Factory", DoNotGenerateAcw=true)]
		public class Factory : global::DropboxSync.Android.CoreClient.Factory {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$Factory", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Factory); }
			}

			/// <summary>
			/// Wraps an existing Java Factory object; there is no public constructor.
			/// </summary>
			protected Factory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_getCacheDirTag;
#pragma warning disable 0169
			static Delegate GetGetCacheDirTagHandler ()
			{
				if (cb_getCacheDirTag == null)
					cb_getCacheDirTag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCacheDirTag);
				return cb_getCacheDirTag;
			}

			static IntPtr n_GetCacheDirTag (IntPtr jnienv, IntPtr native__this)
			{
				global::DropboxSync.Android.DBFileSystem.Factory __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.CacheDirTag);
			}
#pragma warning restore 0169

			/// <summary>
			/// Separate from ChooserFactory's field of the same name: each nested class caches the
			/// ID looked up on its own class_ref.
			/// </summary>
			static IntPtr id_getCacheDirTag;
			public override unsafe string CacheDirTag {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.Factory']/method[@name='getCacheDirTag' and count(parameter)=0]"
				[Register ("getCacheDirTag", "()Ljava/lang/String;", "GetGetCacheDirTagHandler")]
				get {
					if (id_getCacheDirTag == IntPtr.Zero)
						id_getCacheDirTag = JNIEnv.GetMethodID (class_ref, "getCacheDirTag", "()Ljava/lang/String;");

					// GetString copies and releases the Java string, so the caller holds only a
					// managed string.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCacheDirTag), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCacheDirTag", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		/// Wraps the nested Java enum DbxFileSystem$PathListener$Mode, the mode argument of
		/// AddPathListener and RemovePathListener and the third argument of OnPathChange.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$PathListener$Mode", DoNotGenerateAcw=true)]
		public sealed class PathListenerMode : global::Java.Lang.Enum {

			internal new static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$PathListener$Mode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PathListenerMode); }
			}

			/// <summary>
			/// internal like the other enum wrappers; values come from the static properties,
			/// ValueOf or Values.
			/// </summary>
			internal PathListenerMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID for PATH_ONLY, cached after the first access.
			/// </summary>
			static IntPtr PATH_ONLY_jfieldId;
			[Register ("PATH_ONLY")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.PathListenerMode PathOnly {
				get {
					if (PATH_ONLY_jfieldId == IntPtr.Zero)
						PATH_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PATH_ONLY", "Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PATH_ONLY_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PATH_ONLY_jfieldId == IntPtr.Zero)
						PATH_ONLY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PATH_ONLY", "Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, PATH_ONLY_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// PATH_OR_CHILD field ID, cached on first use by either accessor.
			/// </summary>
			static IntPtr PATH_OR_CHILD_jfieldId;
			[Register ("PATH_OR_CHILD")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.PathListenerMode PathOrChild {
				get {
					if (PATH_OR_CHILD_jfieldId == IntPtr.Zero)
						PATH_OR_CHILD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PATH_OR_CHILD", "Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PATH_OR_CHILD_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PATH_OR_CHILD_jfieldId == IntPtr.Zero)
						PATH_OR_CHILD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PATH_OR_CHILD", "Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, PATH_OR_CHILD_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// PATH_OR_DESCENDANT field ID, cached on first use by either accessor.
			/// </summary>
			static IntPtr PATH_OR_DESCENDANT_jfieldId;
			[Register ("PATH_OR_DESCENDANT")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.PathListenerMode PathOrDescendant {
				get {
					if (PATH_OR_DESCENDANT_jfieldId == IntPtr.Zero)
						PATH_OR_DESCENDANT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PATH_OR_DESCENDANT", "Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PATH_OR_DESCENDANT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PATH_OR_DESCENDANT_jfieldId == IntPtr.Zero)
						PATH_OR_DESCENDANT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PATH_OR_DESCENDANT", "Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, PATH_OR_DESCENDANT_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// Static method ID for valueOf(String), cached on first call; there is no handler
			/// because static methods cannot be overridden.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.PathListener.Mode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;", "")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.PathListenerMode ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
				// NewString makes a Java String local reference for name; it must outlive the
				// call, so it is deleted only after CallStaticObjectMethod returns.
				IntPtr native_name = JNIEnv.NewString (name);
				// name must match a Java constant name exactly, such as PATH_ONLY, not a managed
				// property name such as PathOnly; Java valueOf throws for an unmatched name, which
				// surfaces as a managed exception.
				global::DropboxSync.Android.DBFileSystem.PathListenerMode __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				// Frees the string reference so repeated ValueOf calls do not fill the JNI local
				// reference table.
				JNIEnv.DeleteLocalRef (native_name);
				return __ret;
			}

			/// <summary>
			/// Static method ID for values(), cached on first call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.PathListener.Mode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;", "")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.PathListenerMode[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;");
				// GetArray turns the Java array into a managed PathListenerMode[] and, with
				// TransferLocalRef, releases the array reference; entries come in Java declaration
				// order.
				return (global::DropboxSync.Android.DBFileSystem.PathListenerMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::DropboxSync.Android.DBFileSystem.PathListenerMode));
			}
		}

		/// <summary>
		/// Wraps a Java object that implements DbxFileSystem$PathListener but has no managed peer,
		/// letting managed code call OnPathChange on it; the IPathListener Register attribute names
		/// this type.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$PathListener", DoNotGenerateAcw=true)]
		internal class IPathListenerInvoker : global::Java.Lang.Object, global::DropboxSync.Android.DBFileSystem.IPathListener {

			/// <summary>
			/// Global reference to the wrapped object's own runtime class, not the interface; it is
			/// per instance because different listeners can belong to different Java classes.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Resolves handle as an IPathListener through Java.Lang.Object.GetObject, with
			/// transfer applied to the handle.
			/// </summary>
			public static global::DropboxSync.Android.DBFileSystem.IPathListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.IPathListener> (handle, transfer);
			}

			/// <summary>
			/// Validate runs as the argument to the base constructor, so a handle of the wrong type
			/// is rejected before the wrapper is built.
			/// </summary>
			public IPathListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference; it is promoted to a global one because
				// class_ref is used long after this call, and the local one is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// IsInstanceOf tests against the interface class, so any Java class implementing
			/// PathListener passes; the exception names the actual Java class of the object.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxFileSystem.PathListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class global reference exactly once: zeroing it after the delete makes
			/// a second Dispose skip it; the base then releases the object reference.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Interface class handle, looked up once when this type is initialized and used only
			/// by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$PathListener");
			/// <summary>
			/// Returns the per-instance runtime class, so OnPathChange's method ID is resolved on
			/// the concrete listener class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IPathListenerInvoker); }
			}

			static Delegate cb_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
#pragma warning disable 0169
			static Delegate GetOnPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_Handler ()
			{
				if (cb_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ == null)
					cb_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_);
				return cb_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
			}

			/// <summary>
			/// Runs when Java calls onPathChange on a listener whose implementation is managed,
			/// such as IPathListenerImplementor; the Register attribute on
			/// IPathListener.OnPathChange points Java to this handler.
			/// </summary>
			static void n_OnPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				// The receiver is looked up as IPathListener, so any managed implementation
				// receives the call, not only invokers.
				global::DropboxSync.Android.DBFileSystem.IPathListener __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.IPathListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::DropboxSync.Android.DBFileSystem p0 = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::DropboxSync.Android.DBPath p1 = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::DropboxSync.Android.DBFileSystem.PathListenerMode p2 = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.PathListenerMode> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnPathChange (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Instance field, not static, because it is looked up on the per-instance class_ref;
			/// two invokers over different classes may hold different IDs.
			/// </summary>
			IntPtr id_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_;
			/// <summary>
			/// Calls onPathChange on the wrapped Java object; there is no nonvirtual branch, so the
			/// call always dispatches to the object's own Java implementation.
			/// </summary>
			public unsafe void OnPathChange (global::DropboxSync.Android.DBFileSystem p0, global::DropboxSync.Android.DBPath p1, global::DropboxSync.Android.DBFileSystem.PathListenerMode p2)
			{
				if (id_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ == IntPtr.Zero)
					id_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_ = JNIEnv.GetMethodID (class_ref, "onPathChange", "(Lcom/dropbox/sync/android/DbxFileSystem;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V");
				// Arguments go in Java order: file system, path, mode.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_, new JValue (p0), new JValue (p1), new JValue (p2));
			}

		}

		// event args
		public class PathEventArgs : global::System.EventArgs {
			/// <summary>
			/// Stores the three callback arguments unchanged, in the order Java passes them.
			/// </summary>
			public PathEventArgs (global::DropboxSync.Android.DBFileSystem p0, global::DropboxSync.Android.DBPath p1, global::DropboxSync.Android.DBFileSystem.PathListenerMode p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			/// <summary>
			/// Read-only through P0, P1 and P2; the event arguments do not change after
			/// construction.
			/// </summary>
			global::DropboxSync.Android.DBFileSystem p0;
			public global::DropboxSync.Android.DBFileSystem P0 {
				get { return p0; }
			}
			global::DropboxSync.Android.DBPath p1;
			public global::DropboxSync.Android.DBPath P1 {
				get { return p1; }
			}
			global::DropboxSync.Android.DBFileSystem.PathListenerMode p2;
			public global::DropboxSync.Android.DBFileSystem.PathListenerMode P2 {
				get { return p2; }
			}
		}

		// listener wrapper
		[global::Android.Runtime.Register ("mono/com/dropbox/sync/android/DbxFileSystem_PathListenerImplementor")]
		internal sealed class IPathListenerImplementor : global::Java.Lang.Object, global::DropboxSync.Android.DBFileSystem.IPathListener {
			/// <summary>
			/// Constructs the Java peer class registered under the mono name through
			/// StartCreateInstance and FinishCreateInstance with its no-argument constructor; the
			/// base takes over the local reference via TransferLocalRef.
			/// </summary>
			public IPathListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/dropbox/sync/android/DbxFileSystem_PathListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// sender is stored only after the Java peer exists and is passed unchanged as the
				// sender of every callback.
				this.sender = sender;
			}

			/// <summary>
			/// Object reported as sender to handlers; typed object, so handlers cast it.
			/// </summary>
			object sender;
			/// <summary>
			/// Multicast delegate that callers combine with += and -=; a null value means no
			/// subscribers, which __IsEmpty reports.
			/// </summary>
			public EventHandler<global::DropboxSync.Android.DBFileSystem.PathEventArgs> Handler;

			/// <summary>
			/// Called when Java fires onPathChange on this peer; builds one PathEventArgs per
			/// callback, shared by all combined handlers.
			/// </summary>
			public void OnPathChange (global::DropboxSync.Android.DBFileSystem p0, global::DropboxSync.Android.DBPath p1, global::DropboxSync.Android.DBFileSystem.PathListenerMode p2)
			{
				// Copies Handler to a local before the null check, so a handler removed on another
				// thread between the check and the call cannot cause a null invocation.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::DropboxSync.Android.DBFileSystem.PathEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// Emptiness test for handler removal: true once every subscriber has been removed.
			/// </summary>
			internal static bool __IsEmpty (global::DropboxSync.Android.DBFileSystem.IPathListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		/// <summary>
		/// Wraps the Java enum DbxFileSystem$RevPref with two constants; like CreatePref it has no
		/// ValueOf or Values.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$RevPref", DoNotGenerateAcw=true)]
		public sealed class RevPref : global::Java.Lang.Enum {

			internal new static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$RevPref", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RevPref); }
			}

			/// <summary>
			/// internal; RevPref values come from PreferCached, PreferLatest or Java results.
			/// </summary>
			internal RevPref (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// PREFER_CACHED field ID, cached on first access of either accessor.
			/// </summary>
			static IntPtr PREFER_CACHED_jfieldId;
			[Register ("PREFER_CACHED")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.RevPref PreferCached {
				get {
					if (PREFER_CACHED_jfieldId == IntPtr.Zero)
						PREFER_CACHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFER_CACHED", "Lcom/dropbox/sync/android/DbxFileSystem$RevPref;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PREFER_CACHED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.RevPref> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PREFER_CACHED_jfieldId == IntPtr.Zero)
						PREFER_CACHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFER_CACHED", "Lcom/dropbox/sync/android/DbxFileSystem$RevPref;");
					// Temporary local reference stored into the Java field and deleted right
					// after; the field keeps its own reference.
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, PREFER_CACHED_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// PREFER_LATEST field ID, cached the same way.
			/// </summary>
			static IntPtr PREFER_LATEST_jfieldId;
			[Register ("PREFER_LATEST")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.RevPref PreferLatest {
				get {
					if (PREFER_LATEST_jfieldId == IntPtr.Zero)
						PREFER_LATEST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFER_LATEST", "Lcom/dropbox/sync/android/DbxFileSystem$RevPref;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PREFER_LATEST_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.RevPref> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PREFER_LATEST_jfieldId == IntPtr.Zero)
						PREFER_LATEST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFER_LATEST", "Lcom/dropbox/sync/android/DbxFileSystem$RevPref;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, PREFER_LATEST_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}
		}
		
		/// <summary>
		/// Wraps a Java object implementing DbxFileSystem$SyncStatusListener that has no managed
		/// peer; Java-side listeners handed to the add and remove callbacks become instances of
		/// this class.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$SyncStatusListener", DoNotGenerateAcw=true)]
		internal class ISyncStatusListenerInvoker : global::Java.Lang.Object, global::DropboxSync.Android.DBFileSystem.ISyncStatusListener {

			/// <summary>
			/// Global reference to the wrapped object's runtime class, set in the constructor and
			/// freed in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static global::DropboxSync.Android.DBFileSystem.ISyncStatusListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ISyncStatusListener> (handle, transfer);
			}

			/// <summary>
			/// Type check first, then a global reference to the object's class so later method ID
			/// lookups outlive the constructor's JNI frame.
			/// </summary>
			public ISyncStatusListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects handles that do not implement SyncStatusListener with
				// InvalidCastException naming both class names.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxFileSystem.SyncStatusListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference once and clears the field, so a repeated Dispose
			/// does not delete it twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// SyncStatusListener interface class, looked up at type initialization for Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$SyncStatusListener");
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ISyncStatusListenerInvoker); }
			}

			static Delegate cb_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_;
#pragma warning disable 0169
			static Delegate GetOnSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_Handler ()
			{
				if (cb_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_ == null)
					cb_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_);
				return cb_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_;
			}

			/// <summary>
			/// Java entry for onSyncStatusChange on a managed listener such as
			/// ISyncStatusListenerImplementor; wraps the file system argument and calls the managed
			/// method.
			/// </summary>
			static void n_OnSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::DropboxSync.Android.DBFileSystem.ISyncStatusListener __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ISyncStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer: the file system reference belongs to the Java frame of the
				// callback.
				global::DropboxSync.Android.DBFileSystem p0 = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSyncStatusChange (p0);
			}
#pragma warning restore 0169

			IntPtr id_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_;
			/// <summary>
			/// Calls onSyncStatusChange on the wrapped Java object with p0; the method ID is cached
			/// per instance, as class_ref is.
			/// </summary>
			public unsafe void OnSyncStatusChange (global::DropboxSync.Android.DBFileSystem p0)
			{
				if (id_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_ == IntPtr.Zero)
					id_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_ = JNIEnv.GetMethodID (class_ref, "onSyncStatusChange", "(Lcom/dropbox/sync/android/DbxFileSystem;)V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_, new JValue (p0));
			}

		}

		/// <summary>
		/// Argument object for SyncStatusEvent; P0 holds the file system Java reported, while the
		/// event sender is the DBFileSystem that created the implementor.
		/// </summary>
		public class SyncStatusEventArgs : global::System.EventArgs {
			public SyncStatusEventArgs (global::DropboxSync.Android.DBFileSystem p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Set once in the constructor; exposed read-only through P0.
			/// </summary>
			global::DropboxSync.Android.DBFileSystem p0;
			public global::DropboxSync.Android.DBFileSystem P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/dropbox/sync/android/DbxFileSystem_SyncStatusListenerImplementor")]
		internal sealed class ISyncStatusListenerImplementor : global::Java.Lang.Object, global::DropboxSync.Android.DBFileSystem.ISyncStatusListener {
			/// <summary>
			/// Builds the Java peer of the mono-registered listener class in two steps, then stores
			/// sender, the DBFileSystem passed by __CreateISyncStatusListenerImplementor.
			/// </summary>
			public ISyncStatusListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/dropbox/sync/android/DbxFileSystem_SyncStatusListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
			{
				// Runs the no-argument Java constructor on the peer that StartCreateInstance
				// allocated; sender is set only after this.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			object sender;
			/// <summary>
			/// Combined delegate of all SyncStatusEvent subscribers; SyncStatusEvent changes it
			/// with += and -=.
			/// </summary>
			public EventHandler<global::DropboxSync.Android.DBFileSystem.SyncStatusEventArgs> Handler;

			/// <summary>
			/// Java calls this through the onSyncStatusChange handler; it runs the handlers on
			/// Java's calling thread and does nothing when no handler is attached.
			/// </summary>
			public void OnSyncStatusChange (global::DropboxSync.Android.DBFileSystem p0)
			{
				// The local copy guards against the handler list becoming null between the check
				// and the call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::DropboxSync.Android.DBFileSystem.SyncStatusEventArgs (p0));
			}

			/// <summary>
			/// Emptiness test that SyncStatusEvent's remove accessor uses; true means the
			/// implementor can be unregistered from Java.
			/// </summary>
			internal static bool __IsEmpty (global::DropboxSync.Android.DBFileSystem.ISyncStatusListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		/// <summary>
		/// Wraps the Java enum DbxFileSystem$ThumbFormat; its constants are the format argument of
		/// OpenThumbnail.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$ThumbFormat", DoNotGenerateAcw=true)]
		public sealed class ThumbFormat : global::Java.Lang.Enum {

			internal new static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$ThumbFormat", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ThumbFormat); }
			}

			internal ThumbFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID for JPG, cached on first access.
			/// </summary>
			static IntPtr JPG_jfieldId;
			[Register ("JPG")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbFormat Jpg {
				get {
					if (JPG_jfieldId == IntPtr.Zero)
						JPG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JPG", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JPG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbFormat> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (JPG_jfieldId == IntPtr.Zero)
						JPG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JPG", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, JPG_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// Field ID for PNG, cached on first access.
			/// </summary>
			static IntPtr PNG_jfieldId;
			[Register ("PNG")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbFormat Png {
				get {
					if (PNG_jfieldId == IntPtr.Zero)
						PNG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PNG", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PNG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbFormat> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PNG_jfieldId == IntPtr.Zero)
						PNG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PNG", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, PNG_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// valueOf(String) method ID for ThumbFormat, separate from the same-named field in the
			/// other enum wrappers because each is static in its own class.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.ThumbFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;", "")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbFormat ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;");
				// Names match the Java constants, JPG or PNG; the string reference is freed after
				// the call.
				IntPtr native_name = JNIEnv.NewString (name);
				global::DropboxSync.Android.DBFileSystem.ThumbFormat __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbFormat> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_name);
				return __ret;
			}

			/// <summary>
			/// values() method ID, cached on first call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.ThumbFormat']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;", "")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbFormat[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxFileSystem$ThumbFormat;");
				// Managed ThumbFormat[] built from the Java array, which is released through
				// TransferLocalRef.
				return (global::DropboxSync.Android.DBFileSystem.ThumbFormat[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::DropboxSync.Android.DBFileSystem.ThumbFormat));
			}
		}

		/// <summary>
		/// Wraps the Java enum DbxFileSystem$ThumbSize; its constants are the size argument of
		/// OpenThumbnail, each a static property backed by the Java field of the same name.
		/// </summary>
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFileSystem$ThumbSize", DoNotGenerateAcw=true)]
		public sealed class ThumbSize : global::Java.Lang.Enum {

			internal new static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFileSystem$ThumbSize", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ThumbSize); }
			}

			internal ThumbSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Field ID for the Java field L, cached on first access by either accessor.
			/// </summary>
			static IntPtr L_jfieldId;
			[Register ("L")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize L {
				get {
					if (L_jfieldId == IntPtr.Zero)
						L_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "L", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, L_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (L_jfieldId == IntPtr.Zero)
						L_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "L", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, L_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			static IntPtr M_jfieldId;
			[Register ("M")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize M {
				get {
					if (M_jfieldId == IntPtr.Zero)
						M_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "M", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, M_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (M_jfieldId == IntPtr.Zero)
						M_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "M", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, M_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			static IntPtr S_jfieldId;
			[Register ("S")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize S {
				get {
					if (S_jfieldId == IntPtr.Zero)
						S_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "S", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, S_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (S_jfieldId == IntPtr.Zero)
						S_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "S", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, S_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// XL is exposed as Xl; the Java field name, not the property name, is what
			/// GetStaticFieldID and ValueOf use.
			/// </summary>
			static IntPtr XL_jfieldId;
			[Register ("XL")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize Xl {
				get {
					if (XL_jfieldId == IntPtr.Zero)
						XL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XL", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (XL_jfieldId == IntPtr.Zero)
						XL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XL", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, XL_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// Java field XS, exposed as Xs; field ID cached on first use.
			/// </summary>
			static IntPtr XS_jfieldId;
			[Register ("XS")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize Xs {
				get {
					if (XS_jfieldId == IntPtr.Zero)
						XS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XS", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (XS_jfieldId == IntPtr.Zero)
						XS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XS", "Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
					IntPtr __ptr = JNIEnv.ToLocalJniHandle (value);	JNIEnv.SetStaticField (class_ref, XS_jfieldId, __ptr); JNIEnv.DeleteLocalRef (__ptr);
				}
			}

			/// <summary>
			/// valueOf(String) for ThumbSize, cached on first call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.ThumbSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;", "")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
				// name is matched against Java names such as XL, not managed ones such as Xl; an
				// unmatched name makes Java throw.
				IntPtr native_name = JNIEnv.NewString (name);
				global::DropboxSync.Android.DBFileSystem.ThumbSize __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileSystem.ThumbSize> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_name);
				return __ret;
			}

			/// <summary>
			/// values() for ThumbSize, cached on first call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFileSystem.ThumbSize']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;", "")]
			public static unsafe global::DropboxSync.Android.DBFileSystem.ThumbSize[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dropbox/sync/android/DbxFileSystem$ThumbSize;");
				// Converts the Java array to ThumbSize[] and releases its reference; entries
				// follow Java declaration order.
				return (global::DropboxSync.Android.DBFileSystem.ThumbSize[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::DropboxSync.Android.DBFileSystem.ThumbSize));
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxFileSystem.PathListener']"
		[Register ("com/dropbox/sync/android/DbxFileSystem$PathListener", "", "DropboxSync.Android.DBFileSystem/IPathListenerInvoker")]
		public interface IPathListener : global::Android.Runtime.IJavaObject, IDisposable {
		
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxFileSystem.PathListener']/method[@name='onPathChange' and count(parameter)=3 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem'] and parameter[2][@type='com.dropbox.sync.android.DbxPath'] and parameter[3][@type='com.dropbox.sync.android.DbxFileSystem.PathListener.Mode']]"
			[Register ("onPathChange", "(Lcom/dropbox/sync/android/DbxFileSystem;Lcom/dropbox/sync/android/DbxPath;Lcom/dropbox/sync/android/DbxFileSystem$PathListener$Mode;)V", "GetOnPathChange_Lcom_dropbox_sync_android_DbxFileSystem_Lcom_dropbox_sync_android_DbxPath_Lcom_dropbox_sync_android_DbxFileSystem_PathListener_Mode_Handler:DropboxSync.Android.DBFileSystem/IPathListenerInvoker, DropboxSync.Android")]
			void OnPathChange (global::DropboxSync.Android.DBFileSystem p0, global::DropboxSync.Android.DBPath p1, global::DropboxSync.Android.DBFileSystem.PathListenerMode p2);
		
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxFileSystem.SyncStatusListener']"
		[Register ("com/dropbox/sync/android/DbxFileSystem$SyncStatusListener", "", "DropboxSync.Android.DBFileSystem/ISyncStatusListenerInvoker")]
		public interface ISyncStatusListener : global::Android.Runtime.IJavaObject, IDisposable {
		
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/interface[@name='DbxFileSystem.SyncStatusListener']/method[@name='onSyncStatusChange' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxFileSystem']]"
			[Register ("onSyncStatusChange", "(Lcom/dropbox/sync/android/DbxFileSystem;)V", "GetOnSyncStatusChange_Lcom_dropbox_sync_android_DbxFileSystem_Handler:DropboxSync.Android.DBFileSystem/ISyncStatusListenerInvoker, DropboxSync.Android")]
			void OnSyncStatusChange (global::DropboxSync.Android.DBFileSystem p0);
		
		}
	}
}
