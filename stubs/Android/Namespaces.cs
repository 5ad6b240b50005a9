// Stand-in for namespaces of the Android bindings that the code only names in `using` lines so far.
namespace Android.Views { internal static class NamespaceAnchor { } }
namespace Android.Widget { internal static class NamespaceAnchor { } }
namespace Android.Gms.Extensions { internal static class NamespaceAnchor { } }
namespace Java.Util { internal static class NamespaceAnchor { } }

namespace Android
{
	/// <summary>Stand-in for android.Manifest (the code imports it with `using static`).</summary>
	public static class Manifest
	{
	}
}
