// Stand-in for namespaces of the Android bindings that the code only names in `using` lines so far.
namespace Android.Views { internal static class NamespaceAnchor { } }
namespace Android.Widget { internal static class NamespaceAnchor { } }
namespace Android.Gms.Extensions { internal static class NamespaceAnchor { } }
namespace Java.Util { internal static class NamespaceAnchor { } }
namespace Android.Animation { internal static class NamespaceAnchor { } }
namespace Android.Graphics.Drawables.Shapes { internal static class NamespaceAnchor { } }
namespace Android.Icu.Text { internal static class NamespaceAnchor { } }
namespace Android.Gms.Common.Apis { internal static class NamespaceAnchor { } }
namespace Java.Security { internal static class NamespaceAnchor { } }
namespace AndroidX.AppCompat.Content.Res { internal static class NamespaceAnchor { } }
namespace AndroidX.DrawerLayout.Widget { internal static class NamespaceAnchor { } }

namespace Android
{
	/// <summary>Stand-in for android.Manifest (the code imports it with `using static`).</summary>
	public static class Manifest
	{
		public static class Permission
		{
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string ReadContacts = "android.permission.READ_CONTACTS";
		}
	}
}
