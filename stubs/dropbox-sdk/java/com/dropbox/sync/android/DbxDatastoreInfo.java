// Stands in for the sync SDK's com.dropbox.sync.android.DbxDatastoreInfo: what a datastore list shows.
package com.dropbox.sync.android;

import java.util.Date;

public final class DbxDatastoreInfo {
	public String id;
	public String title;
	public Date mtime;
	public DbxDatastore.Role role;

	DbxDatastoreInfo(String id, String title, Date mtime, DbxDatastore.Role role) {
		this.id = id;
		this.title = title;
		this.mtime = mtime;
		this.role = role;
	}

	public boolean isShareable() {
		return !DbxDatastoreManager.DEFAULT_DATASTORE_ID.equals(id);
	}

	public boolean isWritable() {
		return role == DbxDatastore.Role.OWNER || role == DbxDatastore.Role.EDITOR;
	}
}
