/*
 * Exposes the Java DbxDatastoreManager.Factory, a subclass of CoreClient.Factory, to managed code
 * and overrides its CacheDirTag to read the Java value. Calls from managed code cache their method
 * ID, and Java reaches managed overrides through the cached n_GetCacheDirTag delegate.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android
{
    public partial class DBDatastoreManager
    {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager.Factory']"
        [Register ("com/dropbox/sync/android/DbxDatastoreManager$Factory", DoNotGenerateAcw = true)]
        public class Factory : global::DropboxSync.Android.CoreClient.Factory
        {
            internal static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    // The nested Java class is named with $, and its handle is cached in
                    // java_class_handle after the first lookup.
                    return JNIEnv.FindClass ("com/dropbox/sync/android/DbxDatastoreManager$Factory", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (DBDatastoreManager.Factory); }
            }

            /// <summary>
            /// Used when the runtime wraps an existing Java factory, with transfer deciding who
            /// owns the incoming reference.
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
                global::DropboxSync.Android.DBDatastoreManager.Factory __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBDatastoreManager.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Java expects a String reference back, so the managed tag becomes a new Java
                // string that the Java caller then owns.
                return JNIEnv.NewString (__this.CacheDirTag);
            }
#pragma warning restore 0169

            static IntPtr id_getCacheDirTag;
            public override unsafe string CacheDirTag {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager.Factory']/method[@name='getCacheDirTag' and count(parameter)=0]"
                [global::Android.Runtime.Register ("getCacheDirTag", "()Ljava/lang/String;", "GetGetCacheDirTagHandler")]
                get {
                    if (id_getCacheDirTag == IntPtr.Zero)
                        id_getCacheDirTag = JNIEnv.GetMethodID (class_ref, "getCacheDirTag", "()Ljava/lang/String;");

                    // GetString converts the returned Java string and releases its local
                    // reference. A managed subclass goes to the Java getCacheDirTag nonvirtually
                    // so that its override is not re-entered.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCacheDirTag), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCacheDirTag", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
