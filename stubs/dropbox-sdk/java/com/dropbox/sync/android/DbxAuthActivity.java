// Stands in for the sync SDK's com.dropbox.sync.android.DbxAuthActivity: where the device would show
// the sign-in, it links a new local account at once (no credentials are asked for or checked).
package com.dropbox.sync.android;

import android.app.Activity;

public class DbxAuthActivity extends Activity {
	void link(DbxAccountManager manager) {
		manager.linked("local-" + Long.toHexString(System.nanoTime()));
	}
}
