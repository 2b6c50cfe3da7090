// Stands in for the sync SDK's com.dropbox.sync.android.CoreClient: the base of the file system and
// the datastore manager, holding the account and the cache folder its factory names.
package com.dropbox.sync.android;

import java.io.File;

public abstract class CoreClient {
	final DbxAccount account;
	final File cacheDir;
	boolean shutDown;

	CoreClient(DbxAccount account, String owner, Factory factory) {
		this.account = account;
		this.cacheDir = new File(new File(new File(DbxAccountManager.root(), "cache"), factory.getCacheDirTag()), owner);
	}

	void checkOpen() {
		if (shutDown)
			throw new DbxRuntimeException.Shutdown("The client has been shut down.");
	}

	public abstract static class Factory {
		public abstract String getCacheDirTag();
	}
}
