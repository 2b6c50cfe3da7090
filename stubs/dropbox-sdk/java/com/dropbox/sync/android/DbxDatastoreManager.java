// Stands in for the sync SDK's com.dropbox.sync.android.DbxDatastoreManager: the datastores of an
// account (or the local ones) are files <root>/datastores/<user id or "local">/<id>.ds.
package com.dropbox.sync.android;

import java.io.File;
import java.util.Date;
import java.util.HashMap;
import java.util.HashSet;
import java.util.List;
import java.util.Map;
import java.util.Set;
import java.util.concurrent.CopyOnWriteArrayList;

public class DbxDatastoreManager extends CoreClient {
	public static final String DEFAULT_DATASTORE_ID = "default";

	private static final Map<String, DbxDatastoreManager> managers = new HashMap<String, DbxDatastoreManager>();

	final File folder;
	private final Map<String, DbxDatastore> open = new HashMap<String, DbxDatastore>();
	private final List<ListListener> listeners = new CopyOnWriteArrayList<ListListener>();

	private DbxDatastoreManager(DbxAccount account, String owner) {
		super(account, owner, new Factory());
		folder = new File(new File(DbxAccountManager.root(), "datastores"), owner);
		folder.mkdirs();
	}

	private static synchronized DbxDatastoreManager get(DbxAccount account, String owner) {
		DbxDatastoreManager m = managers.get(owner);
		if (m == null || m.shutDown)
			managers.put(owner, m = new DbxDatastoreManager(account, owner));
		return m;
	}

	public static DbxDatastoreManager forAccount(DbxAccount account) throws DbxException.Unauthorized {
		if (account == null || !account.isLinked())
			throw new DbxException.Unauthorized("The account is not linked.");
		return get(account, account.getUserId());
	}

	public static DbxDatastoreManager localManager(DbxAccountManager accountManager) {
		return get(null, "local");
	}

	public DbxDatastoreManager migrateToAccount(DbxAccount account) throws DbxException {
		checkOpen();
		DbxDatastoreManager target = forAccount(account);
		for (File f : folder.listFiles())
			if (!f.renameTo(new File(target.folder, f.getName())))
				throw new DbxException.FileIO("Cannot migrate " + f.getName());
		shutDown();
		target.listChanged();
		return target;
	}

	public DbxAccount getAccount() {
		return account;
	}

	public boolean isLocal() {
		return account == null;
	}

	public synchronized boolean isShutDown() {
		return shutDown;
	}

	public synchronized void shutDown() {
		for (DbxDatastore ds : open.values().toArray(new DbxDatastore[0]))
			ds.close();
		shutDown = true;
	}

	File file(String id) {
		return new File(folder, id + ".ds");
	}

	public DbxDatastore openDefaultDatastore() throws DbxException {
		return openOrCreateDatastore(DEFAULT_DATASTORE_ID);
	}

	public synchronized DbxDatastore openDatastore(String id) throws DbxException {
		checkOpen();
		if (!file(id).exists())
			throw new DbxException.NotFound("No datastore " + id);
		return opened(id);
	}

	public DbxDatastore openOrCreateDatastore(String id) throws DbxException {
		boolean created;
		DbxDatastore ds;
		synchronized (this) {
			checkOpen();
			if (!id.matches("[a-z0-9_.\\-]{1,64}"))
				throw new DbxRuntimeException.IllegalArgument("Invalid datastore id: " + id);
			created = !file(id).exists();
			ds = opened(id);
			if (created)
				ds.sync();
		}
		if (created)
			listChanged();
		return ds;
	}

	public DbxDatastore createDatastore() throws DbxException {
		return openOrCreateDatastore(Long.toHexString(System.nanoTime()) + Integer.toHexString(open.size()));
	}

	private DbxDatastore opened(String id) throws DbxException {
		if (open.containsKey(id))
			throw new DbxException.AlreadyOpen("The datastore is open: " + id);
		DbxDatastore ds = new DbxDatastore(this, id);
		open.put(id, ds);
		return ds;
	}

	synchronized void closed(String id) {
		open.remove(id);
	}

	public void deleteDatastore(String id) throws DbxException {
		synchronized (this) {
			checkOpen();
			if (open.containsKey(id))
				throw new DbxException.AlreadyOpen("The datastore is open: " + id);
			if (!file(id).delete())
				throw new DbxException.NotFound("No datastore " + id);
		}
		listChanged();
	}

	public void uncacheDatastore(String id) throws DbxException {
		checkOpen();
	}

	public Set<DbxDatastoreInfo> listDatastores() throws DbxException {
		return new HashSet<DbxDatastoreInfo>(listDatastoreInfo().values());
	}

	public synchronized Map<String, DbxDatastoreInfo> listDatastoreInfo() throws DbxException {
		checkOpen();
		Map<String, DbxDatastoreInfo> result = new HashMap<String, DbxDatastoreInfo>();
		for (String name : folder.list())
			if (name.endsWith(".ds")) {
				String id = name.substring(0, name.length() - 3);
				result.put(id, new DbxDatastoreInfo(id, null, new Date(file(id).lastModified()), DbxDatastore.Role.OWNER));
			}
		return result;
	}

	void listChanged() {
		for (ListListener l : listeners)
			l.onDatastoreListChange(this);
	}

	public void addListListener(ListListener listener) {
		listeners.add(listener);
	}

	public void removeListListener(ListListener listener) {
		listeners.remove(listener);
	}

	public interface ListListener {
		void onDatastoreListChange(DbxDatastoreManager manager);
	}

	public static class Factory extends CoreClient.Factory {
		public String getCacheDirTag() {
			return "datastores";
		}
	}
}
