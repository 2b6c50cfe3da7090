// Stands in for Xamarin.Android's JavaList<T>, JavaSet<T> and JavaDictionary<K,V>: here they copy a
// java.util.List, Set or Map into a managed collection and back.
using System;
using System.Collections.Generic;

namespace Android.Runtime {

	internal static class JavaConvert {
		static IntPtr cls_Collection, id_toArray, cls_ArrayList, id_arrayList, id_add, cls_HashSet, id_hashSet, id_setAdd;
		static IntPtr cls_Map, id_entrySet, cls_Entry, id_getKey, id_getValue, cls_HashMap, id_hashMap, id_put;

		internal static T FromLocal<T> (IntPtr handle)
		{
			if (typeof (T) == typeof (string))
				return (T) (object) JNIEnv.GetString (handle, JniHandleOwnership.TransferLocalRef);
			return (T) JniRuntime.GetObject (handle, JniHandleOwnership.TransferLocalRef, typeof (T));
		}

		internal static IntPtr ToLocal<T> (T value)
		{
			if (value is string s)
				return JNIEnv.NewString (s);
			return JNIEnv.ToLocalJniHandle ((IJavaObject) value);
		}

		internal static List<T> ToList<T> (IntPtr collection, JniHandleOwnership transfer)
		{
			var items = new List<T> ();
			IntPtr array = JNIEnv.CallObjectMethod (collection, ToArrayId ());
			foreach (IntPtr item in JNIEnv.GetObjectArrayElements (array))
				items.Add (FromLocal<T> (item));
			JNIEnv.DeleteLocalRef (array);
			Release (collection, transfer);
			return items;
		}

		internal static IntPtr NewList<T> (IEnumerable<T> items)
		{
			if (id_add == IntPtr.Zero) {
				cls_ArrayList = JNIEnv.FindClass ("java/util/ArrayList");
				id_arrayList = JNIEnv.GetMethodID (cls_ArrayList, "<init>", "()V");
				id_add = JNIEnv.GetMethodID (cls_ArrayList, "add", "(Ljava/lang/Object;)Z");
			}
			return Fill (cls_ArrayList, id_arrayList, id_add, items);
		}

		internal static IntPtr NewSet<T> (IEnumerable<T> items)
		{
			if (id_setAdd == IntPtr.Zero) {
				cls_HashSet = JNIEnv.FindClass ("java/util/HashSet");
				id_hashSet = JNIEnv.GetMethodID (cls_HashSet, "<init>", "()V");
				id_setAdd = JNIEnv.GetMethodID (cls_HashSet, "add", "(Ljava/lang/Object;)Z");
			}
			return Fill (cls_HashSet, id_hashSet, id_setAdd, items);
		}

		static IntPtr Fill<T> (IntPtr cls, IntPtr ctor, IntPtr add, IEnumerable<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			IntPtr result = JNIEnv.StartCreateInstance (cls, ctor);
			JNIEnv.FinishCreateInstance (result, cls, ctor);
			foreach (T item in items) {
				IntPtr native = ToLocal (item);
				JNIEnv.CallBooleanMethod (result, add, new JValue (native));
				JNIEnv.DeleteLocalRef (native);
			}
			return result;
		}

		internal static Dictionary<K, V> ToDictionary<K, V> (IntPtr map, JniHandleOwnership transfer)
		{
			if (id_entrySet == IntPtr.Zero) {
				cls_Map = JNIEnv.FindClass ("java/util/Map");
				id_entrySet = JNIEnv.GetMethodID (cls_Map, "entrySet", "()Ljava/util/Set;");
				cls_Entry = JNIEnv.FindClass ("java/util/Map$Entry");
				id_getKey = JNIEnv.GetMethodID (cls_Entry, "getKey", "()Ljava/lang/Object;");
				id_getValue = JNIEnv.GetMethodID (cls_Entry, "getValue", "()Ljava/lang/Object;");
			}
			var result = new Dictionary<K, V> ();
			IntPtr entries = JNIEnv.CallObjectMethod (map, id_entrySet);
			IntPtr array = JNIEnv.CallObjectMethod (entries, ToArrayId ());
			foreach (IntPtr entry in JNIEnv.GetObjectArrayElements (array)) {
				K key = FromLocal<K> (JNIEnv.CallObjectMethod (entry, id_getKey));
				result [key] = FromLocal<V> (JNIEnv.CallObjectMethod (entry, id_getValue));
				JNIEnv.DeleteLocalRef (entry);
			}
			JNIEnv.DeleteLocalRef (array);
			JNIEnv.DeleteLocalRef (entries);
			Release (map, transfer);
			return result;
		}

