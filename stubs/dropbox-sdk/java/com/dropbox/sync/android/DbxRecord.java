// Stands in for the sync SDK's com.dropbox.sync.android.DbxRecord: one record of a table, a set of
// fields with an id.
package com.dropbox.sync.android;

import java.util.Map;

public class DbxRecord extends DbxFields {
	public static final long BASE_RECORD_SIZE = 100;
	public static final long RECORD_SIZE_LIMIT = 100 * 1024;

	private final DbxTable table;
	private final String id;
	private boolean deleted;

	DbxRecord(DbxTable table, String id, Map<String, Object> values) {
		this.table = table;
		this.id = id;
		this.values.putAll(values);
	}

	public static boolean isValidId(String id) {
		return DbxTable.isValidId(id);
	}

	public String getId() {
		return id;
	}

	public boolean isDeleted() {
		return deleted;
	}

	public DbxTable getTable() {
		return table;
	}

	public long getSize() {
		return BASE_RECORD_SIZE + fieldsSize();
	}

	public void deleteRecord() {
		table.getDatastore().checkOpen();
		deleted = true;
		table.records.remove(id);
	}

	@Override
	void changing() {
		table.getDatastore().checkOpen();
		if (deleted)
			throw new DbxRuntimeException.Deleted("The record is deleted: " + id);
	}
}
