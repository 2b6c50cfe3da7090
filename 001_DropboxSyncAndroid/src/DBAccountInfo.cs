/*
 * Reads and writes the public string fields of the Java account-info object that
 * DBAccount.AccountInfo returns. Each property looks up its JNI field id once and caches it in a
 * static. It then gets or sets the field on this object's handle, converting between Java and C#
 * strings.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace DropboxSync.Android
{
	[Register ("com/dropbox/sync/android/DbxAccountInfo", DoNotGenerateAcw = true)]
	public class DBAccountInfo : Java.Lang.Object
	{
		/// <summary>
		/// Field ids are found lazily through class_ref on first access, and every instance shares
		/// them.
		/// </summary>
		static IntPtr displayName_jfieldId;
		static IntPtr orgName_jfieldId;
		static IntPtr userName_jfieldId;

		internal static IntPtr java_class_handle;

		protected DBAccountInfo (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register ("displayName")]
		public string DisplayName {
			get {
				if (displayName_jfieldId == IntPtr.Zero)
					displayName_jfieldId = JNIEnv.GetFieldID (class_ref, "displayName", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.GetObjectField (Handle, displayName_jfieldId);
				// GetString converts the Java string and frees the local reference; a null field
				// gives a null string.
				return JNIEnv.GetString (native_value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (displayName_jfieldId == IntPtr.Zero)
					displayName_jfieldId = JNIEnv.GetFieldID (class_ref, "displayName", "Ljava/lang/String;");
				// NewString makes a local reference, which is deleted right after SetField because
				// the field now holds its own reference.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, displayName_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		[Register ("orgName")]
		public string OrgName {
			get {
				if (orgName_jfieldId == IntPtr.Zero)
					orgName_jfieldId = JNIEnv.GetFieldID (class_ref, "orgName", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.GetObjectField (Handle, orgName_jfieldId);
				return JNIEnv.GetString (native_value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (orgName_jfieldId == IntPtr.Zero)
					orgName_jfieldId = JNIEnv.GetFieldID (class_ref, "orgName", "Ljava/lang/String;");
				// Same create, store and delete sequence as DisplayName.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, orgName_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		[Register ("userName")]
		public string UserName {
			get {
				if (userName_jfieldId == IntPtr.Zero)
					userName_jfieldId = JNIEnv.GetFieldID (class_ref, "userName", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.GetObjectField (Handle, userName_jfieldId);
				return JNIEnv.GetString (native_value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (userName_jfieldId == IntPtr.Zero)
					userName_jfieldId = JNIEnv.GetFieldID (class_ref, "userName", "Ljava/lang/String;");
				// Same create, store and delete sequence as DisplayName.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, userName_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/dropbox/sync/android/DbxAccountInfo", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (DBAccountInfo); }
		}

		/// <summary>
		/// Wraps a nested Java type with no members exposed; because the constructor is internal,
		/// instances come only from existing Java handles within this assembly.
		/// </summary>
		[Register ("com/dropbox/sync/android/DbxAccountInfo$QuotaInfo", DoNotGenerateAcw = true)]
		public sealed class QuotaInfo : Java.Lang.Object
		{
			internal QuotaInfo (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}
		}
	}
}
