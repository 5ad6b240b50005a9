// Stand-in for android.R as Xamarin binds it (Android.Resource): the framework resource ids the code names, with their values.
using System.Collections.Generic;

namespace Android
{
	public sealed class Resource
	{
		public sealed class Color
		{
			public const int HoloRedDark = 0x01060016;
		}

		public sealed class Id
		{
			public const int Message = 0x0102000b;
			public const int Home = 0x0102002c;
		}

		public sealed class String
		{
			public const int Ok = 0x0104000a;
		}

		/// <summary>The framework's values for these ids (English), read by Resources.</summary>
		internal static readonly Dictionary<int, string> Values = new Dictionary<int, string>
		{
			[Color.HoloRedDark] = "#ffcc0000",
			[String.Ok] = "OK"
		};
	}
}
