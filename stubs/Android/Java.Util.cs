// Stand-in for java.util.Locale: the phone's locales are .NET's cultures; names are given in English, the phone's language.
using System;
using System.Globalization;
using System.Linq;

namespace Java.Util
{
	public sealed class Locale : Java.Lang.Object
	{
		private readonly RegionInfo _region;

		private Locale(CultureInfo culture)
		{
			_region = culture.IsNeutralCulture ? null : TryRegion(culture.Name);
		}

		/// <summary>The upper-case region code (e.g. "AU"), or "" for a locale without a country.</summary>
		public string Country => _region?.TwoLetterISORegionName ?? "";

		/// <summary>The country's name in English, or "".</summary>
		public string DisplayCountry => _region?.EnglishName ?? "";

		public static Locale[] GetAvailableLocales()
		{
			return CultureInfo.GetCultures(CultureTypes.AllCultures).Where(c => c.Name != "").Select(c => new Locale(c)).ToArray();
		}

		private static RegionInfo TryRegion(string name)
		{
			try
			{
				return new RegionInfo(name);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
