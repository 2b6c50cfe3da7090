/*
 * Gives managed code the Java CoreClient class, the common base of DBFileSystem and
 * DBDatastoreManager, and its nested Factory, the base of the factories that name the cache folder
 * of a client through CacheDirTag. Both are wrappers of existing Java objects; the subclasses keep
 * their own class handles and thresholds.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='CoreClient']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/CoreClient", DoNotGenerateAcw=true)]
	public abstract class CoreClient : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/CoreClient", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CoreClient); }
		}

		protected CoreClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='CoreClient.Factory']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/CoreClient$Factory", DoNotGenerateAcw=true)]
		public abstract class Factory : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/CoreClient$Factory", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Factory); }
			}

			protected Factory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='CoreClient.Factory']/method[@name='getCacheDirTag' and count(parameter)=0]"
			public abstract string CacheDirTag {
				[Register ("getCacheDirTag", "()Ljava/lang/String;", "GetGetCacheDirTagHandler")] get;
			}
		}
	}

	[global::Android.Runtime.Register ("com/dropbox/sync/android/CoreClient", DoNotGenerateAcw=true)]
	internal class CoreClientInvoker : CoreClient {
		public CoreClientInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (CoreClientInvoker); }
		}
	}
}
