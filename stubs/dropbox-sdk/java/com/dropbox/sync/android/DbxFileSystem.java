// Stands in for the sync SDK's com.dropbox.sync.android.DbxFileSystem: the account's folder
// <root>/files/<user id> is the remote store. Folders, moves and deletes reach it at once; file
// contents written through DbxFile wait in the cache folder as pending uploads until syncNowAndWait
// (or shutDown) sends them, which is what the file and sync status report.
package com.dropbox.sync.android;

import java.io.File;
import java.io.IOException;
import java.net.URL;
import java.nio.file.Files;
import java.nio.file.StandardCopyOption;
import java.util.ArrayList;
import java.util.Date;
import java.util.HashMap;
import java.util.LinkedHashMap;
import java.util.List;
import java.util.Map;
import java.util.concurrent.CopyOnWriteArrayList;

public class DbxFileSystem extends CoreClient {
	private static final Map<String, DbxFileSystem> systems = new HashMap<String, DbxFileSystem>();

	private final File remote;
	final Map<DbxPath, File> pending = new LinkedHashMap<DbxPath, File>();
	private final List<SyncStatusListener> syncListeners = new CopyOnWriteArrayList<SyncStatusListener>();
	private final List<Object[]> pathListeners = new CopyOnWriteArrayList<Object[]>();
	private boolean synced;
	private long maxFileCacheSize = 500L * 1024 * 1024;

	private DbxFileSystem(DbxAccount account) {
		super(account, account.getUserId(), new Factory());
		this.remote = new File(new File(DbxAccountManager.root(), "files"), account.getUserId());
		remote.mkdirs();
	}

	public static synchronized DbxFileSystem forAccount(DbxAccount account) throws DbxException.Unauthorized {
		if (account == null || !account.isLinked())
			throw new DbxException.Unauthorized("The account is not linked.");
		DbxFileSystem fs = systems.get(account.getUserId());
		if (fs == null || fs.shutDown)
			systems.put(account.getUserId(), fs = new DbxFileSystem(account));
		return fs;
	}

	File remoteFile(DbxPath path) {
		return path.equals(DbxPath.ROOT) ? remote : new File(remote, path.relative());
	}

	public DbxAccount getAccount() {
		return account;
	}

	public synchronized boolean hasSynced() {
		return synced;
	}

	public synchronized boolean isShutDown() {
		return shutDown;
	}

	public synchronized long getFileCacheSize() {
		long size = 0;
		for (File f : pending.values())
			size += f.length();
		return size;
	}

	public synchronized long getMaxFileCacheSize() {
		return maxFileCacheSize;
	}

	public synchronized void setMaxFileCacheSize(long size) {
		maxFileCacheSize = size;
	}

	public synchronized DbxSyncStatus getSyncStatus() {
		checkOpen();
		return new DbxSyncStatus(!pending.isEmpty());
	}

	public synchronized void awaitFirstSync() throws DbxException {
		checkOpen();
		synced = true;
	}

	public void syncNowAndWait() throws DbxException {
		List<DbxPath> sent = new ArrayList<DbxPath>();
		synchronized (this) {
			checkOpen();
			for (Map.Entry<DbxPath, File> e : pending.entrySet()) {
				File target = remoteFile(e.getKey());
				if (!target.isFile())
					continue;
				try {
					Files.move(e.getValue().toPath(), target.toPath(), StandardCopyOption.REPLACE_EXISTING);
				} catch (IOException ex) {
					throw new DbxException.FileIO(ex.toString());
				}
				sent.add(e.getKey());
			}
			pending.clear();
			synced = true;
		}
		for (DbxPath p : sent)
			pathChanged(p);
		syncStatusChanged();
	}

	public synchronized void shutDown() {
		if (shutDown)
			return;
		try {
			syncNowAndWait();
		} catch (DbxException e) {
			throw new DbxRuntimeException.System(e.getMessage());
		}
		shutDown = true;
	}

