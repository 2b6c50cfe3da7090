// Stands in for the sync SDK's com.dropbox.sync.android.DbxAccountInfo: the names of a user.
package com.dropbox.sync.android;

public final class DbxAccountInfo {
	public String displayName;
	public String userName;
	public String orgName;

	DbxAccountInfo(String displayName, String userName, String orgName) {
		this.displayName = displayName;
		this.userName = userName;
		this.orgName = orgName;
	}

	public static final class QuotaInfo {
	}
}
