// Stands in for Android's android.app.Fragment, which the SDK's signatures name (compile stub).
package android.app;

public class Fragment {
}
