// Stands in for the sync SDK's com.dropbox.sync.android.DbxFile: an open file of a DbxFileSystem.
// Reads see the newest contents; a write becomes a pending upload that syncNowAndWait sends.
package com.dropbox.sync.android;

import java.io.File;
import java.io.FileInputStream;
import java.io.FileOutputStream;
import java.io.IOException;
import java.nio.charset.StandardCharsets;
import java.nio.file.Files;
import java.nio.file.StandardCopyOption;

public class DbxFile {
	private final DbxFileSystem fs;
	private DbxPath path;
	private boolean open = true;

	DbxFile(DbxFileSystem fs, DbxPath path) {
		this.fs = fs;
		this.path = path;
	}

	private void checkOpen() {
		if (!open)
			throw new DbxRuntimeException.Closed("The file is closed: " + path);
	}

	public DbxPath getPath() {
		return path;
	}

	public DbxFileInfo getInfo() throws DbxException {
		checkOpen();
		return fs.getFileInfo(path);
	}

	public DbxFileStatus getSyncStatus() throws DbxException {
		checkOpen();
		boolean upload;
		synchronized (fs) {
			upload = fs.pending.containsKey(path);
		}
		long size = fs.contents(path).length();
		return new DbxFileStatus(size, upload ? 0 : size, true, true,
				upload ? DbxFileStatus.PendingOperation.UPLOAD : DbxFileStatus.PendingOperation.NONE);
	}

	public String readString() throws IOException {
		checkOpen();
		File f = fs.contents(path);
		if (!f.exists())
			throw new DbxException.NotFound("Not found: " + path);
		return new String(Files.readAllBytes(f.toPath()), StandardCharsets.UTF_8);
	}

	public void writeString(String data) throws IOException {
		checkOpen();
		Files.write(fs.pendingFile(path).toPath(), data.getBytes(StandardCharsets.UTF_8));
		fs.pathChanged(path);
	}

	public void writeFromExistingFile(File existing, boolean shouldSteal) throws IOException {
		checkOpen();
		File target = fs.pendingFile(path);
		if (shouldSteal)
			Files.move(existing.toPath(), target.toPath(), StandardCopyOption.REPLACE_EXISTING);
		else
			Files.copy(existing.toPath(), target.toPath(), StandardCopyOption.REPLACE_EXISTING);
		fs.pathChanged(path);
	}

	public void close() {
		open = false;
	}

	public static class StreamExclusionException extends DbxRuntimeException.BadState {
		private static final long serialVersionUID = 1L;

		public StreamExclusionException(String message) {
			super(message);
		}
	}

	public static class TrackedFileInputStream extends FileInputStream {
		TrackedFileInputStream(File file) throws IOException {
			super(file);
		}
	}

	public static class TrackedFileOutputStream extends FileOutputStream {
		TrackedFileOutputStream(File file) throws IOException {
			super(file);
		}
	}
}
