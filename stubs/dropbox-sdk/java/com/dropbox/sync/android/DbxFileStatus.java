// Stands in for the sync SDK's com.dropbox.sync.android.DbxFileStatus: where a file's contents stand.
package com.dropbox.sync.android;

public final class DbxFileStatus {
	public long bytesTotal;
	public long bytesTransferred;
	public DbxThrowable failure;
	public boolean isCached;
	public boolean isLatest;
	public PendingOperation pending;

	DbxFileStatus(long bytesTotal, long bytesTransferred, boolean isCached, boolean isLatest, PendingOperation pending) {
		this.bytesTotal = bytesTotal;
		this.bytesTransferred = bytesTransferred;
		this.isCached = isCached;
		this.isLatest = isLatest;
		this.pending = pending;
	}

	public enum PendingOperation { NONE, UPLOAD, DOWNLOAD }
}
