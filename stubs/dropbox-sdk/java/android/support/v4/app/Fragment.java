// Stands in for the support library's android.support.v4.app.Fragment, which the SDK's signatures name (compile stub).
package android.support.v4.app;

public class Fragment {
}
