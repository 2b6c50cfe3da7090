/*
 * Gives managed code the Java DbxFile class, an open file of the sync file system that DBFileSystem
 * hands out from Create, Open and OpenThumbnail, and its nested stream and exception types. Each
 * member looks up its JNI method ID once and calls Java virtually, or nonvirtually on the Java class
 * for a managed subclass; the n_ callbacks named in the Register attributes bring Java calls back
 * into managed overrides. A file is read and written as a whole string, or written from an existing
 * local file (copied, or moved when shouldSteal), reports the path, info and
 * sync status of its contents, and is closed with Close.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']"
	[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFile", DoNotGenerateAcw=true)]
	public class DBFile : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference for DbxFile, empty until class_ref is first read and then shared by
		/// every member that looks up a method ID.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle through the ref argument on the first read, so later
		/// reads return the cached handle without a lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFile", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class used for nonvirtual calls when this object is a managed subclass. Those calls
		/// reach Java's DbxFile code directly and cannot re-enter the managed override through an
		/// n_ callback.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member. A managed class NotesFile : DBFile gives
		/// GetType() == NotesFile, which differs from DBFile, so each call takes the nonvirtual
		/// path; a plain DBFile takes the virtual path with the cached method ID.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DBFile); }
		}

		/// <summary>
		/// Only wraps an existing Java DbxFile; transfer decides whether this wrapper takes over
		/// the reference passed in.
		/// </summary>
		protected DBFile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for Java calls to getPath, created once by GetGetPathHandler and reused for the
		/// life of the process.
		/// </summary>
		static Delegate cb_getPath;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name from the Register attribute on Path rather than from C#, hence the
		/// suppressed warning.
		/// </summary>
		static Delegate GetGetPathHandler ()
		{
			if (cb_getPath == null)
				cb_getPath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPath);
			return cb_getPath;
		}

		/// <summary>
		/// Borrows the Java this reference with DoNotTransfer and hands the managed Path back as a
		/// local reference that Java receives as the return value.
		/// </summary>
		static IntPtr n_GetPath (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Path);
		}
#pragma warning restore 0169

		/// <summary>
		/// getPath method ID, looked up on the first read and then reused.
		/// </summary>
		static IntPtr id_getPath;
		public virtual unsafe global::DropboxSync.Android.DBPath Path {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='getPath' and count(parameter)=0]"
			[Register ("getPath", "()Lcom/dropbox/sync/android/DbxPath;", "GetGetPathHandler")]
			get {
				if (id_getPath == IntPtr.Zero)
					id_getPath = JNIEnv.GetMethodID (class_ref, "getPath", "()Lcom/dropbox/sync/android/DbxPath;");
				// The returned DbxPath reference is wrapped as a DBPath with TransferLocalRef, so
				// the wrapper owns it. The nonvirtual branch looks up its method ID on
				// ThresholdClass on every read.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (JNIEnv.CallObjectMethod (Handle, id_getPath), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBPath> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPath", "()Lcom/dropbox/sync/android/DbxPath;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getInfo path.
		/// </summary>
		static Delegate cb_getInfo;
#pragma warning disable 0169
		static Delegate GetGetInfoHandler ()
		{
			if (cb_getInfo == null)
				cb_getInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInfo);
			return cb_getInfo;
		}

		/// <summary>
		/// Bridges Java's getInfo to the managed Info getter so an override in a subclass is
		/// honoured on calls that start in Java.
		/// </summary>
		static IntPtr n_GetInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Info);
		}
#pragma warning restore 0169

		/// <summary>
		/// getInfo method ID, set on the first read of Info.
		/// </summary>
		static IntPtr id_getInfo;
		public virtual unsafe global::DropboxSync.Android.DBFileInfo Info {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='getInfo' and count(parameter)=0]"
			[Register ("getInfo", "()Lcom/dropbox/sync/android/DbxFileInfo;", "GetGetInfoHandler")]
			get {
				if (id_getInfo == IntPtr.Zero)
					id_getInfo = JNIEnv.GetMethodID (class_ref, "getInfo", "()Lcom/dropbox/sync/android/DbxFileInfo;");
				// Both branches hand the DbxFileInfo local reference to GetObject, which takes it
				// over. Info therefore leaves no local reference behind.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileInfo> (JNIEnv.CallObjectMethod (Handle, id_getInfo), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileInfo> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInfo", "()Lcom/dropbox/sync/android/DbxFileInfo;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate used when Java reads the sync status of a managed subclass.
		/// </summary>
		static Delegate cb_getSyncStatus;
#pragma warning disable 0169
		static Delegate GetGetSyncStatusHandler ()
		{
			if (cb_getSyncStatus == null)
				cb_getSyncStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyncStatus);
			return cb_getSyncStatus;
		}

		/// <summary>
		/// Returns the managed SyncStatus to Java as a local reference; the incoming this reference
		/// is borrowed and left to Java.
		/// </summary>
		static IntPtr n_GetSyncStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SyncStatus);
		}
#pragma warning restore 0169

		/// <summary>
		/// getSyncStatus method ID, looked up once on the first read.
		/// </summary>
		static IntPtr id_getSyncStatus;
		public virtual unsafe global::DropboxSync.Android.DBFileStatus SyncStatus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='getSyncStatus' and count(parameter)=0]"
			[Register ("getSyncStatus", "()Lcom/dropbox/sync/android/DbxFileStatus;", "GetGetSyncStatusHandler")]
			get {
				if (id_getSyncStatus == IntPtr.Zero)
					id_getSyncStatus = JNIEnv.GetMethodID (class_ref, "getSyncStatus", "()Lcom/dropbox/sync/android/DbxFileStatus;");
				// The DbxFileStatus reference from either branch is wrapped with TransferLocalRef,
				// following the same ownership rule as Path and Info.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus> (JNIEnv.CallObjectMethod (Handle, id_getSyncStatus), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFileStatus> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSyncStatus", "()Lcom/dropbox/sync/android/DbxFileStatus;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to readString.
		/// </summary>
		static Delegate cb_readString;
#pragma warning disable 0169
		static Delegate GetReadStringHandler ()
		{
			if (cb_readString == null)
				cb_readString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ReadString);
			return cb_readString;
		}

		/// <summary>
		/// Converts the managed ReadString result into a new Java string reference that Java gets
		/// as the return value.
		/// </summary>
		static IntPtr n_ReadString (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ReadString ());
		}
#pragma warning restore 0169

		/// <summary>
		/// readString method ID, cached after the first call.
		/// </summary>
		static IntPtr id_readString;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='readString' and count(parameter)=0]"
		[Register ("readString", "()Ljava/lang/String;", "GetReadStringHandler")]
		public virtual unsafe string ReadString ()
		{
			if (id_readString == IntPtr.Zero)
				id_readString = JNIEnv.GetMethodID (class_ref, "readString", "()Ljava/lang/String;");
			// GetString with TransferLocalRef copies the Java string into a managed string and
			// releases the Java reference, so nothing is left in the JNI frame.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_readString), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java calls to writeString.
		/// </summary>
		static Delegate cb_writeString_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWriteString_Ljava_lang_String_Handler ()
		{
			if (cb_writeString_Ljava_lang_String_ == null)
				cb_writeString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WriteString_Ljava_lang_String_);
			return cb_writeString_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the borrowed Java string into a managed string with DoNotTransfer, leaving Java's
		/// reference alone, then runs the managed WriteString.
		/// </summary>
		static void n_WriteString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			__this.WriteString (data);
		}
#pragma warning restore 0169

		/// <summary>
		/// writeString method ID, looked up on the first call.
		/// </summary>
		static IntPtr id_writeString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='writeString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("writeString", "(Ljava/lang/String;)V", "GetWriteString_Ljava_lang_String_Handler")]
		public virtual unsafe void WriteString (string data)
		{
			if (id_writeString_Ljava_lang_String_ == IntPtr.Zero)
				id_writeString_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeString", "(Ljava/lang/String;)V");
			// Creates a Java string local reference from data. This method owns it until the
			// DeleteLocalRef after the call.
			IntPtr native_data = JNIEnv.NewString (data);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_writeString_Ljava_lang_String_, new JValue (native_data));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeString", "(Ljava/lang/String;)V"), new JValue (native_data));
			// Frees the argument string after the Java call returns, so repeated writes do not
			// pile up local references in the current frame.
			JNIEnv.DeleteLocalRef (native_data);
		}

		/// <summary>
		/// Cached delegate for Java calls to writeFromExistingFile.
		/// </summary>
		static Delegate cb_writeFromExistingFile_Ljava_io_File_Z;
#pragma warning disable 0169
		static Delegate GetWriteFromExistingFile_Ljava_io_File_ZHandler ()
		{
			if (cb_writeFromExistingFile_Ljava_io_File_Z == null)
				cb_writeFromExistingFile_Ljava_io_File_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_WriteFromExistingFile_Ljava_io_File_Z);
			return cb_writeFromExistingFile_Ljava_io_File_Z;
		}

		/// <summary>
		/// Wraps the borrowed java.io.File without taking ownership. The jboolean arrives as a C#
		/// bool and is passed through unchanged to the managed override.
		/// </summary>
		static void n_WriteFromExistingFile_Ljava_io_File_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_existing, bool shouldSteal)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File existing = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_existing, JniHandleOwnership.DoNotTransfer);
			__this.WriteFromExistingFile (existing, shouldSteal);
		}
#pragma warning restore 0169

		/// <summary>
		/// writeFromExistingFile method ID, cached after the first call; the signature
		/// (Ljava/io/File;Z)V is a File and a boolean returning nothing.
		/// </summary>
		static IntPtr id_writeFromExistingFile_Ljava_io_File_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='writeFromExistingFile' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='boolean']]"
		[Register ("writeFromExistingFile", "(Ljava/io/File;Z)V", "GetWriteFromExistingFile_Ljava_io_File_ZHandler")]
		public virtual unsafe void WriteFromExistingFile (global::Java.IO.File existing, bool shouldSteal)
		{
			if (id_writeFromExistingFile_Ljava_io_File_Z == IntPtr.Zero)
				id_writeFromExistingFile_Ljava_io_File_Z = JNIEnv.GetMethodID (class_ref, "writeFromExistingFile", "(Ljava/io/File;Z)V");
			// new JValue(existing) passes the existing File wrapper's reference and creates no new
			// local reference, unlike the string methods, so there is nothing to delete
			// afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_writeFromExistingFile_Ljava_io_File_Z, new JValue (existing), new JValue (shouldSteal));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeFromExistingFile", "(Ljava/io/File;Z)V"), new JValue (existing), new JValue (shouldSteal));
		}

		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built delegate for Java calls to close.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards Java's close to the managed Close, where a subclass can add its own release
		/// step.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::DropboxSync.Android.DBFile __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBFile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// close method ID, cached on the first call.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// A void call with no arguments, so there is no result to wrap and no reference to
			// free.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile.StreamExclusionException']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFile$StreamExclusionException", DoNotGenerateAcw=true)]
		public class StreamExclusionException : global::DropboxSync.Android.DBRuntimeException.BadState {
			/// <summary>
			/// new hides the handle inherited from DBRuntimeException.BadState, so this exception
			/// caches the reference for its own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dropbox/sync/android/DbxFile$StreamExclusionException", ref java_class_handle);
				}
			}

			/// <summary>
			/// Nonvirtual calls on a managed subclass of this exception resolve against
			/// DbxFile$StreamExclusionException, not against BadState.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (StreamExclusionException); }
			}

			/// <summary>
			/// Wraps a Java exception object that already exists; transfer sets who releases the
			/// reference.
			/// </summary>
			protected StreamExclusionException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile.TrackedFileInputStream']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFile$TrackedFileInputStream", DoNotGenerateAcw=true)]
		public class TrackedFileInputStream : global::Java.IO.FileInputStream {
			/// <summary>
			/// Declares no ThresholdClass or ThresholdType of its own. Calls through this wrapper
			/// therefore use the values inherited from the FileInputStream binding.
			/// </summary>
			protected TrackedFileInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxFile.TrackedFileOutputStream']"
		[global::Android.Runtime.Register ("com/dropbox/sync/android/DbxFile$TrackedFileOutputStream", DoNotGenerateAcw=true)]
		public class TrackedFileOutputStream : global::Java.IO.FileOutputStream {
			/// <summary>
			/// Likewise keeps the thresholds of the FileOutputStream binding it derives from and
			/// adds only this wrapping constructor.
			/// </summary>
			protected TrackedFileOutputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
