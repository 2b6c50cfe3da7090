// Stands in for Android's android.content.Context, which the SDK's signatures name (compile stub).
package android.content;

public abstract class Context {
}
