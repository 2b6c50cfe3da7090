// Stands in for namespaces of Mono.Android that the binding's files only name in using directives.
namespace Android.OS { internal static class Namespace {} }
namespace Android.Views { internal static class Namespace {} }
namespace Android.Widget { internal static class Namespace {} }
namespace Java.Nio { internal static class Namespace {} }
namespace Java.Nio.Channels { internal static class Namespace {} }
namespace Java.Nio.Charset { internal static class Namespace {} }
namespace Java.Sql { internal static class Namespace {} }
namespace Java.Util.Concurrent { internal static class Namespace {} }
namespace Java.Util.Concurrent.Locks { internal static class Namespace {} }
namespace Java.Lang.Annotation { internal static class Namespace {} }
