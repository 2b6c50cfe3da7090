// Stands in for the Java callable wrapper the Xamarin.Android build generates for the binding's
// DbxFileSystem.SyncStatusListener implementor: Java calls reach C# through the native n_onSyncStatusChange, which the
// Mono.Android stand-in binds when the C# implementor is created.
package mono.com.dropbox.sync.android;

import com.dropbox.sync.android.*;

public class DbxFileSystem_SyncStatusListenerImplementor implements DbxFileSystem.SyncStatusListener {
	public void onSyncStatusChange(DbxFileSystem p0) {
		n_onSyncStatusChange(p0);
	}

	private native void n_onSyncStatusChange(DbxFileSystem p0);
}
