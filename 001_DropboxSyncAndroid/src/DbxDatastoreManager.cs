/*
 * Wraps the Java DbxDatastoreManager so managed code can open, create, list, delete, uncache and
 * migrate datastores, get a per-account or local-only manager, shut a manager down and watch for
 * changes to the datastore list. Each instance member looks up its JNI ID once, then calls Java
 * either virtually or, for a managed subclass, nonvirtually on the Java class itself. The static
 * n_ callbacks run the other way, letting Java reach managed overrides through delegates built
 * once and cached. The List event shares one Java-backed implementor: the first handler registers
 * it through AddListListener, and it is unregistered through RemoveListListener once no handlers
 * remain.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace DropboxSync.Android
{

    // Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']"
    [global::Android.Runtime.Register("com/dropbox/sync/android/DbxDatastoreManager", DoNotGenerateAcw = true)]
    public partial class DBDatastoreManager : global::DropboxSync.Android.CoreClient
    {

        /// <summary>
        /// Used by the runtime when it wraps an existing Java manager. The transfer value says
        /// whether this wrapper takes ownership of the incoming reference or leaves it with the
        /// caller.
        /// </summary>
        protected DBDatastoreManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/field[@name='DEFAULT_DATASTORE_ID']"
        [Register ("DEFAULT_DATASTORE_ID")]
        public static string DefaultDatastoreId {
            // Reads the Java static String field and hands back a managed string. The field ID is
            // resolved against class_ref, so the Java class is looked up before the field.
            get {
                // A zero ID means the field has not been resolved yet. The lookup runs once, and
                // the cached ID then serves every later read and write.
                if (DEFAULT_DATASTORE_ID_jfieldId == IntPtr.Zero)
                    DEFAULT_DATASTORE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_DATASTORE_ID", "Ljava/lang/String;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEFAULT_DATASTORE_ID_jfieldId);
                // TransferLocalRef lets GetString release the local reference from
                // GetStaticObjectField after converting it, so repeated reads do not pile up local
                // references.
                return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (DEFAULT_DATASTORE_ID_jfieldId == IntPtr.Zero)
                    DEFAULT_DATASTORE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_DATASTORE_ID", "Ljava/lang/String;");
                // The managed value becomes a new Java string held by a local reference. That
                // reference belongs to this setter and is released right after the store.
                IntPtr native_value = JNIEnv.NewString (value);
                JNIEnv.SetStaticField (class_ref, DEFAULT_DATASTORE_ID_jfieldId, native_value);
                // Deleting the local reference after SetStaticField does not affect the stored
                // value, because the static field holds its own reference to the string.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }
        /// <summary>
        /// Shared by the getter and setter so that whichever runs first resolves the field ID for
        /// both.
        /// </summary>
        static IntPtr DEFAULT_DATASTORE_ID_jfieldId;

        /// <summary>
        /// Filled in by FindClass on first use and reused afterwards, so the class lookup by name
        /// happens only once.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                // Every static lookup, ID resolution and static call in this class goes through
                // this property, which returns the cached handle after the first call.
                return JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastoreManager", ref java_class_handle);
            }
        }

        /// <summary>
        /// Compared against the runtime type in every instance member. For a managed subclass, this
        /// class is the target of the nonvirtual call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// When GetType() equals this type, the object is a plain DBDatastoreManager, and Java can
        /// dispatch the call virtually without any risk of looping back into managed code.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (DBDatastoreManager); }
        }

        /// <summary>
        /// Holds the bridge delegate for getAccount. Keeping it in a static field means it is built
        /// once and stays referenced while Java may still call it.
        /// </summary>
        static Delegate cb_getAccount;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on Account names this connector. The runtime calls it when a
        /// managed subclass that overrides Account is bound to Java, and it returns the cached
        /// delegate.
        /// </summary>
        static Delegate GetGetAccountHandler ()
        {
            if (cb_getAccount == null)
                cb_getAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccount);
            return cb_getAccount;
        }

        /// <summary>
        /// Entry point for Java calling getAccount on the Java peer of a managed subclass. It finds
        /// the managed object and returns its Account to Java.
        /// </summary>
        static IntPtr n_GetAccount (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the this handle belongs to the Java caller. The lookup
            // returns the existing managed peer without taking ownership of the handle.
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java expects a JNI reference back, so the managed DBAccount is turned into a fresh
            // local reference that the Java caller then owns.
            return JNIEnv.ToLocalJniHandle (__this.Account);
        }
#pragma warning restore 0169

        /// <summary>
        /// Caches the getAccount method ID for the virtual call path. Only that path uses it.
        /// </summary>
        static IntPtr id_getAccount;
        public virtual unsafe global::DropboxSync.Android.DBAccount Account {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='getAccount' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getAccount", "()Lcom/dropbox/sync/android/DbxAccount;", "GetGetAccountHandler")]
            get {
                if (id_getAccount == IntPtr.Zero)
                    id_getAccount = JNIEnv.GetMethodID (class_ref, "getAccount", "()Lcom/dropbox/sync/android/DbxAccount;");

                // A plain instance calls getAccount virtually. For a managed subclass, the call
                // goes nonvirtually to the Java class's own method: a virtual call would land on
                // the subclass's Java override, which forwards back into the managed override and
                // would loop if that override calls base. The nonvirtual branch looks up its
                // method ID on every call.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBAccount> (JNIEnv.CallObjectMethod (Handle, id_getAccount), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBAccount> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccount", "()Lcom/dropbox/sync/android/DbxAccount;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_isLocal;
#pragma warning disable 0169
        static Delegate GetIsLocalHandler ()
        {
            if (cb_isLocal == null)
                cb_isLocal = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLocal);
            return cb_isLocal;
        }

        /// <summary>
        /// Java-to-managed bridge for isLocal. It finds the managed peer without taking ownership
        /// of the handle and returns its IsLocal value as a plain boolean, so no reference
        /// conversion is needed.
        /// </summary>
        static bool n_IsLocal (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsLocal;
        }
#pragma warning restore 0169

        static IntPtr id_isLocal;
        public virtual unsafe bool IsLocal {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='isLocal' and count(parameter)=0]"
            [global::Android.Runtime.Register ("isLocal", "()Z", "GetIsLocalHandler")]
            get {
                if (id_isLocal == IntPtr.Zero)
                    id_isLocal = JNIEnv.GetMethodID (class_ref, "isLocal", "()Z");

                // A plain manager answers through a virtual call. A managed subclass calls the
                // Java implementation directly so that an overriding IsLocal is not re-entered.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_isLocal);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLocal", "()Z"));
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
        /// Mirrors n_IsLocal for isShutDown. The managed override's result goes straight back to
        /// Java as a boolean.
        /// </summary>
        static bool n_IsShutDown (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsShutDown;
        }
#pragma warning restore 0169

        static IntPtr id_isShutDown;
        public virtual unsafe bool IsShutDown {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='isShutDown' and count(parameter)=0]"
            [global::Android.Runtime.Register ("isShutDown", "()Z", "GetIsShutDownHandler")]
            get {
                if (id_isShutDown == IntPtr.Zero)
                    id_isShutDown = JNIEnv.GetMethodID (class_ref, "isShutDown", "()Z");

                // Uses the same virtual-or-nonvirtual split as the other members. The boolean
                // comes back directly, with no local reference to release.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_isShutDown);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShutDown", "()Z"));
            }
        }

        static Delegate cb_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_;
#pragma warning disable 0169
        static Delegate GetAddListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_Handler ()
        {
            if (cb_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ == null)
                cb_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_);
            return cb_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_;
        }

        /// <summary>
        /// Called by Java when addListListener reaches the peer of a managed subclass. Both the
        /// manager and the listener are resolved without taking ownership, because the Java caller
        /// still owns those references.
        /// </summary>
        static void n_AddListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // If the listener was created in managed code, such as the event implementor, its
            // existing peer comes back. Otherwise the runtime wraps the Java listener in an
            // IListListenerInvoker, which the interface's Register attribute names.
            global::DropboxSync.Android.DBDatastoreManager.IListListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager.IListListener> (native_l, JniHandleOwnership.DoNotTransfer);
            __this.AddListListener (l);
        }
#pragma warning restore 0169

        static IntPtr id_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='addListListener' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxDatastoreManager.ListListener']]"
        [global::Android.Runtime.Register ("addListListener", "(Lcom/dropbox/sync/android/DbxDatastoreManager$ListListener;)V", "GetAddListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_Handler")]
        public virtual unsafe void AddListListener (global::DropboxSync.Android.DBDatastoreManager.IListListener l)
        {
            if (id_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ == IntPtr.Zero)
                id_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ = JNIEnv.GetMethodID (class_ref, "addListListener", "(Lcom/dropbox/sync/android/DbxDatastoreManager$ListListener;)V");

            // JValue passes the listener's Java handle, so l must be backed by a Java object. The
            // Java manager then keeps its own reference to the listener, which is why it can call
            // back after this method returns.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_addListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_, new JValue (l));
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addListListener", "(Lcom/dropbox/sync/android/DbxDatastoreManager$ListListener;)V"), new JValue (l));
        }

        static Delegate cb_createDatastore;
#pragma warning disable 0169
        static Delegate GetCreateDatastoreHandler ()
        {
            if (cb_createDatastore == null)
                cb_createDatastore = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateDatastore);
            return cb_createDatastore;
        }

        /// <summary>
        /// Bridge for createDatastore. The new managed datastore is handed back to Java as a fresh
        /// local reference.
        /// </summary>
        static IntPtr n_CreateDatastore (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.CreateDatastore ());
        }
#pragma warning restore 0169

        static IntPtr id_createDatastore;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='createDatastore' and count(parameter)=0]"
        [global::Android.Runtime.Register ("createDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;", "GetCreateDatastoreHandler")]
        public virtual unsafe global::DropboxSync.Android.DBDatastore CreateDatastore ()
        {
            if (id_createDatastore == IntPtr.Zero)
                id_createDatastore = JNIEnv.GetMethodID (class_ref, "createDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;");

            // The Java method returns a new local reference, and with TransferLocalRef the
            // DBDatastore wrapper takes it over. The caller therefore never frees it by hand.
            if (GetType () == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallObjectMethod (Handle, id_createDatastore), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;")), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_deleteDatastore_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetDeleteDatastore_Ljava_lang_String_Handler ()
        {
            if (cb_deleteDatastore_Ljava_lang_String_ == null)
                cb_deleteDatastore_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteDatastore_Ljava_lang_String_);
            return cb_deleteDatastore_Ljava_lang_String_;
        }

        /// <summary>
        /// Java hands over the id as a Java string that it still owns. GetString with DoNotTransfer
        /// copies the text and leaves that reference alone.
        /// </summary>
        static void n_DeleteDatastore_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
            __this.DeleteDatastore (id);
        }
#pragma warning restore 0169

        static IntPtr id_deleteDatastore_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='deleteDatastore' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("deleteDatastore", "(Ljava/lang/String;)V", "GetDeleteDatastore_Ljava_lang_String_Handler")]
        public virtual unsafe void DeleteDatastore (string id)
        {
            if (id_deleteDatastore_Ljava_lang_String_ == IntPtr.Zero)
                id_deleteDatastore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteDatastore", "(Ljava/lang/String;)V");
            // The id is turned into a Java string through a local reference that this method owns.
            // It must outlive the call and is released only after either branch has run.
            IntPtr native_id = JNIEnv.NewString (id);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_deleteDatastore_Ljava_lang_String_, new JValue (native_id));
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteDatastore", "(Ljava/lang/String;)V"), new JValue (native_id));
            // Releasing the argument reference keeps repeated deletions from filling the JNI local
            // reference table.
            JNIEnv.DeleteLocalRef (native_id);
        }

        /// <summary>
        /// A static Java method has no override, so its Register entry has an empty connector and
        /// there is no n_ callback or delegate.
        /// </summary>
        static IntPtr id_forAccount_Lcom_dropbox_sync_android_DbxAccount_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='forAccount' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccount']]"
        [global::Android.Runtime.Register ("forAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxDatastoreManager;", "")]
        public static unsafe global::DropboxSync.Android.DBDatastoreManager ForAccount (global::DropboxSync.Android.DBAccount acct)
        {
            if (id_forAccount_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
                id_forAccount_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetStaticMethodID (class_ref, "forAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxDatastoreManager;");
            // Static calls go through class_ref with no virtual-or-nonvirtual choice. The returned
            // manager wrapper owns the local reference Java returned.
            global::DropboxSync.Android.DBDatastoreManager __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_forAccount_Lcom_dropbox_sync_android_DbxAccount_, new JValue (acct)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_listDatastoreInfo;
#pragma warning disable 0169
        static Delegate GetListDatastoreInfoHandler ()
        {
            if (cb_listDatastoreInfo == null)
                cb_listDatastoreInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ListDatastoreInfo);
            return cb_listDatastoreInfo;
        }

        /// <summary>
        /// Bridge for listDatastoreInfo. The managed override's dictionary is converted into a
        /// local reference to a Java Map for the Java caller.
        /// </summary>
        static IntPtr n_ListDatastoreInfo (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaDictionary.ToLocalJniHandle produces the Map reference that the
            // ()Ljava/util/Map; signature promises to Java.
            return global::Android.Runtime.JavaDictionary<string, global::DropboxSync.Android.DBDatastoreInfo>.ToLocalJniHandle (__this.ListDatastoreInfo ());
        }
#pragma warning restore 0169

        static IntPtr id_listDatastoreInfo;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='listDatastoreInfo' and count(parameter)=0]"
        [global::Android.Runtime.Register ("listDatastoreInfo", "()Ljava/util/Map;", "GetListDatastoreInfoHandler")]
        public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::DropboxSync.Android.DBDatastoreInfo> ListDatastoreInfo ()
        {
            if (id_listDatastoreInfo == IntPtr.Zero)
                id_listDatastoreInfo = JNIEnv.GetMethodID (class_ref, "listDatastoreInfo", "()Ljava/util/Map;");

            // The Java Map comes back wrapped as IDictionary<string, DBDatastoreInfo>. The wrapper
            // takes over the returned local reference, and its entries are read as string keys
            // with DBDatastoreInfo values.
            if (GetType () == ThresholdType)
                return global::Android.Runtime.JavaDictionary<string, global::DropboxSync.Android.DBDatastoreInfo>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_listDatastoreInfo), JniHandleOwnership.TransferLocalRef);
            else
                return global::Android.Runtime.JavaDictionary<string, global::DropboxSync.Android.DBDatastoreInfo>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listDatastoreInfo", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_listDatastores;
#pragma warning disable 0169
        static Delegate GetListDatastoresHandler ()
        {
            if (cb_listDatastores == null)
                cb_listDatastores = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ListDatastores);
            return cb_listDatastores;
        }

        static IntPtr n_ListDatastores (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A managed override returns an ICollection, and JavaSet.ToLocalJniHandle turns it
            // into the java.util.Set reference the Java signature declares.
            return global::Android.Runtime.JavaSet<global::DropboxSync.Android.DBDatastoreInfo>.ToLocalJniHandle (__this.ListDatastores ());
        }
#pragma warning restore 0169

        static IntPtr id_listDatastores;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='listDatastores' and count(parameter)=0]"
        [global::Android.Runtime.Register ("listDatastores", "()Ljava/util/Set;", "GetListDatastoresHandler")]
        public virtual unsafe global::System.Collections.Generic.ICollection<global::DropboxSync.Android.DBDatastoreInfo> ListDatastores ()
        {
            if (id_listDatastores == IntPtr.Zero)
                id_listDatastores = JNIEnv.GetMethodID (class_ref, "listDatastores", "()Ljava/util/Set;");

            // The Java Set is exposed as an ICollection of DBDatastoreInfo. The JavaSet wrapper
            // owns the returned local reference.
            if (GetType () == ThresholdType)
                return global::Android.Runtime.JavaSet<global::DropboxSync.Android.DBDatastoreInfo>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_listDatastores), JniHandleOwnership.TransferLocalRef);
            else
                return global::Android.Runtime.JavaSet<global::DropboxSync.Android.DBDatastoreInfo>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "listDatastores", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_localManager_Lcom_dropbox_sync_android_DbxAccountManager_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='localManager' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccountManager']]"
        [global::Android.Runtime.Register ("localManager", "(Lcom/dropbox/sync/android/DbxAccountManager;)Lcom/dropbox/sync/android/DbxDatastoreManager;", "")]
        public static unsafe global::DropboxSync.Android.DBDatastoreManager LocalManager (global::DropboxSync.Android.DBAccountManager p0)
        {
            // Static factory taking a DBAccountManager. As with ForAccount, it calls the Java
            // class directly because there is no override to bypass.
            if (id_localManager_Lcom_dropbox_sync_android_DbxAccountManager_ == IntPtr.Zero)
                id_localManager_Lcom_dropbox_sync_android_DbxAccountManager_ = JNIEnv.GetStaticMethodID (class_ref, "localManager", "(Lcom/dropbox/sync/android/DbxAccountManager;)Lcom/dropbox/sync/android/DbxDatastoreManager;");
            global::DropboxSync.Android.DBDatastoreManager __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_localManager_Lcom_dropbox_sync_android_DbxAccountManager_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_;
#pragma warning disable 0169
        static Delegate GetMigrateToAccount_Lcom_dropbox_sync_android_DbxAccount_Handler ()
        {
            if (cb_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_ == null)
                cb_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_MigrateToAccount_Lcom_dropbox_sync_android_DbxAccount_);
            return cb_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_;
        }

        /// <summary>
        /// Bridge for migrateToAccount. It resolves the manager and the target account from
        /// Java-owned references, then returns the managed result as a new local reference.
        /// </summary>
        static IntPtr n_MigrateToAccount_Lcom_dropbox_sync_android_DbxAccount_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::DropboxSync.Android.DBAccount p0 = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBAccount> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.MigrateToAccount (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='migrateToAccount' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxAccount']]"
        [global::Android.Runtime.Register ("migrateToAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxDatastoreManager;", "GetMigrateToAccount_Lcom_dropbox_sync_android_DbxAccount_Handler")]
        public virtual unsafe global::DropboxSync.Android.DBDatastoreManager MigrateToAccount (global::DropboxSync.Android.DBAccount p0)
        {
            if (id_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_ == IntPtr.Zero)
                id_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_ = JNIEnv.GetMethodID (class_ref, "migrateToAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxDatastoreManager;");
            global::DropboxSync.Android.DBDatastoreManager __ret;
            // The result is kept in __ret instead of being returned from each branch, so both
            // paths end at one return.
            if (GetType () == ThresholdType)
                __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (JNIEnv.CallObjectMethod  (Handle, id_migrateToAccount_Lcom_dropbox_sync_android_DbxAccount_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
            else
                __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "migrateToAccount", "(Lcom/dropbox/sync/android/DbxAccount;)Lcom/dropbox/sync/android/DbxDatastoreManager;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_openDatastore_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOpenDatastore_Ljava_lang_String_Handler ()
        {
            if (cb_openDatastore_Ljava_lang_String_ == null)
                cb_openDatastore_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenDatastore_Ljava_lang_String_);
            return cb_openDatastore_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridge for openDatastore. The id string is copied out of Java's reference without
        /// freeing it, and the opened datastore goes back as a local reference.
        /// </summary>
        static IntPtr n_OpenDatastore_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OpenDatastore (id));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_openDatastore_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='openDatastore' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("openDatastore", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxDatastore;", "GetOpenDatastore_Ljava_lang_String_Handler")]
        public virtual unsafe global::DropboxSync.Android.DBDatastore OpenDatastore (string id)
        {
            if (id_openDatastore_Ljava_lang_String_ == IntPtr.Zero)
                id_openDatastore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "openDatastore", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxDatastore;");
            // The Java copy of the id is created before the branch so both calls can use it. It is
            // released after the call but before the result is returned.
            IntPtr native_id = JNIEnv.NewString (id);
            global::DropboxSync.Android.DBDatastore __ret;
            if (GetType () == ThresholdType)
                __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallObjectMethod  (Handle, id_openDatastore_Ljava_lang_String_, new JValue (native_id)), JniHandleOwnership.TransferLocalRef);
            else
                __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openDatastore", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxDatastore;"), new JValue (native_id)), JniHandleOwnership.TransferLocalRef);
            // Deleting the id reference only after GetObject has wrapped the result keeps the
            // argument alive for the whole Java call.
            JNIEnv.DeleteLocalRef (native_id);
            return __ret;
        }

        static Delegate cb_openDefaultDatastore;
#pragma warning disable 0169
        static Delegate GetOpenDefaultDatastoreHandler ()
        {
            if (cb_openDefaultDatastore == null)
                cb_openDefaultDatastore = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OpenDefaultDatastore);
            return cb_openDefaultDatastore;
        }

        /// <summary>
        /// Bridge for openDefaultDatastore. It takes no arguments and returns the managed result to
        /// Java as a local reference.
        /// </summary>
        static IntPtr n_OpenDefaultDatastore (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.OpenDefaultDatastore ());
        }
#pragma warning restore 0169

        static IntPtr id_openDefaultDatastore;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='openDefaultDatastore' and count(parameter)=0]"
        [global::Android.Runtime.Register ("openDefaultDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;", "GetOpenDefaultDatastoreHandler")]
        public virtual unsafe global::DropboxSync.Android.DBDatastore OpenDefaultDatastore ()
        {
            if (id_openDefaultDatastore == IntPtr.Zero)
                id_openDefaultDatastore = JNIEnv.GetMethodID (class_ref, "openDefaultDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;");

            // Same dispatch split as the other members. The DBDatastore wrapper owns the returned
            // local reference.
            if (GetType () == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallObjectMethod (Handle, id_openDefaultDatastore), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openDefaultDatastore", "()Lcom/dropbox/sync/android/DbxDatastore;")), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_openOrCreateDatastore_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOpenOrCreateDatastore_Ljava_lang_String_Handler ()
        {
            if (cb_openOrCreateDatastore_Ljava_lang_String_ == null)
                cb_openOrCreateDatastore_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenOrCreateDatastore_Ljava_lang_String_);
            return cb_openOrCreateDatastore_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridge for openOrCreateDatastore. It takes a single string argument, which is copied
        /// from Java's reference without releasing it.
        /// </summary>
        static IntPtr n_OpenOrCreateDatastore_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OpenOrCreateDatastore (p0));
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_openOrCreateDatastore_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='openOrCreateDatastore' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("openOrCreateDatastore", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxDatastore;", "GetOpenOrCreateDatastore_Ljava_lang_String_Handler")]
        public virtual unsafe global::DropboxSync.Android.DBDatastore OpenOrCreateDatastore (string p0)
        {
            if (id_openOrCreateDatastore_Ljava_lang_String_ == IntPtr.Zero)
                id_openOrCreateDatastore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "openOrCreateDatastore", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxDatastore;");
            // The argument reference is owned here and freed once the Java call has finished and
            // its result has been wrapped.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            global::DropboxSync.Android.DBDatastore __ret;
            if (GetType () == ThresholdType)
                __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallObjectMethod  (Handle, id_openOrCreateDatastore_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            else
                __ret = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastore> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openOrCreateDatastore", "(Ljava/lang/String;)Lcom/dropbox/sync/android/DbxDatastore;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            JNIEnv.DeleteLocalRef (native_p0);
            return __ret;
        }

        static Delegate cb_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_;
#pragma warning disable 0169
        static Delegate GetRemoveListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_Handler ()
        {
            if (cb_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ == null)
                cb_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_);
            return cb_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_;
        }

        /// <summary>
        /// Bridge for removeListListener. Resolving the listener handle returns the same managed
        /// peer that was passed to AddListListener when that listener was created in managed code.
        /// </summary>
        static void n_RemoveListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::DropboxSync.Android.DBDatastoreManager.IListListener l = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager.IListListener> (native_l, JniHandleOwnership.DoNotTransfer);
            __this.RemoveListListener (l);
        }
#pragma warning restore 0169

        static IntPtr id_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='removeListListener' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxDatastoreManager.ListListener']]"
        [global::Android.Runtime.Register ("removeListListener", "(Lcom/dropbox/sync/android/DbxDatastoreManager$ListListener;)V", "GetRemoveListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_Handler")]
        public virtual unsafe void RemoveListListener (global::DropboxSync.Android.DBDatastoreManager.IListListener l)
        {
            if (id_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ == IntPtr.Zero)
                id_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_ = JNIEnv.GetMethodID (class_ref, "removeListListener", "(Lcom/dropbox/sync/android/DbxDatastoreManager$ListListener;)V");

            // Passes the listener's Java handle to the Java removeListListener. The event remove
            // accessor reaches Java through this method once its last handler is gone.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_removeListListener_Lcom_dropbox_sync_android_DbxDatastoreManager_ListListener_, new JValue (l));
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeListListener", "(Lcom/dropbox/sync/android/DbxDatastoreManager$ListListener;)V"), new JValue (l));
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
        /// Bridge for shutDown. It has no arguments and no result, so it only resolves the managed
        /// peer and forwards the call.
        /// </summary>
        static void n_ShutDown (IntPtr jnienv, IntPtr native__this)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ShutDown ();
        }
#pragma warning restore 0169

        static IntPtr id_shutDown;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='shutDown' and count(parameter)=0]"
        [global::Android.Runtime.Register ("shutDown", "()V", "GetShutDownHandler")]
        public virtual unsafe void ShutDown ()
        {
            if (id_shutDown == IntPtr.Zero)
                id_shutDown = JNIEnv.GetMethodID (class_ref, "shutDown", "()V");

            // Shutting down through a managed subclass goes nonvirtually to the Java
            // implementation, so an overriding ShutDown that calls base does not re-enter itself.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_shutDown);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shutDown", "()V"));
        }

        static Delegate cb_uncacheDatastore_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetUncacheDatastore_Ljava_lang_String_Handler ()
        {
            if (cb_uncacheDatastore_Ljava_lang_String_ == null)
                cb_uncacheDatastore_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UncacheDatastore_Ljava_lang_String_);
            return cb_uncacheDatastore_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridge for uncacheDatastore. It copies the Java string argument without freeing Java's
        /// reference and forwards it to the managed method.
        /// </summary>
        static void n_UncacheDatastore_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::DropboxSync.Android.DBDatastoreManager __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.UncacheDatastore (p0);
        }
#pragma warning restore 0169

        static IntPtr id_uncacheDatastore_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/method[@name='uncacheDatastore' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("uncacheDatastore", "(Ljava/lang/String;)V", "GetUncacheDatastore_Ljava_lang_String_Handler")]
        public virtual unsafe void UncacheDatastore (string p0)
        {
            if (id_uncacheDatastore_Ljava_lang_String_ == IntPtr.Zero)
                id_uncacheDatastore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "uncacheDatastore", "(Ljava/lang/String;)V");
            // The Java string for the argument is owned by this method, is used by whichever
            // branch runs, and is deleted once the call returns.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_uncacheDatastore_Ljava_lang_String_, new JValue (native_p0));
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "uncacheDatastore", "(Ljava/lang/String;)V"), new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
        }

        /// <summary>
        /// Lets every List handler on this manager share one implementor. Because the reference is
        /// weak, only the Java listener registration keeps that implementor alive.
        /// </summary>
        WeakReference weak_implementor_AddListListener;

        public event EventHandler<DBDatastoreManager.ListEventArgs> List {
            add {
                // EventHelper reuses the live implementor behind the weak reference, or builds one
                // with __CreateIListListenerImplementor and registers it through AddListListener.
                // It then adds the handler to the implementor's Handler delegate, so only the
                // first handler causes a Java registration.
                global::Java.Interop.EventHelper.AddEventHandler<global::DropboxSync.Android.DBDatastoreManager.IListListener, global::DropboxSync.Android.DBDatastoreManager.IListListenerImplementor>(
                        ref weak_implementor_AddListListener,
                        __CreateIListListenerImplementor,
                        AddListListener,
                        (__h) => { __h.Handler += value; });
            }
            remove {
                // EventHelper removes the handler from the implementor. When __IsEmpty reports no
                // handlers left, it unregisters the implementor through RemoveListListener and
                // clears the weak reference.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::DropboxSync.Android.DBDatastoreManager.IListListener, global::DropboxSync.Android.DBDatastoreManager.IListListenerImplementor>(
                        ref weak_implementor_AddListListener,
                        global::DropboxSync.Android.DBDatastoreManager.IListListenerImplementor.__IsEmpty,
                        RemoveListListener,
                        (__h) => { __h.Handler -= value; });
            }
        }

        /// <summary>
        /// Passes this manager as the sender, so every List handler receives the manager it
        /// subscribed to as the event's sender.
        /// </summary>
        IListListenerImplementor __CreateIListListenerImplementor ()
        {
            return new IListListenerImplementor (this);
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/interface[@name='DbxDatastoreManager.ListListener']"
        [Register ("com/dropbox/sync/android/DbxDatastoreManager$ListListener", "", "DropboxSync.Android.DBDatastoreManager/IListListenerInvoker")]
        public partial interface IListListener : IJavaObject, IDisposable
        {

        }

        /// <summary>
        /// Managed view of a Java object that implements ListListener without having been created
        /// in managed code. The runtime builds one when such a listener reaches managed code.
        /// </summary>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxDatastoreManager$ListListener", DoNotGenerateAcw = true)]
        internal class IListListenerInvoker : global::Java.Lang.Object, IListListener
        {
            /// <summary>
            /// Holds a global reference to the wrapped object's own Java class rather than the
            /// interface. Method IDs are resolved against it, and Dispose releases it.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// The interface class that Validate tests incoming handles against. It is looked up
            /// once, when the invoker type is first used.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastoreManager$ListListener");

            /// <summary>
            /// Validate runs inside the base-constructor argument, so a handle of the wrong type
            /// throws before any wrapper state is set up.
            /// </summary>
            public IListListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                // The local class reference from GetObjectClass would expire when the current JNI
                // frame ends, so it is promoted to a global reference and the local one is deleted
                // straight away.
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Hides the inherited GetObject so that callers get an IListListener back. It returns
            /// the existing peer for the handle or a new wrapper.
            /// </summary>
            public static new IListListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IListListener> (handle, transfer);
            }

            static IntPtr Validate (IntPtr handle)
            {
                // Throws InvalidCastException that names the object's real Java class whenever the
                // handle is not an instance of the ListListener interface.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.dropbox.sync.android.DbxDatastoreManager.ListListener"));
                return handle;
            }

            /// <summary>
            /// Releases the global class reference once and zeroes it, so a second Dispose does not
            /// delete it again. The base class then releases the object's own handle.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Returns the runtime class, so that lookups go to the actual implementation and not
            /// to the interface.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IListListenerInvoker); }
            }

            /// <summary>
            /// Cached delegate for the connector that the IListListener declaration names. Java
            /// uses it to deliver onDatastoreListChange to managed implementations.
            /// </summary>
            static Delegate cb_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_;
#pragma warning disable 0169
            static Delegate GetOnDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_Handler ()
            {
                if (cb_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_ == null)
                    cb_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_);
                return cb_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_;
            }

            /// <summary>
            /// Called by Java when a managed listener, such as IListListenerImplementor, is
            /// notified. It resolves that listener and the manager argument from Java-owned
            /// references and invokes the managed method.
            /// </summary>
            static void n_OnDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::DropboxSync.Android.DBDatastoreManager.IListListener __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager.IListListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::DropboxSync.Android.DBDatastoreManager p0 = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnDatastoreListChange (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Kept per instance instead of static because each invoker resolves the method on its
            /// own object's class, and different listeners may have different classes.
            /// </summary>
            IntPtr id_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_;
            public unsafe void OnDatastoreListChange (global::DropboxSync.Android.DBDatastoreManager p0)
            {
                if (id_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_ == IntPtr.Zero)
                    id_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_ = JNIEnv.GetMethodID (class_ref, "onDatastoreListChange", "(Lcom/dropbox/sync/android/DbxDatastoreManager;)V");
                // Calls the Java listener directly and passes the manager's handle. There is no
                // nonvirtual branch, because ThresholdType is the invoker itself.
                JNIEnv.CallVoidMethod (Handle, id_onDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_, new JValue (p0));
            }

        }


        /// <summary>
        /// Carries the manager given to onDatastoreListChange to List handlers, separately from the
        /// sender.
        /// </summary>
        public class ListEventArgs : global::System.EventArgs
        {
            public ListEventArgs (global::DropboxSync.Android.DBDatastoreManager p0)
            {
                this.p0 = p0;
            }
            global::DropboxSync.Android.DBDatastoreManager p0;
            /// <summary>
            /// Read-only, and set once by the constructor from the notification's argument.
            /// </summary>
            public global::DropboxSync.Android.DBDatastoreManager P0 {
                get { return p0; }
            }
        }

        /// <summary>
        /// Registers the Java type whose instances are handed to addListListener. Java calls on
        /// that type are routed to this managed object.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/dropbox/sync/android/DbxDatastoreManager_ListListenerImplementor")]
        internal sealed class IListListenerImplementor : global::Java.Lang.Object, IListListener {
        
        	/// <summary>
        	/// The value that becomes the sender of every List event. It is set once, when the
        	/// implementor is created by the manager.
        	/// </summary>
        	object sender;
        
        	public IListListenerImplementor (object sender)
        		: base (
        			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/dropbox/sync/android/DbxDatastoreManager_ListListenerImplementor", "()V"), 
        			JniHandleOwnership.TransferLocalRef)
        	{
        		// StartCreateInstance only allocates the Java object with its no-argument
        		// constructor signature. FinishCreateInstance runs that constructor once the
        		// managed wrapper already owns the handle, so the Java peer is tied to this object
        		// before use.
        		global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
        		this.sender = sender;
        	}
        	
        #pragma warning disable 0169
        	/// <summary>
        	/// Multicast delegate that collects every List handler subscribed through EventHelper.
        	/// It is null once all of them have been removed.
        	/// </summary>
        	public EventHandler<DBDatastoreManager.ListEventArgs> Handler;
        #pragma warning restore 0169
        	
        	public void OnDatastoreListChange (global::DropboxSync.Android.DBDatastoreManager p0)
        	{
        		// Copying Handler into a local first means a handler removed on another thread
        		// between the null check and the call cannot cause a NullReferenceException.
        		var __h = Handler;
        		if (__h != null)
        			__h (sender, new DBDatastoreManager.ListEventArgs (p0));
        	}
        	
        	internal static bool __IsEmpty (DBDatastoreManager.IListListenerImplementor value)
        	{
        		// Used by the event's remove accessor. True means no handlers remain, so the
        		// implementor can be unregistered from Java.
        		return value.Handler == null;
        	}
        }
    }
}
