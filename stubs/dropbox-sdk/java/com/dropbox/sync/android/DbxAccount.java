// Stands in for the sync SDK's com.dropbox.sync.android.DbxAccount: a linked user and its info.
package com.dropbox.sync.android;

import java.util.List;
import java.util.concurrent.CopyOnWriteArrayList;

public class DbxAccount {
	private final DbxAccountManager manager;
	private final String userId;
	private boolean linked = true;
	private final List<Listener> listeners = new CopyOnWriteArrayList<Listener>();

	DbxAccount(DbxAccountManager manager, String userId) {
		this.manager = manager;
		this.userId = userId;
	}

	public String getUserId() {
		return userId;
	}

	public synchronized boolean isLinked() {
		return linked;
	}

	public DbxAccountInfo getAccountInfo() {
		String user = System.getProperty("user.name");
		return new DbxAccountInfo(user, user + "@" + userId, null);
	}

	public void unlink() {
		synchronized (this) {
			if (!linked)
				return;
			linked = false;
		}
		manager.unlinked(this);
		for (Listener l : listeners)
			l.onAccountChange(this);
	}

	public void addListener(Listener listener) {
		listeners.add(listener);
	}

	public void removeListener(Listener listener) {
		listeners.remove(listener);
	}

	public interface Listener {
		void onAccountChange(DbxAccount account);
	}

	public static class ObsoleteDataException extends DbxException.Unauthorized {
		private static final long serialVersionUID = 1L;

		public ObsoleteDataException(String message) {
			super(message);
		}
	}
}
