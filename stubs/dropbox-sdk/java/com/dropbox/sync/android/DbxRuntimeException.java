// Stands in for the sync SDK's com.dropbox.sync.android.DbxRuntimeException: the unchecked errors
// (bad arguments, closed or shut-down objects, wrong field types), one nested subclass per kind.
package com.dropbox.sync.android;

public class DbxRuntimeException extends RuntimeException implements DbxThrowable {
	private static final long serialVersionUID = 1L;

	public DbxRuntimeException(String message) {
		super(message);
	}

	public void rethrow() {
		throw this;
	}

	public static class AccessDenied extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public AccessDenied(String message) {
			super(message);
		}
	}

	public static class BadIndex extends IllegalArgument {
		private static final long serialVersionUID = 1L;

		public BadIndex(String message) {
			super(message);
		}
	}

	public static class BadState extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public BadState(String message) {
			super(message);
		}
	}

	public static class BadType extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public BadType(String message) {
			super(message);
		}
	}

	public static class Cache extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public Cache(String message) {
			super(message);
		}
	}

	public static class Closed extends BadState {
		private static final long serialVersionUID = 1L;

		public Closed(String message) {
			super(message);
		}
	}

	public static class Deleted extends BadState {
		private static final long serialVersionUID = 1L;

		public Deleted(String message) {
			super(message);
		}
	}

	public static class IllegalArgument extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public IllegalArgument(String message) {
			super(message);
		}
	}

	public static class Internal extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public Internal(String message) {
			super(message);
		}
	}

	public static class Memory extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public Memory(String message) {
			super(message);
		}
	}

	public static class NotCached extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public NotCached(String message) {
			super(message);
		}
	}

	public static class Shutdown extends BadState {
		private static final long serialVersionUID = 1L;

		public Shutdown(String message) {
			super(message);
		}
	}

	public static class SizeLimit extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public SizeLimit(String message) {
			super(message);
		}
	}

	public static class System extends DbxRuntimeException {
		private static final long serialVersionUID = 1L;

		public System(String message) {
			super(message);
		}
	}
}