	public DbxFileInfo getFileInfo(DbxPath path) throws DbxException {
		File f = existing(path);
		File contents = contents(path);
		return new DbxFileInfo(path, f.isDirectory(), f.isDirectory() ? 0 : contents.length(), new Date(contents.lastModified()));
	}

	public synchronized boolean exists(DbxPath path) throws DbxException {
		checkOpen();
		return remoteFile(path).exists();
	}

	public synchronized boolean isFile(DbxPath path) throws DbxException {
		return existing(path).isFile();
	}

	public synchronized boolean isFolder(DbxPath path) throws DbxException {
		return existing(path).isDirectory();
	}

	public List<DbxFileInfo> listFolder(DbxPath path) throws DbxException {
		File dir = existing(path);
		if (!dir.isDirectory())
			throw new DbxException.InvalidOperation("Not a folder: " + path);
		List<DbxFileInfo> result = new ArrayList<DbxFileInfo>();
		String[] names = dir.list();
		java.util.Arrays.sort(names);
		for (String name : names)
			result.add(getFileInfo(path.getChild(name)));
		return result;
	}

	public DbxFile create(DbxPath path) throws DbxException {
		synchronized (this) {
			File f = remoteFile(path);
			checkParent(path);
			if (f.exists())
				throw new DbxException.Exists("Already exists: " + path);
			try {
				f.createNewFile();
			} catch (IOException e) {
				throw new DbxException.FileIO(e.toString());
			}
		}
		pathChanged(path);
		return new DbxFile(this, path);
	}

	public synchronized DbxFile open(DbxPath path) throws DbxException {
		if (!existing(path).isFile())
			throw new DbxException.InvalidOperation("Not a file: " + path);
		return new DbxFile(this, path);
	}

	public DbxFile openThumbnail(DbxPath path, ThumbSize size, ThumbFormat format) throws DbxException {
		existing(path);
		throw new DbxException.NoThumb("The store makes no thumbnails: " + path);
	}

	public void createFolder(DbxPath path) throws DbxException {
		synchronized (this) {
			checkParent(path);
			File f = remoteFile(path);
			if (f.exists())
				throw new DbxException.Exists("Already exists: " + path);
			f.mkdir();
		}
		pathChanged(path);
	}

	public void delete(DbxPath path) throws DbxException {
		synchronized (this) {
			File f = existing(path);
			if (path.equals(DbxPath.ROOT))
				throw new DbxException.InvalidOperation("The root cannot be deleted.");
			for (DbxPath p : new ArrayList<DbxPath>(pending.keySet()))
				if (p.isSameOrDescendantOf(path))
					pending.remove(p).delete();
			deleteTree(f);
		}
		pathChanged(path);
	}

	private static void deleteTree(File f) {
		File[] children = f.listFiles();
		if (children != null)
			for (File c : children)
				deleteTree(c);
		f.delete();
	}

	public void move(DbxPath oldPath, DbxPath newPath) throws DbxException {
		synchronized (this) {
			File from = existing(oldPath);
			File to = remoteFile(newPath);
			checkParent(newPath);
			if (to.exists())
				throw new DbxException.Exists("Already exists: " + newPath);
			if (newPath.isDescendantOf(oldPath))
				throw new DbxException.InvalidOperation("Cannot move a folder into itself: " + newPath);
			if (!from.renameTo(to))
				throw new DbxException.FileIO("Move failed: " + oldPath);
			for (DbxPath p : new ArrayList<DbxPath>(pending.keySet()))
				if (p.isSameOrDescendantOf(oldPath))
					pending.put(new DbxPath(newPath + p.toString().substring(oldPath.toString().length())), pending.remove(p));
		}
		pathChanged(oldPath);
		pathChanged(newPath);
	}

	public URL fetchShareLink(DbxPath path, boolean shorten) throws DbxException {
		try {
			return existing(path).toURI().toURL();
		} catch (java.net.MalformedURLException e) {
			throw new DbxException.Request(e.toString());
		}
	}

