// Stands in for the sync SDK's com.dropbox.sync.android.DbxFields: named values (boolean, bytes,
// double, string, date, long or a DbxList of those).
package com.dropbox.sync.android;

import java.util.ArrayList;
import java.util.Arrays;
import java.util.Date;
import java.util.LinkedHashMap;
import java.util.LinkedHashSet;
import java.util.List;
import java.util.Map;
import java.util.Set;

public class DbxFields {
	public static final long BASE_FIELD_SIZE = 100;

	final Map<String, Object> values = new LinkedHashMap<String, Object>();

	public DbxFields() {
	}

	public DbxFields(DbxFields other) {
		for (Map.Entry<String, Object> e : other.values.entrySet())
			values.put(e.getKey(), e.getValue() instanceof DbxList ? new DbxList((DbxList) e.getValue()) : e.getValue());
	}

	public static boolean isValidFieldName(String name) {
		return DbxTable.isValidId(name);
	}

	/** Checks a change is allowed; a record refuses once deleted or closed. */
	void changing() {
	}

	private DbxFields put(String name, Object value) {
		changing();
		if (!isValidFieldName(name))
			throw new DbxRuntimeException.IllegalArgument("Invalid field name: " + name);
		values.put(name, value);
		return this;
	}

	public DbxFields set(String name, boolean value) { return put(name, value); }
	public DbxFields set(String name, byte[] value) { return put(name, value.clone()); }
	public DbxFields set(String name, double value) { return put(name, value); }
	public DbxFields set(String name, String value) { return put(name, value); }
	public DbxFields set(String name, Date value) { return put(name, new Date(value.getTime())); }
	public DbxFields set(String name, long value) { return put(name, value); }
	public DbxFields set(String name, DbxList value) { return put(name, new DbxList(value)); }

	public DbxFields setAll(DbxFields other) {
		for (String name : other.fieldNames())
			put(name, new DbxFields(other).values.get(name));
		return this;
	}

	private Object get(String name, Class<?> type) {
		Object v = values.get(name);
		if (v == null)
			throw new DbxRuntimeException.IllegalArgument("No field " + name);
		if (!type.isInstance(v))
			throw new DbxRuntimeException.BadType("Field " + name + " is " + DbxList.typeOf(v));
		return v;
	}

	public boolean getBoolean(String name) { return (Boolean) get(name, Boolean.class); }
	public byte[] getBytes(String name) { return ((byte[]) get(name, byte[].class)).clone(); }
	public double getDouble(String name) { return (Double) get(name, Double.class); }
	public String getString(String name) { return (String) get(name, String.class); }
	public Date getDate(String name) { return new Date(((Date) get(name, Date.class)).getTime()); }
	public long getLong(String name) { return (Long) get(name, Long.class); }

	/** The list held in the field: changes to it change the field. */
	public DbxList getList(String name) {
		DbxList list = (DbxList) get(name, DbxList.class);
		list.owner = this;
		return list;
	}

	public DbxList getOrCreateList(String name) {
		if (!values.containsKey(name))
			put(name, new DbxList());
		return getList(name);
	}

	public ValueType getFieldType(String name) {
		Object v = values.get(name);
		return v == null ? null : v instanceof DbxList ? ValueType.LIST : ValueType.valueOf(DbxList.typeOf(v).name());
	}

	public boolean hasField(String name) {
		return values.containsKey(name);
	}

	public DbxFields deleteField(String name) {
		changing();
		values.remove(name);
		return this;
	}

	public Set<String> fieldNames() {
		return new LinkedHashSet<String>(values.keySet());
	}

	boolean matches(DbxFields wanted) {
		for (Map.Entry<String, Object> e : wanted.values.entrySet()) {
			Object v = values.get(e.getKey());
			boolean same = v instanceof byte[] && e.getValue() instanceof byte[]
					? Arrays.equals((byte[]) v, (byte[]) e.getValue()) : e.getValue().equals(v);
			if (!same)
				return false;
		}
		return true;
	}

	long fieldsSize() {
		long size = 0;
		for (Object v : values.values())
			size += BASE_FIELD_SIZE + (v instanceof DbxList ? ((DbxList) v).itemsSize() : DbxList.itemSize(v));
		return size;
	}

	/** The values as kept in a datastore file: lists become ArrayLists. */
	Map<String, Object> toStored() {
		Map<String, Object> stored = new LinkedHashMap<String, Object>();
		for (Map.Entry<String, Object> e : values.entrySet())
			stored.put(e.getKey(), e.getValue() instanceof DbxList ? new ArrayList<Object>(((DbxList) e.getValue()).items) : e.getValue());
		return stored;
	}

	@SuppressWarnings("unchecked")
	static Map<String, Object> fromStored(Map<String, Object> stored) {
		Map<String, Object> values = new LinkedHashMap<String, Object>();
		for (Map.Entry<String, Object> e : stored.entrySet()) {
			Object v = e.getValue();
			if (v instanceof List) {
				DbxList list = new DbxList();
				list.items.addAll((List<Object>) v);
				v = list;
			}
			values.put(e.getKey(), v);
		}
		return values;
	}

	public enum ValueType { BOOLEAN, BYTES, DATE, DOUBLE, LIST, LONG, STRING }

	public enum AtomType { BOOLEAN, BYTES, DATE, DOUBLE, LONG, STRING }

	public enum SubclassInit { NO_MEM_FIELDS }
}
