// Stands in for the sync SDK's com.dropbox.sync.android.DbxPath: an absolute, case-insensitive
// path in the user's store ("/" is the root).
package com.dropbox.sync.android;

public final class DbxPath implements Comparable<DbxPath> {
	public static final DbxPath ROOT = new DbxPath("/");

	private final String path;

	public DbxPath(String path) {
		if (path == null || !path.startsWith("/") || path.contains("//") || path.contains("\\")
				|| (path.length() > 1 && path.endsWith("/")))
			throw new InvalidPathException("Invalid path: " + path);
		for (String part : path.substring(1).split("/"))
			if (part.equals(".") || part.equals(".."))
				throw new InvalidPathException("Invalid path: " + path);
		this.path = path;
	}

	public DbxPath(DbxPath parent, String child) {
		this(parent.path.equals("/") ? "/" + child : parent.path + "/" + child);
	}

	public String getName() {
		return path.substring(path.lastIndexOf('/') + 1);
	}

	public DbxPath getParent() {
		if (path.equals("/"))
			return null;
		int slash = path.lastIndexOf('/');
		return slash == 0 ? ROOT : new DbxPath(path.substring(0, slash));
	}

	public DbxPath getChild(String name) {
		return new DbxPath(this, name);
	}

	public boolean isDescendantOf(DbxPath other) {
		String key = key(), parent = other.key();
		return parent.equals("/") ? key.length() > 1 : key.startsWith(parent + "/");
	}

	public boolean isSameOrDescendantOf(DbxPath other) {
		return equals(other) || isDescendantOf(other);
	}

	public int compareTo(DbxPath other) {
		return key().compareTo(other.key());
	}

	public String log() {
		return path;
	}

	/** The relative file name under a store folder. */
	String relative() {
		return path.substring(1);
	}

	private String key() {
		return path.toLowerCase(java.util.Locale.ROOT);
	}

	@Override
	public boolean equals(Object o) {
		return o instanceof DbxPath && ((DbxPath) o).key().equals(key());
	}

	@Override
	public int hashCode() {
		return key().hashCode();
	}

	@Override
	public String toString() {
		return path;
	}

	public static class InvalidPathException extends DbxRuntimeException.IllegalArgument {
		private static final long serialVersionUID = 1L;

		public InvalidPathException(String message) {
			super(message);
		}
	}
}
