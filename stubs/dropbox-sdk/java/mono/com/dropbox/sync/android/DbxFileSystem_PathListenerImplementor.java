// Stands in for the Java callable wrapper the Xamarin.Android build generates for the binding's
// DbxFileSystem.PathListener implementor: Java calls reach C# through the native n_onPathChange, which the
// Mono.Android stand-in binds when the C# implementor is created.
package mono.com.dropbox.sync.android;

import com.dropbox.sync.android.*;

public class DbxFileSystem_PathListenerImplementor implements DbxFileSystem.PathListener {
	public void onPathChange(DbxFileSystem p0, DbxPath p1, DbxFileSystem.PathListener.Mode p2) {
		n_onPathChange(p0, p1, p2);
	}

	private native void n_onPathChange(DbxFileSystem p0, DbxPath p1, DbxFileSystem.PathListener.Mode p2);
}
