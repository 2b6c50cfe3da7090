// Stands in for the sync SDK's com.dropbox.sync.android.DbxList: an ordered list of atoms (boolean,
// bytes, double, string, date, long), the value of a list field.
package com.dropbox.sync.android;

import java.util.ArrayList;
import java.util.Date;
import java.util.List;

public class DbxList {
	public static final long BASE_ITEM_SIZE = 20;

	final List<Object> items = new ArrayList<Object>();
	/** The fields that hold this list, checked before a change. */
	DbxFields owner;

	public DbxList() {
	}

	public DbxList(DbxList other) {
		items.addAll(other.items);
	}

	static DbxFields.AtomType typeOf(Object v) {
		if (v instanceof Boolean) return DbxFields.AtomType.BOOLEAN;
		if (v instanceof byte[]) return DbxFields.AtomType.BYTES;
		if (v instanceof Double) return DbxFields.AtomType.DOUBLE;
		if (v instanceof String) return DbxFields.AtomType.STRING;
		if (v instanceof Date) return DbxFields.AtomType.DATE;
		return DbxFields.AtomType.LONG;
	}

	static long itemSize(Object v) {
		if (v instanceof byte[]) return ((byte[]) v).length;
		if (v instanceof String) return ((String) v).length();
		return 8;
	}

	long itemsSize() {
		long size = 0;
		for (Object v : items)
			size += BASE_ITEM_SIZE + itemSize(v);
		return size;
	}

	private void changing() {
		if (owner != null)
			owner.changing();
	}

	private DbxList insert(int index, Object value) {
		changing();
		if (index < 0 || index > items.size())
			throw new DbxRuntimeException.BadIndex("Index " + index + " of " + items.size());
		items.add(index, value);
		return this;
	}

	private DbxList replace(int index, Object value) {
		changing();
		check(index);
		items.set(index, value);
		return this;
	}

	private void check(int index) {
		if (index < 0 || index >= items.size())
			throw new DbxRuntimeException.BadIndex("Index " + index + " of " + items.size());
	}

	private Object get(int index, Class<?> type) {
		check(index);
		Object v = items.get(index);
		if (!type.isInstance(v))
			throw new DbxRuntimeException.BadType("Item " + index + " is " + typeOf(v));
		return v;
	}

	public DbxList add(boolean v) { return insert(items.size(), v); }
	public DbxList add(byte[] v) { return insert(items.size(), v.clone()); }
	public DbxList add(double v) { return insert(items.size(), v); }
	public DbxList add(String v) { return insert(items.size(), v); }
	public DbxList add(Date v) { return insert(items.size(), new Date(v.getTime())); }
	public DbxList add(long v) { return insert(items.size(), v); }
	public DbxList add(int index, boolean v) { return insert(index, v); }
	public DbxList add(int index, byte[] v) { return insert(index, v.clone()); }
	public DbxList add(int index, double v) { return insert(index, v); }
	public DbxList add(int index, String v) { return insert(index, v); }
	public DbxList add(int index, Date v) { return insert(index, new Date(v.getTime())); }
	public DbxList add(int index, long v) { return insert(index, v); }
	public DbxList set(int index, boolean v) { return replace(index, v); }
	public DbxList set(int index, byte[] v) { return replace(index, v.clone()); }
	public DbxList set(int index, double v) { return replace(index, v); }
	public DbxList set(int index, String v) { return replace(index, v); }
	public DbxList set(int index, Date v) { return replace(index, new Date(v.getTime())); }
	public DbxList set(int index, long v) { return replace(index, v); }

	public boolean getBoolean(int index) { return (Boolean) get(index, Boolean.class); }
	public byte[] getBytes(int index) { return ((byte[]) get(index, byte[].class)).clone(); }
	public double getDouble(int index) { return (Double) get(index, Double.class); }
	public String getString(int index) { return (String) get(index, String.class); }
	public Date getDate(int index) { return new Date(((Date) get(index, Date.class)).getTime()); }
	public long getLong(int index) { return (Long) get(index, Long.class); }

	public DbxFields.AtomType getType(int index) {
		check(index);
		return typeOf(items.get(index));
	}

	public DbxList move(int from, int to) {
		changing();
		check(from);
		check(to);
		items.add(to, items.remove(from));
		return this;
	}

	public DbxList remove(int index) {
		changing();
		check(index);
		items.remove(index);
		return this;
	}

	public void clear() {
		changing();
		items.clear();
	}

	public int size() {
		return items.size();
	}

	public boolean isEmpty() {
		return items.isEmpty();
	}

	@Override
	public boolean equals(Object o) {
		if (!(o instanceof DbxList) || ((DbxList) o).items.size() != items.size())
			return false;
		for (int i = 0; i < items.size(); i++) {
			Object a = items.get(i), b = ((DbxList) o).items.get(i);
			if (a instanceof byte[] ? !(b instanceof byte[] && java.util.Arrays.equals((byte[]) a, (byte[]) b)) : !a.equals(b))
				return false;
		}
		return true;
	}

	@Override
	public int hashCode() {
		return items.size();
	}
}
