// Stands in for Xamarin.Android's Android.Runtime.JNIEnv: the JNI calls the binding makes, each one
// forwarded to the JVM of the calling thread, with a pending Java exception rethrown as its managed peer.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime {

	public static unsafe class JNIEnv {

		/// <summary>Extra JVM options (e.g. -Dname=value), read once when the first JNI call starts the JVM.</summary>
		public static IList<string> JavaVMOptions {
			get { return JniRuntime.Options; }
		}

		static IntPtr* Fn (out IntPtr e)
		{
			e = JniRuntime.Env;
			return JniRuntime.Fn (e);
		}

		static T Checked<T> (IntPtr e, T value)
		{
			JniRuntime.Check (e);
			return value;
		}

		static IntPtr Utf8 (string s)
		{
			return Marshal.StringToCoTaskMemUTF8 (s);
		}

		// ---- classes --------------------------------------------------------------------

		/// <summary>Returns a global reference, so callers may cache it.</summary>
		public static IntPtr FindClass (string classname)
		{
			IntPtr* f = Fn (out IntPtr e);
			IntPtr name = Utf8 (classname);
			IntPtr local = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [6]) (e, name);
			Marshal.FreeCoTaskMem (name);
			JniRuntime.Check (e);
			IntPtr global = NewGlobalRef (local);
			DeleteLocalRef (local);
			return global;
		}

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (className);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			IntPtr* f = Fn (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [31]) (e, jobject);
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			IntPtr* f = Fn (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) f [32]) (e, obj, clazz) != 0;
		}

		public static bool IsSameObject (IntPtr ref1, IntPtr ref2)
		{
			IntPtr* f = Fn (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) f [24]) (e, ref1, ref2) != 0;
		}

		static IntPtr class_Class, id_getName;

		/// <summary>JNI form (a/b/C$D) of the name of a class object.</summary>
		internal static string GetClassName (IntPtr jclass)
		{
			if (id_getName == IntPtr.Zero) {
				class_Class = FindClass ("java/lang/Class");
				id_getName = GetMethodID (class_Class, "getName", "()Ljava/lang/String;");
			}
			return GetString (CallObjectMethod (jclass, id_getName), JniHandleOwnership.TransferLocalRef).Replace ('.', '/');
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			IntPtr cls = GetObjectClass (jobject);
			try {
				return GetClassName (cls).Replace ('/', '.');
			} finally {
				DeleteLocalRef (cls);
			}
		}

		/// <summary>
		/// This gives null for any type without its own RegisterAttribute. Xamarin.Android's
		/// GetJniName also derives a JNI name for types that are not registered.
		/// </summary>
		public static string GetJniName (Type type)
		{
			return type.GetCustomAttribute<RegisterAttribute> (false)?.Name;
		}

		// ---- IDs ------------------------------------------------------------------------

		static IntPtr GetID (int slot, IntPtr kls, string name, string signature)
		{
			IntPtr* f = Fn (out IntPtr e);
			IntPtr n = Utf8 (name), s = Utf8 (signature);
			IntPtr id = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) f [slot]) (e, kls, n, s);
			Marshal.FreeCoTaskMem (n);
			Marshal.FreeCoTaskMem (s);
			return Checked (e, id);
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) { return GetID (33, kls, name, signature); }
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) { return GetID (94, kls, name, signature); }
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) { return GetID (113, kls, name, signature); }
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) { return GetID (144, kls, name, signature); }

		// ---- references -----------------------------------------------------------------

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			IntPtr* f = Fn (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [21]) (e, jobject);
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
			if (jobject == IntPtr.Zero)
				return;
			IntPtr* f = Fn (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, void>) f [22]) (e, jobject);
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			if (jobject == IntPtr.Zero)
				return;
			IntPtr* f = Fn (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, void>) f [23]) (e, jobject);
		}

		public static IntPtr NewLocalRef (IntPtr jobject)
		{
			IntPtr* f = Fn (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [25]) (e, jobject);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : NewLocalRef (value.Handle);
		}

		static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (handle);
			else if (transfer == JniHandleOwnership.TransferGlobalRef)
				DeleteGlobalRef (handle);
		}

		// ---- strings and arrays ---------------------------------------------------------

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			IntPtr* f = Fn (out IntPtr e);
			fixed (char* p = text)
				return Checked (e, ((delegate* unmanaged<IntPtr, char*, int, IntPtr>) f [163]) (e, p, text.Length));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			IntPtr* f = Fn (out IntPtr e);
			int len = ((delegate* unmanaged<IntPtr, IntPtr, int>) f [164]) (e, value);
			char* chars = ((delegate* unmanaged<IntPtr, IntPtr, byte*, char*>) f [165]) (e, value, null);
			string s = new string (chars, 0, len);
			((delegate* unmanaged<IntPtr, IntPtr, char*, void>) f [166]) (e, value, chars);
			Release (value, transfer);
			return s;
		}

		static int GetArrayLength (IntPtr array)
		{
			IntPtr* f = Fn (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, int>) f [171]) (e, array);
		}

		/// <summary>Local references to the elements of a Java object array.</summary>
		internal static IntPtr[] GetObjectArrayElements (IntPtr array)
		{
			var items = new IntPtr [GetArrayLength (array)];
			IntPtr* f = Fn (out IntPtr e);
			for (int i = 0; i < items.Length; i++)
				items [i] = ((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr>) f [173]) (e, array, i);
			return items;
		}

		public static IntPtr NewArray (byte[] array)
		{
			if (array == null)
				return IntPtr.Zero;
			IntPtr* f = Fn (out IntPtr e);
			IntPtr result = Checked (e, ((delegate* unmanaged<IntPtr, int, IntPtr>) f [176]) (e, array.Length));
			CopyArray (array, result);
			return result;
		}

		public static void CopyArray (IntPtr src, byte[] dest)
		{
			IntPtr* f = Fn (out IntPtr e);
			fixed (byte* p = dest)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) f [200]) (e, src, 0, dest.Length, p);
			JniRuntime.Check (e);
		}

		public static void CopyArray (byte[] src, IntPtr dest)
		{
			IntPtr* f = Fn (out IntPtr e);
			fixed (byte* p = src)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) f [208]) (e, dest, 0, src.Length, p);
			JniRuntime.Check (e);
		}

		/// <summary>A byte[] or an array of peers of <paramref name="element_type"/>.</summary>
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			int len = GetArrayLength (array_ptr);
			Array result;
			// Only byte is read here as a primitive array. Every other element type, such as int,
			// long or char, is read as object references and wrapped as peers. Xamarin.Android's
			// GetArray copies all the primitive element types.
			if (element_type == typeof (byte)) {
				var bytes = new byte [len];
				CopyArray (array_ptr, bytes);
				result = bytes;
			} else {
				result = Array.CreateInstance (element_type, len);
				IntPtr[] items = GetObjectArrayElements (array_ptr);
				for (int i = 0; i < len; i++)
					result.SetValue (JniRuntime.GetObject (items [i], JniHandleOwnership.TransferLocalRef, element_type), i);
			}
			Release (array_ptr, transfer);
			return result;
		}

		// ---- creation -------------------------------------------------------------------

		/// <summary>Allocates the Java object; FinishCreateInstance runs its constructor.</summary>
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			IntPtr* f = Fn (out IntPtr e);
			return Checked (e, ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [27]) (e, jclass));
		}

		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue[] constructorParameters)
		{
			IntPtr cls = FindClass (jniClassName);
			try {
				return StartCreateInstance (cls, IntPtr.Zero, constructorParameters);
			} finally {
				DeleteGlobalRef (cls);
			}
		}

		public static IntPtr StartCreateInstance (Type type, string signature, params JValue[] constructorParameters)
		{
			return StartCreateInstance (GetJniName (type), signature, constructorParameters);
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			CallNonvirtualVoidMethod (instance, jclass, constructorId, constructorParameters);
		}

		public static void FinishCreateInstance (IntPtr instance, string signature, params JValue[] constructorParameters)
		{
			IntPtr cls = GetObjectClass (instance);
			try {
				FinishCreateInstance (instance, cls, GetMethodID (cls, "<init>", signature), constructorParameters);
			} finally {
				DeleteLocalRef (cls);
			}
		}

		// ---- calls ----------------------------------------------------------------------

		static IntPtr CallA (int slot, IntPtr target, IntPtr id, JValue[] args)
		{
			IntPtr* f = Fn (out IntPtr e);
			fixed (JValue* p = args)
				return Checked (e, ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) f [slot]) (e, target, id, p));
		}

		static IntPtr CallNA (int slot, IntPtr target, IntPtr cls, IntPtr id, JValue[] args)
		{
			IntPtr* f = Fn (out IntPtr e);
			fixed (JValue* p = args)
				return Checked (e, ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) f [slot]) (e, target, cls, id, p));
		}

		static double CallDA (int slot, IntPtr target, IntPtr cls, IntPtr id, JValue[] args)
		{
			IntPtr* f = Fn (out IntPtr e);
			fixed (JValue* p = args) {
				double d = cls == IntPtr.Zero
					? ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, double>) f [slot]) (e, target, id, p)
					: ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, double>) f [slot]) (e, target, cls, id, p);
				return Checked (e, d);
			}
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return CallA (36, jobject, jmethod, parms); }
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return (byte) CallA (39, jobject, jmethod, parms) != 0; }
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return (int) CallA (51, jobject, jmethod, parms); }
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return (long) CallA (54, jobject, jmethod, parms); }
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return CallDA (60, jobject, IntPtr.Zero, jmethod, parms); }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { CallA (63, jobject, jmethod, parms); }

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return CallNA (66, jobject, jclass, jmethod, parms); }
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return (byte) CallNA (69, jobject, jclass, jmethod, parms) != 0; }
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return (int) CallNA (81, jobject, jclass, jmethod, parms); }
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return (long) CallNA (84, jobject, jclass, jmethod, parms); }
		public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return CallDA (90, jobject, jclass, jmethod, parms); }
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { CallNA (93, jobject, jclass, jmethod, parms); }

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return CallA (116, jclass, jmethod, parms); }
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return (byte) CallA (119, jclass, jmethod, parms) != 0; }
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return (int) CallA (131, jclass, jmethod, parms); }
		public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return (long) CallA (134, jclass, jmethod, parms); }
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { CallA (143, jclass, jmethod, parms); }

		// ---- fields ---------------------------------------------------------------------

		static IntPtr GetF (int slot, IntPtr target, IntPtr id)
		{
			IntPtr* f = Fn (out IntPtr e);
			return Checked (e, ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) f [slot]) (e, target, id));
		}

		static void SetF (int slot, IntPtr target, IntPtr id, long value)
		{
			IntPtr* f = Fn (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, long, void>) f [slot]) (e, target, id, value);
			JniRuntime.Check (e);
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) { return GetF (95, jobject, jfieldID); }
		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) { return (byte) GetF (96, jobject, jfieldID) != 0; }
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) { return (int) GetF (100, jobject, jfieldID); }
		public static long GetLongField (IntPtr jobject, IntPtr jfieldID) { return (long) GetF (101, jobject, jfieldID); }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) { SetF (104, jobject, jfieldID, (long) val); }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) { SetF (105, jobject, jfieldID, val ? 1 : 0); }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) { SetF (109, jobject, jfieldID, val); }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val) { SetF (110, jobject, jfieldID, val); }

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) { return GetF (145, jclass, jfieldID); }
		public static long GetStaticLongField (IntPtr jclass, IntPtr jfieldID) { return (long) GetF (151, jclass, jfieldID); }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) { SetF (154, jclass, jfieldID, (long) val); }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, long val) { SetF (160, jclass, jfieldID, val); }
	}
}