		static IntPtr ToArrayId ()
		{
			if (id_toArray == IntPtr.Zero) {
				cls_Collection = JNIEnv.FindClass ("java/util/Collection");
				id_toArray = JNIEnv.GetMethodID (cls_Collection, "toArray", "()[Ljava/lang/Object;");
			}
			return id_toArray;
		}

		internal static IntPtr NewMap<K, V> (IDictionary<K, V> items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (id_put == IntPtr.Zero) {
				cls_HashMap = JNIEnv.FindClass ("java/util/HashMap");
				id_hashMap = JNIEnv.GetMethodID (cls_HashMap, "<init>", "()V");
				id_put = JNIEnv.GetMethodID (cls_HashMap, "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
			}
			IntPtr result = JNIEnv.StartCreateInstance (cls_HashMap, id_hashMap);
			JNIEnv.FinishCreateInstance (result, cls_HashMap, id_hashMap);
			foreach (var item in items) {
				IntPtr k = ToLocal (item.Key), v = ToLocal (item.Value);
				JNIEnv.DeleteLocalRef (JNIEnv.CallObjectMethod (result, id_put, new JValue (k), new JValue (v)));
				JNIEnv.DeleteLocalRef (k);
				JNIEnv.DeleteLocalRef (v);
			}
			return result;
		}

		static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
			else if (transfer == JniHandleOwnership.TransferGlobalRef)
				JNIEnv.DeleteGlobalRef (handle);
		}
	}

	public class JavaList<T> : List<T> {
		public JavaList (IEnumerable<T> items) : base (items) {}

		/// <summary>
		/// Changes made to the returned list stay in managed memory, unlike Xamarin.Android, whose
		/// JavaList writes them through to the Java list that the handle names.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaList<T> (JavaConvert.ToList<T> (handle, transfer));
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			return JavaConvert.NewList (items);
		}
	}

	/// <summary>
	/// This stub derives from List&lt;T&gt;, so adding an element that is already present keeps
	/// both copies. Xamarin.Android's JavaSet forwards Add to the live java.util.Set, which rejects
	/// duplicates.
	/// </summary>
	public class JavaSet<T> : List<T> {
		public JavaSet (IEnumerable<T> items) : base (items) {}

		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaSet<T> (JavaConvert.ToList<T> (handle, transfer));
		}

		public static IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			return JavaConvert.NewSet (items);
		}
	}

	public class JavaDictionary<K, V> : Dictionary<K, V> {
		public JavaDictionary (IDictionary<K, V> items) : base (items) {}

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaDictionary<K, V> (JavaConvert.ToDictionary<K, V> (handle, transfer));
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items)
		{
			return JavaConvert.NewMap (items);
		}
	}

	public static class TypeManager {
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			JniRuntime.RegisterPackages (packages, lookups);
		}

		/// <summary>
		/// The managed name mapped to <paramref name="javaType"/> in "java/Name:Managed.Name" entries,
		/// with nested names in reflection form (Outer+Inner), or null.
		/// </summary>
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			string prefix = javaType + ":";
			foreach (string m in mappings)
				if (m.StartsWith (prefix, StringComparison.Ordinal))
					return m.Substring (prefix.Length).Replace ('/', '+');
			return null;
		}
	}
}
