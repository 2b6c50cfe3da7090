// Stands in for the sync SDK's com.dropbox.sync.android.DbxException: the checked errors of the
// file system, datastores and accounts, one nested subclass per kind.
package com.dropbox.sync.android;

import java.io.IOException;

public class DbxException extends IOException implements DbxThrowable {
	private static final long serialVersionUID = 1L;

	public DbxException(String message) {
		super(message);
	}

	public void rethrow() throws DbxException {
		throw this;
	}

	public static class AlreadyOpen extends InvalidOperation {
		private static final long serialVersionUID = 1L;

		public AlreadyOpen(String message) {
			super(message);
		}
	}

	public static class Cancelled extends DbxException {
		private static final long serialVersionUID = 1L;

		public Cancelled(String message) {
			super(message);
		}
	}

	public static class Disallowed extends InvalidOperation {
		private static final long serialVersionUID = 1L;

		public Disallowed(String message) {
			super(message);
		}
	}

	public static class DiskSpace extends DbxException {
		private static final long serialVersionUID = 1L;

		public DiskSpace(String message) {
			super(message);
		}
	}

	public static class Exists extends InvalidOperation {
		private static final long serialVersionUID = 1L;

		public Exists(String message) {
			super(message);
		}
	}

	public static class FileIO extends DbxException {
		private static final long serialVersionUID = 1L;

		public FileIO(String message) {
			super(message);
		}
	}

	public static class Interrupted extends Cancelled {
		private static final long serialVersionUID = 1L;

		public Interrupted(String message) {
			super(message);
		}
	}

	public static class InvalidOperation extends DbxException {
		private static final long serialVersionUID = 1L;

		public InvalidOperation(String message) {
			super(message);
		}
	}

	public static class Network extends DbxException {
		private static final long serialVersionUID = 1L;

		public Network(String message) {
			super(message);
		}
	}

	public static class NetworkConnection extends Network {
		private static final long serialVersionUID = 1L;

		public NetworkConnection(String message) {
			super(message);
		}
	}

	public static class NetworkTimeout extends Network {
		private static final long serialVersionUID = 1L;

		public NetworkTimeout(String message) {
			super(message);
		}
	}

	public static class NoThumb extends InvalidOperation {
		private static final long serialVersionUID = 1L;

		public NoThumb(String message) {
			super(message);
		}
	}

	public static class NotFound extends InvalidOperation {
		private static final long serialVersionUID = 1L;

		public NotFound(String message) {
			super(message);
		}
	}

	public static class PackageManagerOperationFailedException extends DbxException {
		private static final long serialVersionUID = 1L;

		public PackageManagerOperationFailedException(String message) {
			super(message);
		}
	}

	public static class Parent extends InvalidOperation {
		private static final long serialVersionUID = 1L;

		public Parent(String message) {
			super(message);
		}
	}

	public static class Quota extends DbxException {
		private static final long serialVersionUID = 1L;

		public Quota(String message) {
			super(message);
		}
	}

	public static class ReadOnly extends Disallowed {
		private static final long serialVersionUID = 1L;

		public ReadOnly(String message) {
			super(message);
		}
	}

	public static class Request extends Server {
		private static final long serialVersionUID = 1L;

		public Request(String message) {
			super(message);
		}
	}

	public static class Response extends Server {
		private static final long serialVersionUID = 1L;

		public Response(String message) {
			super(message);
		}
	}

	public static class RetryLater extends Server {
		private static final long serialVersionUID = 1L;

		public RetryLater(String message) {
			super(message);
		}
	}

	public static class Server extends DbxException {
		private static final long serialVersionUID = 1L;

		public Server(String message) {
			super(message);
		}
	}

	public static class Ssl extends Network {
		private static final long serialVersionUID = 1L;

		public Ssl(String message) {
			super(message);
		}
	}

	public static class Unauthorized extends DbxException {
		private static final long serialVersionUID = 1L;

		public Unauthorized(String message) {
			super(message);
		}
	}
}
