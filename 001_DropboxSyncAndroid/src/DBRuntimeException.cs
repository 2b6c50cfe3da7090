/*
 * Presents the Java exception family com/dropbox/sync/android/DbxRuntimeException to C# as
 * DBRuntimeException, with one nested subclass per error kind so that managed code can catch each
 * kind by its type. No type here has a public constructor. The runtime wraps an existing Java
 * exception object through the protected (IntPtr, JniHandleOwnership) constructor. Every type
 * caches its own JNI class handle and reports it through the ThresholdClass and ThresholdType
 * overrides. Rethrow reads those two values to choose between a virtual and a non-virtual JNI
 * call. n_Rethrow, reached through GetRethrowHandler, routes calls that start in Java to a managed
 * override.
 */
using System;
using Android.Runtime;

namespace DropboxSync.Android {


    /// <java-name>
    ///com/dropbox/sync/android/DbxRuntimeException
    ///</java-name>
    [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException", DoNotGenerateAcw=true)]
    public class DBRuntimeException : global::Java.Lang.RuntimeException, global::DropboxSync.Android.IDBThrowable {
        /// <summary>
        /// Cached JNI class reference for DbxRuntimeException, zero until class_ref is first read.
        /// Each nested class declares its own field with this name, which hides this one. If the
        /// field were shared, FindClass would see a non-zero value and hand one class's reference
        /// to another.
        /// </summary>
        internal
        static IntPtr java_class_handle;

        /// <summary>
        /// FindClass does the lookup only while java_class_handle is still zero and stores the
        /// result through the ref argument. Later reads therefore cost no JNI lookup.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException", ref java_class_handle);
            }
        }

