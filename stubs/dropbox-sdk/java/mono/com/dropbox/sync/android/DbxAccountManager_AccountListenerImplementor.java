// Stands in for the Java callable wrapper the Xamarin.Android build generates for the binding's
// DbxAccountManager.AccountListener implementor: Java calls reach C# through the native n_onLinkedAccountChange, which the
// Mono.Android stand-in binds when the C# implementor is created.
package mono.com.dropbox.sync.android;

import com.dropbox.sync.android.*;

public class DbxAccountManager_AccountListenerImplementor implements DbxAccountManager.AccountListener {
	public void onLinkedAccountChange(DbxAccountManager p0, DbxAccount p1) {
		n_onLinkedAccountChange(p0, p1);
	}

	private native void n_onLinkedAccountChange(DbxAccountManager p0, DbxAccount p1);
}
