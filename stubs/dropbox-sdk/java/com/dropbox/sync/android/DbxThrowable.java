// Stands in for the sync SDK's com.dropbox.sync.android.DbxThrowable, the common face of its errors.
package com.dropbox.sync.android;

public interface DbxThrowable {
	Throwable getCause();

	String getMessage();

	void rethrow() throws Exception;
}
