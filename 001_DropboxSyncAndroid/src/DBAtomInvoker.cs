/*
 * Gives a concrete wrapper for Java atom objects that are known only as the abstract DBAtom, and
 * forwards compareTo to the Java object.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android
{
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAtom']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxAtom", DoNotGenerateAcw=true)]
	internal class DBAtomInvoker : global::DropboxSync.Android.DBAtom {
		
		public DBAtomInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
		}
		
		/// <summary>
		/// Because this matches the runtime type, the inherited AtomType calls the Java method
		/// virtually.
		/// </summary>
		protected override System.Type ThresholdType {
			get { return typeof (DBAtomInvoker); }
		}
		
		static IntPtr id_compareTo_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxAtom']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
		public override int CompareTo (Java.Lang.Object another)
		{
			// The method ID is looked up on DbxAtom once and then cached. The call returns Java's
			// ordering result: negative, zero or positive.
			if (id_compareTo_Ljava_lang_Object_ == IntPtr.Zero)
				id_compareTo_Ljava_lang_Object_ = JNIEnv.GetMethodID (DBAtom.class_ref, "compareTo", "(Ljava/lang/Object;)I");
			int __ret = JNIEnv.CallIntMethod (Handle, id_compareTo_Ljava_lang_Object_, new JValue (another));
			return __ret;
		}
		
	}
	
}
