// Stands in for Android's android.app.Activity, which the SDK's signatures name (compile stub).
package android.app;

public class Activity extends android.content.Context {
}
