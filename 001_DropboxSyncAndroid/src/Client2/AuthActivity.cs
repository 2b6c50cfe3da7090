/*
 * Gives managed code the Java AuthActivity of the client2 package, the activity the SDK's sign-in
 * runs in on a device. The system creates it, so this is a bare wrapper of an existing Java object.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android.Client2 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.client2.android']/class[@name='AuthActivity']"
	[global::Android.Runtime.Register ("com/dropbox/client2/android/AuthActivity", DoNotGenerateAcw=true)]
	public class AuthActivity : global::Android.App.Activity {
		protected AuthActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
