// Stands in for the sync SDK's com.dropbox.sync.android.DbxSyncStatus: what a file system is syncing.
package com.dropbox.sync.android;

public final class DbxSyncStatus {
	public boolean isSyncActive;
	public OperationStatus download = new OperationStatus(false);
	public OperationStatus upload;
	public OperationStatus metadata = new OperationStatus(false);

	DbxSyncStatus(boolean uploading) {
		isSyncActive = uploading;
		upload = new OperationStatus(uploading);
	}

	public boolean anyInProgress() {
		return download.inProgress || upload.inProgress || metadata.inProgress;
	}

	public DbxThrowable anyFailure() {
		return download.failure != null ? download.failure : upload.failure != null ? upload.failure : metadata.failure;
	}

	public static final class OperationStatus {
		public boolean inProgress;
		public DbxThrowable failure;

		OperationStatus(boolean inProgress) {
			this.inProgress = inProgress;
		}
	}
}
