/*
 * Gives managed code the Java AnalyticsEvent class, the base of the analytics events in
 * Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents; the events keep their own class handles and
 * members, and an AnalyticsEventInvoker wraps a Java event of no more specific mapped class.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='AnalyticsEvent']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/AnalyticsEvent", DoNotGenerateAcw=true)]
	public abstract class AnalyticsEvent : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/AnalyticsEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AnalyticsEvent); }
		}

		protected AnalyticsEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("com/dropbox/sync/android/AnalyticsEvent", DoNotGenerateAcw=true)]
	internal class AnalyticsEventInvoker : AnalyticsEvent {
		public AnalyticsEventInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (AnalyticsEventInvoker); }
		}
	}
}
