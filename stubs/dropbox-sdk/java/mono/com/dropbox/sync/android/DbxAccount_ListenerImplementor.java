// Stands in for the Java callable wrapper the Xamarin.Android build generates for the binding's
// DbxAccount.Listener implementor: Java calls reach C# through the native n_onAccountChange, which the
// Mono.Android stand-in binds when the C# implementor is created.
package mono.com.dropbox.sync.android;

import com.dropbox.sync.android.*;

public class DbxAccount_ListenerImplementor implements DbxAccount.Listener {
	public void onAccountChange(DbxAccount p0) {
		n_onAccountChange(p0);
	}

	private native void n_onAccountChange(DbxAccount p0);
}