        /// <summary>
        /// Rethrow compares the runtime type against ThresholdType and calls through
        /// ThresholdClass. Every nested class overrides both, so the pair always names the nearest
        /// bound type of the instance.
        /// </summary>
        protected override global::System.IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Example: for a Closed instance the override in Closed returns typeof(Closed). GetType()
        /// == ThresholdType then holds, and Rethrow dispatches virtually.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (DBRuntimeException); }
        }

        /// <summary>
        /// This is the only constructor, and it wraps an existing Java object. transfer tells the
        /// base whether the wrapper takes over the reference it is handed. Because no constructor
        /// is public, C# code receives these exceptions rather than creating them.
        /// </summary>
        protected DBRuntimeException (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Delegate for n_Rethrow, built on first request and then kept in this static field for
        /// reuse.
        /// </summary>
        static Delegate cb_rethrow;
        /// <summary>
        /// JNI method ID for rethrow, resolved on the DbxRuntimeException class. It stays zero
        /// until the first Rethrow call fills it.
        /// </summary>
        static IntPtr id_rethrow;

        /// <summary>
        /// The Register attribute on Rethrow names this method as its connector, and the runtime
        /// looks it up by that name. The delegate it returns is what Java calls of rethrow reach
        /// when a managed subclass overrides Rethrow.
        /// </summary>
        static Delegate GetRethrowHandler ()
        {
            if (cb_rethrow == null)
                cb_rethrow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Rethrow);
            return cb_rethrow;
        }

        /// <summary>
        /// Entry point from Java. jnienv is the calling JNI environment, and native__this is the
        /// Java object that rethrow was invoked on.
        /// </summary>
        static void n_Rethrow (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the JNI call frame. The
            // wrapper must neither take nor release that reference.
            global::DropboxSync.Android.DBRuntimeException __this = global::Java.Lang.Object.GetObject<global::DropboxSync.Android.DBRuntimeException> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // This is a virtual call, so a managed override of Rethrow runs. The base
            // implementation then calls back into Java.
            __this.Rethrow ();
        }

        /// <summary>
        /// Binds to the Java method rethrow with JNI signature ()V, meaning no arguments and a void
        /// result. GetRethrowHandler is the connector for overrides.
        /// </summary>
        [global::Android.Runtime.Register ("rethrow", "()V", "GetRethrowHandler")]
        public virtual unsafe void Rethrow ()
        {
            // The ID is resolved once against DbxRuntimeException. A method ID from a class is
            // valid on its subclasses, so instances of nested types can use it too.
            if (id_rethrow == IntPtr.Zero)
                id_rethrow = JNIEnv.GetMethodID (class_ref, "rethrow", "()V");
            // When the object is exactly its bound type, a plain virtual call lets Java pick the
            // most derived rethrow. A C# subclass that does not override ThresholdType fails this
            // test and takes the non-virtual call, which runs exactly the Java method of
            // ThresholdClass. A virtual call there would come back to the managed override through
            // n_Rethrow and recurse without end.
            if (GetType () == ThresholdType)
                global::Android.Runtime.JNIEnv.CallVoidMethod  (Handle, id_rethrow);
            else
                global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rethrow", "()V"));
        }


        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$AccessDenied
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$AccessDenied", DoNotGenerateAcw=true)]
        public class AccessDenied : global::DropboxSync.Android.DBRuntimeException {
            /// <summary>
            /// Mirrors the Java field serialVersionUID of AccessDenied. The Register attribute ties
            /// the constant to that Java field name.
            /// </summary>
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            /// <summary>
            /// Hides DBRuntimeException.java_class_handle so that AccessDenied caches its own class
            /// instead of the parent's.
            /// </summary>
            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    // The $ is the JNI spelling of a nested Java class, here AccessDenied inside
                    // DbxRuntimeException.
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$AccessDenied", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Makes Rethrow on an AccessDenied wrapper take the virtual path, because GetType()
            /// then equals this value.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (AccessDenied); }
            }

            /// <summary>
            /// Chains to DBRuntimeException and then to Java.Lang.RuntimeException. A thrown
            /// AccessDenied can therefore also be caught as DBRuntimeException or RuntimeException.
            /// </summary>
            protected AccessDenied (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$BadIndex
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$BadIndex", DoNotGenerateAcw=true)]
        public class BadIndex : global::DropboxSync.Android.DBRuntimeException.IllegalArgument {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            /// <summary>
            /// BadIndex derives from IllegalArgument, not directly from DBRuntimeException, so
            /// catch (IllegalArgument) also takes a BadIndex. When a handler catches both, the
            /// BadIndex clause must come first, or C# rejects it as unreachable.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$BadIndex", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (BadIndex); }
            }

            /// <summary>
            /// The handle passes through IllegalArgument's constructor before it reaches
            /// DBRuntimeException; no step changes javaReference or transfer.
            /// </summary>
            protected BadIndex (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$BadState
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$BadState", DoNotGenerateAcw=true)]
        public class BadState : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    // BadState is the Java parent of Closed, Deleted and Shutdown, and that parent
                    // class is what this lookup finds.
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$BadState", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (BadState); }
            }

            /// <summary>
            /// Example: a Closed caught by catch (BadState) still reports GetType() ==
            /// typeof(Closed), so the handler can branch on the exact kind.
            /// </summary>
            protected BadState (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$BadType
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$BadType", DoNotGenerateAcw=true)]
        public class BadType : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    // This lookup is independent of the parent's. The first read of
                    // BadType.class_ref does one FindClass, whether or not DBRuntimeException's
                    // class has already been found.
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$BadType", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Overriding this matters. Without it, BadType would inherit
            /// typeof(DBRuntimeException), GetType() would not match it, and Rethrow would take the
            /// non-virtual path with a fresh method lookup on every call.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (BadType); }
            }

            protected BadType (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$Cache
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$Cache", DoNotGenerateAcw=true)]
        public class Cache : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    // The same caching pattern as the outer class_ref, but it fills Cache's own
                    // java_class_handle.
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$Cache", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (Cache); }
            }

            /// <summary>
            /// Protected like every constructor here. Only a subclass or the runtime's activation
            /// code can call it.
            /// </summary>
            protected Cache (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$Closed
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$Closed", DoNotGenerateAcw=true)]
        public class Closed : global::DropboxSync.Android.DBRuntimeException.BadState {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    // Closed is one of the three BadState kinds, so its Java class is found under
                    // the BadState family.
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$Closed", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (Closed); }
            }

            /// <summary>
            /// Chains through BadState and then DBRuntimeException. All three constructors pass
            /// javaReference and transfer on unchanged.
            /// </summary>
            protected Closed (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$Deleted
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$Deleted", DoNotGenerateAcw=true)]
        public class Deleted : global::DropboxSync.Android.DBRuntimeException.BadState {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$Deleted", ref java_class_handle);
                }
            }

            /// <summary>
            /// Rethrow's non-virtual branch calls rethrow on this class, so it must be the Java
            /// class of Deleted itself and not of BadState.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (Deleted); }
            }

            /// <summary>
            /// A Deleted is caught by catch (Deleted), catch (BadState) and catch
            /// (DBRuntimeException). Clauses must be ordered from most to least specific.
            /// </summary>
            protected Deleted (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$IllegalArgument
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$IllegalArgument", DoNotGenerateAcw=true)]
        public class IllegalArgument : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$IllegalArgument", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                // IllegalArgument is the parent of BadIndex. If a BadIndex instance used this
                // value as its ThresholdType, the equality test in Rethrow would fail.
                get { return typeof (IllegalArgument); }
            }

            protected IllegalArgument (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$Internal
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$Internal", DoNotGenerateAcw=true)]
        public class Internal : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            /// <summary>
            /// Internal keeps a private cache like every nested type. Because the field has the
            /// same name, code inside Internal reads this field and not the outer one.
            /// </summary>
            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$Internal", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (Internal); }
            }

            /// <summary>
            /// Internal derives directly from DBRuntimeException, so no catch clause for a sibling
            /// kind takes it.
            /// </summary>
            protected Internal (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$Memory
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$Memory", DoNotGenerateAcw=true)]
        public class Memory : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            /// <summary>
            /// ThresholdClass reads this on every Rethrow that takes the non-virtual path, and the
            /// cache keeps those calls from repeating the class lookup.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$Memory", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (Memory); }
            }

            /// <summary>
            /// Memory derives directly from DBRuntimeException. Only catch (Memory), catch
            /// (DBRuntimeException) or a broader clause takes it.
            /// </summary>
            protected Memory (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$NotCached
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$NotCached", DoNotGenerateAcw=true)]
        public class NotCached : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$NotCached", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Lets a NotCached wrapper pass the equality test in Rethrow, so the call goes
            /// straight to Java's virtual dispatch.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (NotCached); }
            }

            protected NotCached (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$Shutdown
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$Shutdown", DoNotGenerateAcw=true)]
        public class Shutdown : global::DropboxSync.Android.DBRuntimeException.BadState {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$Shutdown", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (Shutdown); }
            }

            /// <summary>
            /// Shutdown chains through BadState like Closed and Deleted, so catch (BadState) takes
            /// it as well.
            /// </summary>
            protected Shutdown (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$SizeLimit
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$SizeLimit", DoNotGenerateAcw=true)]
        public class SizeLimit : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            /// <summary>
            /// As elsewhere, the ref argument writes the found handle into SizeLimit's own
            /// java_class_handle on the first read.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$SizeLimit", ref java_class_handle);
                }
            }

            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (SizeLimit); }
            }

            /// <summary>
            /// SizeLimit sits directly under DBRuntimeException, so neither catch (BadState) nor
            /// catch (IllegalArgument) takes it.
            /// </summary>
            protected SizeLimit (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <java-name>
        ///com/dropbox/sync/android/DbxRuntimeException$System
        ///</java-name>
        [global::Android.Runtime.Register ("com/dropbox/sync/android/DbxRuntimeException$System", DoNotGenerateAcw=true)]
        public class System : global::DropboxSync.Android.DBRuntimeException {
            [global::Android.Runtime.Register ("serialVersionUID")]
            public const long SerialVersionUID = 0;

            internal
            static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return global::Android.Runtime.JNIEnv.FindClass ("com/dropbox/sync/android/DbxRuntimeException$System", ref java_class_handle);
                }
            }

            /// <summary>
            /// Inside DBRuntimeException the simple name System refers to this nested class. That
            /// is why members write global::System.IntPtr and global::System.Type; an unqualified
            /// System.Type here would not compile.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                // typeof(System) names this nested exception class, not the namespace.
                get { return typeof (System); }
            }

            /// <summary>
            /// The parameter types must be written with global::System for the same reason: System
            /// here is the class being declared.
            /// </summary>
            protected System (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <summary>
        /// The outer class's own serialVersionUID constant, tied to the Java field of that name.
        /// Each nested class declares its own constant, which hides this one.
        /// </summary>
        [global::Android.Runtime.Register ("serialVersionUID")]
        public const long SerialVersionUID = 1;
    }
}
