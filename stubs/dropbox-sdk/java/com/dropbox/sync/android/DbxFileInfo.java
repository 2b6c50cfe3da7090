// Stands in for the sync SDK's com.dropbox.sync.android.DbxFileInfo: the metadata of a file or folder.
package com.dropbox.sync.android;

import java.util.Date;

public final class DbxFileInfo implements Comparable<DbxFileInfo> {
	public DbxPath path;
	public boolean isFolder;
	public long size;
	public Date modifiedTime;
	public String iconName;
	public boolean thumbExists;

	DbxFileInfo(DbxPath path, boolean isFolder, long size, Date modifiedTime) {
		this.path = path;
		this.isFolder = isFolder;
		this.size = size;
		this.modifiedTime = modifiedTime;
		this.iconName = isFolder ? "folder" : "file";
	}

	public int compareTo(DbxFileInfo other) {
		return path.compareTo(other.path);
	}
}