	private synchronized File existing(DbxPath path) throws DbxException.NotFound {
		checkOpen();
		File f = remoteFile(path);
		if (!f.exists())
			throw new DbxException.NotFound("Not found: " + path);
		return f;
	}

	private void checkParent(DbxPath path) throws DbxException {
		checkOpen();
		DbxPath parent = path.getParent();
		if (parent == null)
			throw new DbxException.Exists("The root exists.");
		File p = remoteFile(parent);
		if (p.isFile())
			throw new DbxException.Parent("The parent is a file: " + parent);
		p.mkdirs();
	}

	/** The file holding the newest contents of path: the pending upload, else the store's. */
	synchronized File contents(DbxPath path) {
		File f = pending.get(path);
		return f != null ? f : remoteFile(path);
	}

	/** A pending upload of path, started from its current contents. */
	File pendingFile(DbxPath path) throws DbxException {
		synchronized (this) {
			File f = pending.get(path);
			if (f != null)
				return f;
			f = new File(cacheDir, Long.toHexString(System.nanoTime()));
			cacheDir.mkdirs();
			try {
				Files.copy(remoteFile(path).toPath(), f.toPath());
			} catch (IOException e) {
				throw new DbxException.FileIO(e.toString());
			}
			pending.put(path, f);
		}
		syncStatusChanged();
		return pending.get(path);
	}

	void syncStatusChanged() {
		for (SyncStatusListener l : syncListeners)
			l.onSyncStatusChange(this);
	}

	void pathChanged(DbxPath changed) {
		for (Object[] entry : pathListeners) {
			DbxPath watched = (DbxPath) entry[1];
			PathListener.Mode mode = (PathListener.Mode) entry[2];
			boolean hit = changed.equals(watched)
					|| (mode == PathListener.Mode.PATH_OR_CHILD && watched.equals(changed.getParent()))
					|| (mode == PathListener.Mode.PATH_OR_DESCENDANT && changed.isDescendantOf(watched));
			if (hit)
				((PathListener) entry[0]).onPathChange(this, watched, mode);
		}
	}

	public void addPathListener(PathListener listener, DbxPath path, PathListener.Mode mode) {
		pathListeners.add(new Object[] { listener, path, mode });
	}

	public void removePathListener(PathListener listener, DbxPath path, PathListener.Mode mode) {
		for (Object[] entry : pathListeners)
			if (entry[0] == listener && entry[1].equals(path) && entry[2] == mode)
				pathListeners.remove(entry);
	}

	public void removePathListenerForAll(PathListener listener) {
		for (Object[] entry : pathListeners)
			if (entry[0] == listener)
				pathListeners.remove(entry);
	}

	public void addSyncStatusListener(SyncStatusListener listener) {
		syncListeners.add(listener);
	}

	public void removeSyncStatusListener(SyncStatusListener listener) {
		syncListeners.remove(listener);
	}

	public interface PathListener {
		void onPathChange(DbxFileSystem fs, DbxPath registeredPath, Mode registeredMode);

		enum Mode { PATH_ONLY, PATH_OR_CHILD, PATH_OR_DESCENDANT }
	}

	public interface SyncStatusListener {
		void onSyncStatusChange(DbxFileSystem fs);
	}

	public enum ThumbSize { XS, S, M, L, XL }

	public enum ThumbFormat { JPG, PNG }

	public enum CreatePref { CREATE_NEW, OPEN_EXISTING, OPEN_OR_CREATE }

	public enum RevPref { PREFER_CACHED, PREFER_LATEST }

	public static class Factory extends CoreClient.Factory {
		public String getCacheDirTag() {
			return "files";
		}
	}

	public static class ChooserFactory extends CoreClient.Factory {
		public String getCacheDirTag() {
			return "chooser";
		}
	}
}
