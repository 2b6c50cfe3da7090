// Stands in for the sync SDK's com.dropbox.sync.android.DbxTable: the records of one table of a
// datastore, found by id or by field values.
package com.dropbox.sync.android;

import java.util.ArrayList;
import java.util.Iterator;
import java.util.LinkedHashMap;
import java.util.List;
import java.util.Map;

public class DbxTable {
	private final DbxDatastore datastore;
	private final String id;
	final Map<String, DbxRecord> records = new LinkedHashMap<String, DbxRecord>();
	final Map<String, ResolutionRule> rules = new LinkedHashMap<String, ResolutionRule>();

	DbxTable(DbxDatastore datastore, String id) {
		this.datastore = datastore;
		this.id = id;
	}

	public static boolean isValidId(String id) {
		return id != null && id.matches("[A-Za-z0-9_\\-/.+=]{1,64}|:[A-Za-z0-9_\\-/.+=]{1,63}");
	}

	public DbxDatastore getDatastore() {
		return datastore;
	}

	public String getId() {
		return id;
	}

	public DbxRecord get(String recordId) {
		datastore.checkOpen();
		DbxRecord r = records.get(recordId);
		return r == null || r.isDeleted() ? null : r;
	}

	public DbxRecord getOrInsert(String recordId) {
		return getOrInsert(recordId, new DbxFields());
	}

	public DbxRecord getOrInsert(String recordId, DbxFields fields) {
		DbxRecord r = get(recordId);
		if (r != null)
			return r;
		if (!DbxRecord.isValidId(recordId))
			throw new DbxRuntimeException.IllegalArgument("Invalid record id: " + recordId);
		r = new DbxRecord(this, recordId, new DbxFields(fields).values);
		records.put(recordId, r);
		return r;
	}

	public DbxRecord insert() {
		return insert(new DbxFields());
	}

	public DbxRecord insert(DbxFields fields) {
		datastore.checkOpen();
		String recordId;
		do
			recordId = "r" + Long.toHexString(System.nanoTime());
		while (records.containsKey(recordId));
		return getOrInsert(recordId, fields);
	}

	public QueryResult query() {
		return query(new DbxFields());
	}

	/** The records whose fields hold all of the given values. */
	public QueryResult query(DbxFields fields) {
		datastore.checkOpen();
		List<DbxRecord> result = new ArrayList<DbxRecord>();
		for (DbxRecord r : records.values())
			if (!r.isDeleted() && r.matches(fields))
				result.add(r);
		return new QueryResult(result);
	}

	public void setResolutionRule(String fieldName, ResolutionRule rule) {
		datastore.checkOpen();
		rules.put(fieldName, rule);
	}

	public static final class QueryResult implements Iterable<DbxRecord> {
		private final List<DbxRecord> records;

		QueryResult(List<DbxRecord> records) {
			this.records = records;
		}

		public boolean hasResults() {
			return !records.isEmpty();
		}

		public List<DbxRecord> asList() {
			return new ArrayList<DbxRecord>(records);
		}

		public int count() {
			return records.size();
		}

		public Iterator<DbxRecord> iterator() {
			return asList().iterator();
		}
	}

	public enum ResolutionRule { LOCAL, REMOTE, MAX, MIN, SUM }
}
