// Stands in for the sync SDK's com.dropbox.sync.android.DbxAccountManager: one per app key, it
// links accounts through DbxAuthActivity (no real sign-in: a local account is made) and keeps the
// linked user ids in a file of the store folder, the system property dropbox.sync.root (default:
// java.io.tmpdir/dropbox-sync).
package com.dropbox.sync.android;

import android.app.Activity;
import android.content.Context;
import java.io.File;
import java.io.IOException;
import java.nio.charset.StandardCharsets;
import java.nio.file.Files;
import java.util.ArrayList;
import java.util.List;
import java.util.concurrent.CopyOnWriteArrayList;

public class DbxAccountManager {
	public static final String SDK_VERSION_NAME = "3.1.2";

	private static DbxAccountManager instance;

	final String appKey;
	private final List<DbxAccount> accounts = new ArrayList<DbxAccount>();
	private final List<AccountListener> listeners = new CopyOnWriteArrayList<AccountListener>();

	private DbxAccountManager(String appKey) {
		this.appKey = appKey;
		File file = accountsFile();
		if (file.exists()) {
			try {
				for (String line : Files.readAllLines(file.toPath(), StandardCharsets.UTF_8))
					if (!line.isEmpty())
						accounts.add(new DbxAccount(this, line));
			} catch (IOException e) {
				throw new DbxRuntimeException.System(e.toString());
			}
		}
	}

	/** The folder that stands for the remote store and the device's cache. */
	static File root() {
		return new File(System.getProperty("dropbox.sync.root", new File(System.getProperty("java.io.tmpdir"), "dropbox-sync").getPath()));
	}

	private File accountsFile() {
		return new File(new File(root(), "apps"), appKey + ".accounts");
	}

	public static synchronized DbxAccountManager getInstance(Context context, String appKey, String appSecret) {
		if (context == null || appKey == null || appSecret == null)
			throw new DbxRuntimeException.IllegalArgument("context, app key and secret are required");
		if (instance == null)
			instance = new DbxAccountManager(appKey);
		else if (!instance.appKey.equals(appKey))
			throw new ConfigurationMismatchException("An account manager exists for app key " + instance.appKey);
		return instance;
	}

	public void startLink(Activity activity, int requestCode) {
		new DbxAuthActivity().link(this);
	}

	public void startLink(android.app.Fragment fragment, int requestCode) {
		new DbxAuthActivity().link(this);
	}

	public void startLinkFromSupportFragment(android.support.v4.app.Fragment fragment, int requestCode) {
		new DbxAuthActivity().link(this);
	}

	/** Called by the auth activity once the user is signed in. */
	synchronized DbxAccount linked(String userId) {
		DbxAccount account = new DbxAccount(this, userId);
		accounts.add(account);
		save();
		for (AccountListener l : listeners)
			l.onLinkedAccountChange(this, account);
		return account;
	}

	synchronized void unlinked(DbxAccount account) {
		accounts.remove(account);
		save();
		for (AccountListener l : listeners)
			l.onLinkedAccountChange(this, account);
	}

	private void save() {
		StringBuilder text = new StringBuilder();
		for (DbxAccount a : accounts)
			text.append(a.getUserId()).append('\n');
		try {
			File file = accountsFile();
			file.getParentFile().mkdirs();
			Files.write(file.toPath(), text.toString().getBytes(StandardCharsets.UTF_8));
		} catch (IOException e) {
			throw new DbxRuntimeException.System(e.toString());
		}
	}

	public synchronized boolean hasLinkedAccount() {
		return !accounts.isEmpty();
	}

	public synchronized DbxAccount getLinkedAccount() {
		return accounts.isEmpty() ? null : accounts.get(0);
	}

	public synchronized List<DbxAccount> getLinkedAccounts() {
		return new ArrayList<DbxAccount>(accounts);
	}

	public void unlink() {
		for (DbxAccount a : getLinkedAccounts())
			a.unlink();
	}

	public void addListener(AccountListener listener) {
		listeners.add(listener);
	}

	public void removeListener(AccountListener listener) {
		listeners.remove(listener);
	}

	public interface AccountListener {
		void onLinkedAccountChange(DbxAccountManager manager, DbxAccount account);
	}

	public static class AppConfigStrings {
	}

	public static class ConfigurationMismatchException extends DbxRuntimeException.IllegalArgument {
		private static final long serialVersionUID = 1L;

		public ConfigurationMismatchException(String message) {
			super(message);
		}
	}
}
