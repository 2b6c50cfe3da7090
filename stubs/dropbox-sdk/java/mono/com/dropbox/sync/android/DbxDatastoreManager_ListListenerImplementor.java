// Stands in for the Java callable wrapper the Xamarin.Android build generates for the binding's
// DbxDatastoreManager.ListListener implementor: Java calls reach C# through the native n_onDatastoreListChange, which the
// Mono.Android stand-in binds when the C# implementor is created.
package mono.com.dropbox.sync.android;

import com.dropbox.sync.android.*;

public class DbxDatastoreManager_ListListenerImplementor implements DbxDatastoreManager.ListListener {
	public void onDatastoreListChange(DbxDatastoreManager p0) {
		n_onDatastoreListChange(p0);
	}

	private native void n_onDatastoreListChange(DbxDatastoreManager p0);
}
