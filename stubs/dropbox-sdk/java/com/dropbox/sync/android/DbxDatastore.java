// Stands in for the sync SDK's com.dropbox.sync.android.DbxDatastore: the tables of one datastore,
// read from its file when opened; sync and close write them back.
package com.dropbox.sync.android;

import java.io.File;
import java.io.FileInputStream;
import java.io.FileOutputStream;
import java.io.IOException;
import java.io.ObjectInputStream;
import java.io.ObjectOutputStream;
import java.util.LinkedHashMap;
import java.util.Map;

public class DbxDatastore {
	private final DbxDatastoreManager manager;
	private final String id;
	final Map<String, DbxTable> tables = new LinkedHashMap<String, DbxTable>();
	private boolean open = true;

	@SuppressWarnings("unchecked")
	DbxDatastore(DbxDatastoreManager manager, String id) throws DbxException {
		this.manager = manager;
		this.id = id;
		File f = manager.file(id);
		if (!f.exists())
			return;
		try (ObjectInputStream in = new ObjectInputStream(new FileInputStream(f))) {
			Map<String, Map<String, Map<String, Object>>> data = (Map<String, Map<String, Map<String, Object>>>) in.readObject();
			for (Map.Entry<String, Map<String, Map<String, Object>>> t : data.entrySet()) {
				DbxTable table = getTable(t.getKey());
				for (Map.Entry<String, Map<String, Object>> r : t.getValue().entrySet())
					table.records.put(r.getKey(), new DbxRecord(table, r.getKey(), DbxFields.fromStored(r.getValue())));
			}
		} catch (IOException | ClassNotFoundException e) {
			throw new DbxException.FileIO(e.toString());
		}
	}

	void checkOpen() {
		if (!open)
			throw new DbxRuntimeException.Closed("The datastore is closed: " + id);
	}

	public String getId() {
		return id;
	}

	public DbxTable getTable(String tableId) {
		checkOpen();
		if (!DbxTable.isValidId(tableId))
			throw new DbxRuntimeException.IllegalArgument("Invalid table id: " + tableId);
		DbxTable t = tables.get(tableId);
		if (t == null)
			tables.put(tableId, t = new DbxTable(this, tableId));
		return t;
	}

	public synchronized void sync() throws DbxException {
		checkOpen();
		Map<String, Map<String, Map<String, Object>>> data = new LinkedHashMap<String, Map<String, Map<String, Object>>>();
		for (DbxTable t : tables.values()) {
			Map<String, Map<String, Object>> records = new LinkedHashMap<String, Map<String, Object>>();
			for (DbxRecord r : t.records.values())
				if (!r.isDeleted())
					records.put(r.getId(), r.toStored());
			data.put(t.getId(), records);
		}
		try (ObjectOutputStream out = new ObjectOutputStream(new FileOutputStream(manager.file(id)))) {
			out.writeObject(data);
		} catch (IOException e) {
			throw new DbxException.FileIO(e.toString());
		}
	}

	public synchronized void close() {
		if (!open)
			return;
		try {
			sync();
		} catch (DbxException e) {
			throw new DbxRuntimeException.System(e.getMessage());
		}
		open = false;
		manager.closed(id);
	}

	public enum Role { OWNER, EDITOR, VIEWER, NONE }
}
