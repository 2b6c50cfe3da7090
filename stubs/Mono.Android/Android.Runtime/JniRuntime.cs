// Stands in for the core of the Xamarin.Android runtime: it starts a real JVM from the installed JDK
// (JAVA_HOME or /usr/lib/jvm/*/lib/server/libjvm.so) through the JNI invocation API, attaches each
// thread, keeps the table of managed peers of Java objects, picks the managed type of a Java object
// through the registered package mappings, turns pending Java exceptions into managed ones and lets
// Java call the listener implementors back through native methods.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime {

	internal static unsafe class JniRuntime {

		const int JNI_VERSION_1_8 = 0x00010008;

		static IntPtr vm;
		[ThreadStatic] static IntPtr env;
		[ThreadStatic] static bool activating;
		static readonly object gate = new object ();

		internal static readonly List<string> Options = new List<string> ();

		/// <summary>The JNIEnv* of the calling thread; starts the VM and attaches the thread on first use.</summary>
		internal static IntPtr Env {
			get {
				if (env != IntPtr.Zero)
					return env;
				if (vm == IntPtr.Zero)
					Start ();
				if (env != IntPtr.Zero)
					return env;
				IntPtr* vt = *(IntPtr**) vm;
				IntPtr e;
				if (((delegate* unmanaged<IntPtr, IntPtr*, int, int>) vt [6]) (vm, &e, JNI_VERSION_1_8) != 0 &&
						((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) vt [7]) (vm, &e, IntPtr.Zero) != 0)
					throw new InvalidOperationException ("The thread cannot be attached to the JVM.");
				env = e;
				return e;
			}
		}

		internal static IntPtr* Fn (IntPtr e)
		{
			return *(IntPtr**) e;
		}

		static void Start ()
		{
			lock (gate) {
				if (vm != IntPtr.Zero)
					return;
				IntPtr lib = NativeLibrary.Load (FindLibJvm ());
				var getCreated = (delegate* unmanaged<IntPtr*, int, int*, int>) NativeLibrary.GetExport (lib, "JNI_GetCreatedJavaVMs");
				IntPtr existing;
				int count;
				if (getCreated (&existing, 1, &count) == 0 && count > 0) {
					vm = existing;
					return;
				}
				var options = new List<string> { "-Djava.class.path=" + ClassPath (), "-Xrs" };
				options.AddRange (Options);
				IntPtr* opts = stackalloc IntPtr [options.Count * 2];
				for (int i = 0; i < options.Count; i++) {
					opts [i * 2] = Marshal.StringToCoTaskMemUTF8 (options [i]);
					opts [i * 2 + 1] = IntPtr.Zero;
				}
				InitArgs args = new InitArgs { version = JNI_VERSION_1_8, nOptions = options.Count, options = (IntPtr) opts, ignoreUnrecognized = 0 };
				var create = (delegate* unmanaged<IntPtr*, IntPtr*, InitArgs*, int>) NativeLibrary.GetExport (lib, "JNI_CreateJavaVM");
				IntPtr v, e;
				int rc = create (&v, &e, &args);
				for (int i = 0; i < options.Count; i++)
					Marshal.FreeCoTaskMem (opts [i * 2]);
				if (rc != 0)
					throw new InvalidOperationException ("JNI_CreateJavaVM failed: " + rc);
				env = e;
				vm = v;
			}
		}

		struct InitArgs {
			public int version;
			public int nOptions;
			public IntPtr options;
			public byte ignoreUnrecognized;
		}

		static string FindLibJvm ()
		{
			var candidates = new List<string> ();
			string home = Environment.GetEnvironmentVariable ("JAVA_HOME");
			if (!string.IsNullOrEmpty (home))
				candidates.Add (Path.Combine (home, "lib", "server", "libjvm.so"));
			if (Directory.Exists ("/usr/lib/jvm"))
				candidates.AddRange (Directory.GetDirectories ("/usr/lib/jvm").OrderBy (d => d, StringComparer.Ordinal)
						.Select (d => Path.Combine (d, "lib", "server", "libjvm.so")));
			string found = candidates.FirstOrDefault (File.Exists);
			if (found == null)
				throw new DllNotFoundException ("No libjvm.so found: set JAVA_HOME or install openjdk-17-jdk-headless.");
			return found;
		}

		/// <summary>Every jar the build put into the java folder beside the assemblies.</summary>
		static string ClassPath ()
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "java");
			if (!Directory.Exists (dir))
				return ".";
			return string.Join (":", Directory.GetFiles (dir, "*.jar").OrderBy (f => f, StringComparer.Ordinal));
		}

		// ---- exceptions -----------------------------------------------------------------

		/// <summary>Throws the pending Java exception, if any, as its managed peer.</summary>
		internal static void Check (IntPtr e)
		{
			if (((delegate* unmanaged<IntPtr, byte>) Fn (e) [228]) (e) == 0)
				return;
			IntPtr ex = ((delegate* unmanaged<IntPtr, IntPtr>) Fn (e) [15]) (e);
			((delegate* unmanaged<IntPtr, void>) Fn (e) [17]) (e);
			throw (Exception) GetObject (ex, JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Throwable));
		}

		/// <summary>Raises a managed exception in Java when control goes back to it.</summary>
		static void ThrowToJava (IntPtr e, Exception ex)
		{
			if (ex is TargetInvocationException && ex.InnerException != null)
				ex = ex.InnerException;
			if (ex is Java.Lang.Throwable t && t.Handle != IntPtr.Zero) {
				((delegate* unmanaged<IntPtr, IntPtr, int>) Fn (e) [13]) (e, t.Handle);
				return;
			}
			// A managed exception that is not a Java.Lang.Throwable with a handle reaches Java as
			// a plain java.lang.RuntimeException whose message is the exception's ToString().
			// Xamarin.Android raises a JavaProxyThrowable wrapping the managed exception instead.
			IntPtr cls = JNIEnv.FindClass ("java/lang/RuntimeException");
			IntPtr msg = Marshal.StringToCoTaskMemUTF8 (ex.ToString ());
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, int>) Fn (e) [14]) (e, cls, msg);
			Marshal.FreeCoTaskMem (msg);
		}

		// ---- peers ----------------------------------------------------------------------

		static readonly Dictionary<int, List<WeakReference<IJavaObject>>> peers = new Dictionary<int, List<WeakReference<IJavaObject>>> ();
		static readonly HashSet<object> alive = new HashSet<object> (ReferenceEqualityComparer.Instance);

		/// <summary>
		/// Takes over the reference as a global one and records the peer. A peer made by activation
		/// (a wrapper of an object Java made) is held weakly; one made from managed code that Java can
		/// call back is kept alive until it is disposed.
		/// </summary>
		internal static IntPtr SetHandle (IJavaObject peer, IntPtr value, JniHandleOwnership transfer)
		{
			bool activated = activating;
			activating = false;
			if (value == IntPtr.Zero)
				return IntPtr.Zero;
			IntPtr global = transfer == JniHandleOwnership.TransferGlobalRef ? value : JNIEnv.NewGlobalRef (value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (value);
			int hash = IdentityHash (global);
			lock (peers) {
				if (!peers.TryGetValue (hash, out var list))
					peers [hash] = list = new List<WeakReference<IJavaObject>> ();
				list.RemoveAll (w => !w.TryGetTarget (out _));
				list.Add (new WeakReference<IJavaObject> (peer));
				// Peers with bound callbacks stay rooted in alive until RemovePeer, so one that is
				// never disposed is never collected. Xamarin.Android instead relies on its GC
				// bridge, which keeps a peer alive only while Java still references it.
				if (!activated && RegisterNatives (peer.GetType ()))
					alive.Add (peer);
			}
			return global;
		}

		internal static void RemovePeer (IJavaObject peer, IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			int hash = IdentityHash (handle);
			lock (peers) {
				alive.Remove (peer);
				if (peers.TryGetValue (hash, out var list))
					list.RemoveAll (w => !w.TryGetTarget (out var p) || ReferenceEquals (p, peer));
			}
			JNIEnv.DeleteGlobalRef (handle);
		}

		static IJavaObject PeekPeer (IntPtr handle)
		{
			int hash = IdentityHash (handle);
			lock (peers) {
				if (!peers.TryGetValue (hash, out var list))
					return null;
				foreach (var w in list)
					if (w.TryGetTarget (out var p) && p.Handle != IntPtr.Zero && JNIEnv.IsSameObject (p.Handle, handle))
						return p;
			}
			return null;
		}

		static IntPtr system_class, id_identityHashCode;

		static int IdentityHash (IntPtr handle)
		{
			if (id_identityHashCode == IntPtr.Zero) {
				system_class = JNIEnv.FindClass ("java/lang/System");
				id_identityHashCode = JNIEnv.GetStaticMethodID (system_class, "identityHashCode", "(Ljava/lang/Object;)I");
			}
			return JNIEnv.CallStaticIntMethod (system_class, id_identityHashCode, new JValue (handle));
		}

		/// <summary>
		/// The managed peer of a Java object: the recorded one, or a new wrapper of the most derived
		/// mapped type that fits <paramref name="target"/> (its invoker for interfaces and abstract types).
		/// </summary>
		internal static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type target)
		{
			if (handle == IntPtr.Zero)
				return null;
			IJavaObject peer = PeekPeer (handle);
			if (peer != null && target.IsInstanceOfType (peer)) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					JNIEnv.DeleteLocalRef (handle);
				else if (transfer == JniHandleOwnership.TransferGlobalRef)
					JNIEnv.DeleteGlobalRef (handle);
				return peer;
			}
			Type type = null;
			IntPtr cls = JNIEnv.GetObjectClass (handle);
			while (cls != IntPtr.Zero) {
				Type t = LookupType (JNIEnv.GetClassName (cls));
				if (t != null && target.IsAssignableFrom (t)) {
					type = t;
					break;
				}
				IntPtr super = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (Env) [10]) (Env, cls);
				JNIEnv.DeleteLocalRef (cls);
				cls = super;
			}
			if (cls != IntPtr.Zero)
				JNIEnv.DeleteLocalRef (cls);
			type = type ?? target;
			if (type.IsInterface || type.IsAbstract)
				type = Invoker (type);
			ConstructorInfo ctor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor == null)
				throw new NotSupportedException ("No activation constructor on " + type.FullName);
			activating = true;
			try {
				return ctor.Invoke (new object [] { handle, transfer });
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			} finally {
				activating = false;
			}
		}

		static Type Invoker (Type type)
		{
			string name = type.IsInterface
				? type.GetCustomAttribute<RegisterAttribute> (false)?.Connector
				: type.FullName + "Invoker";
			Type invoker = string.IsNullOrEmpty (name) ? null : type.Assembly.GetType (name.Replace ('/', '+'));
			if (invoker == null)
				throw new NotSupportedException ("No invoker for " + type.FullName);
			return invoker;
		}

		// ---- type mappings --------------------------------------------------------------

		static readonly List<KeyValuePair<string, Converter<string, Type>>> packages = new List<KeyValuePair<string, Converter<string, Type>>> ();

		static readonly Dictionary<string, Type> platform = new Dictionary<string, Type> {
			{ "java/lang/Object", typeof (Java.Lang.Object) },
			{ "java/lang/Enum", typeof (Java.Lang.Enum) },
			{ "java/lang/Throwable", typeof (Java.Lang.Throwable) },
			{ "java/lang/Exception", typeof (Java.Lang.Exception) },
			{ "java/lang/RuntimeException", typeof (Java.Lang.RuntimeException) },
			{ "java/io/IOException", typeof (Java.IO.IOException) },
			{ "java/io/InputStream", typeof (Java.IO.InputStream) },
			{ "java/io/FileInputStream", typeof (Java.IO.FileInputStream) },
			{ "java/io/OutputStream", typeof (Java.IO.OutputStream) },
			{ "java/io/FileOutputStream", typeof (Java.IO.FileOutputStream) },
			{ "java/util/Date", typeof (Java.Util.Date) },
			{ "java/net/URL", typeof (Java.Net.URL) },
			{ "android/content/Context", typeof (global::Android.Content.Context) },
			{ "android/app/Activity", typeof (global::Android.App.Activity) },
			{ "android/app/Fragment", typeof (global::Android.App.Fragment) },
			{ "android/support/v4/app/Fragment", typeof (global::Android.Support.V4.App.Fragment) },
		};

		internal static void RegisterPackages (string[] prefixes, Converter<string, Type>[] lookups)
		{
			lock (packages)
				for (int i = 0; i < prefixes.Length; i++)
					packages.Add (new KeyValuePair<string, Converter<string, Type>> (prefixes [i] + "/", lookups [i]));
		}

		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();

		/// <summary>
		/// Calls Java.Interop.__TypeRegistrations.RegisterPackages of each loaded binding assembly
		/// once, as the Xamarin.Android runtime does when it loads a binding.
		/// </summary>
		static void RegisterLoadedBindings ()
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies ()) {
				lock (scanned)
					if (!scanned.Add (asm))
						continue;
				asm.GetType ("Java.Interop.__TypeRegistrations", false)
					?.GetMethod ("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke (null, null);
			}
		}

		internal static Type LookupType (string jniName)
		{
			RegisterLoadedBindings ();
			KeyValuePair<string, Converter<string, Type>>[] list;
			lock (packages)
				list = packages.ToArray ();
			foreach (var p in list) {
				if (!jniName.StartsWith (p.Key, StringComparison.Ordinal))
					continue;
				Type t = p.Value (jniName);
				if (t != null)
					return t;
			}
			// Outside the registered packages, only the Java classes in this fixed table map to
			// managed types. Any other class makes GetObject walk up to a superclass that maps.
			// Xamarin.Android's type map covers every bound class of Mono.Android.
			return platform.TryGetValue (jniName, out Type type) ? type : null;
		}

		// ---- callbacks ------------------------------------------------------------------

		delegate void Native0 (IntPtr env, IntPtr self);
		delegate void Native1 (IntPtr env, IntPtr self, IntPtr a);
		delegate void Native2 (IntPtr env, IntPtr self, IntPtr a, IntPtr b);
		delegate void Native3 (IntPtr env, IntPtr self, IntPtr a, IntPtr b, IntPtr c);

		static readonly Dictionary<Type, bool> registered = new Dictionary<Type, bool> ();
		static readonly List<Delegate> keep = new List<Delegate> ();

		[StructLayout (LayoutKind.Sequential)]
		struct NativeMethod {
			public IntPtr name;
			public IntPtr signature;
			public IntPtr fnPtr;
		}

		/// <summary>
		/// For a type with its own Java class (no DoNotGenerateAcw), binds each n_&lt;method&gt; native
		/// of that class to the handler its interface's Register connector names, the way the
		/// generated Java callable wrappers do on a device. Returns whether the type has callbacks.
		/// </summary>
		static bool RegisterNatives (Type type)
		{
			if (registered.TryGetValue (type, out bool has))
				return has;
			var reg = type.GetCustomAttribute<RegisterAttribute> (false);
			var methods = new List<NativeMethod> ();
			if (reg != null && !reg.DoNotGenerateAcw) {
				// Only methods of the interfaces the type implements are bound here. On a device,
				// the Java callable wrapper also registers overrides of virtual methods of bound
				// base classes.
				foreach (Type iface in type.GetInterfaces ())
					foreach (MethodInfo m in iface.GetMethods ()) {
						var r = m.GetCustomAttribute<RegisterAttribute> (false);
						if (r == null || string.IsNullOrEmpty (r.Connector))
							continue;
						Delegate handler = Handler (iface, r.Connector);
						Delegate native = Trampoline (handler, r.Signature);
						keep.Add (native);
						methods.Add (new NativeMethod {
							name = Marshal.StringToCoTaskMemUTF8 ("n_" + r.Name),
							signature = Marshal.StringToCoTaskMemUTF8 (r.Signature),
							fnPtr = Marshal.GetFunctionPointerForDelegate (native),
						});
					}
			}
			registered [type] = has = methods.Count > 0;
			if (!has)
				return false;
			IntPtr cls = JNIEnv.FindClass (reg.Name);
			NativeMethod[] array = methods.ToArray ();
			IntPtr e = Env;
			fixed (NativeMethod* p = array)
				((delegate* unmanaged<IntPtr, IntPtr, NativeMethod*, int, int>) Fn (e) [215]) (e, cls, p, array.Length);
			foreach (var m in array) {
				Marshal.FreeCoTaskMem (m.name);
				Marshal.FreeCoTaskMem (m.signature);
			}
			Check (e);
			return true;
		}

		static Delegate Handler (Type iface, string connector)
		{
			int colon = connector.IndexOf (':');
			string method = colon < 0 ? connector : connector.Substring (0, colon);
			Type owner = colon < 0 ? iface : Type.GetType (connector.Substring (colon + 1).Replace ('/', '+'), true);
			MethodInfo get = owner.GetMethod (method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return (Delegate) get.Invoke (null, null);
		}

		/// <summary>A non-generic delegate that Java can call, forwarding reference arguments to the handler.</summary>
		static Delegate Trampoline (Delegate handler, string signature)
		{
			int args = handler.Method.GetParameters ().Length - 2;
			// Only callbacks with zero to three parameters after env and self are supported, and
			// each argument is passed on as a pointer-sized value. Any other count throws
			// NotSupportedException. Xamarin.Android registers the delegate the connector returns,
			// whatever its arity.
			switch (args) {
			case 0: return new Native0 ((e, s) => Invoke (handler, e, s));
			case 1: return new Native1 ((e, s, a) => Invoke (handler, e, s, a));
			case 2: return new Native2 ((e, s, a, b) => Invoke (handler, e, s, a, b));
			case 3: return new Native3 ((e, s, a, b, c) => Invoke (handler, e, s, a, b, c));
			}
			throw new NotSupportedException ("Callback shape " + signature);
		}

		static void Invoke (Delegate handler, IntPtr e, params IntPtr[] args)
		{
			env = e;
			try {
				var list = new object [args.Length + 1];
				list [0] = e;
				for (int i = 0; i < args.Length; i++)
					list [i + 1] = args [i];
				handler.DynamicInvoke (list);
			} catch (Exception ex) {
				ThrowToJava (e, ex);
			}
		}
	}
}
