// Stand-in for the GeoTimeZone package: the zone of the nearest reference city in the machine's zone1970.tab.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GeoTimeZone
{
	public class TimeZoneResult
	{
		internal TimeZoneResult(string result)
		{
			Result = result;
		}

		/// <summary>The IANA time zone id.</summary>
		public string Result { get; }
	}

	/// <summary>
	/// Without the package's boundary data, a point gets the zone of the nearest reference city in
	/// /usr/share/zoneinfo/zone1970.tab; near a zone border that can be the neighbouring zone.
	/// </summary>
	public static class TimeZoneLookup
	{
		private static readonly Lazy<List<(double Latitude, double Longitude, string Zone)>> Zones = new Lazy<List<(double, double, string)>>(Load);

		public static TimeZoneResult GetTimeZone(double latitude, double longitude)
		{
			var point = new Android.Gms.Maps.Model.LatLng(latitude, longitude);
			var nearest = Zones.Value.OrderBy(z => Android.Gms.Maps.Utils.SphericalUtil.ComputeDistanceBetween(point, new Android.Gms.Maps.Model.LatLng(z.Latitude, z.Longitude))).First();
			return new TimeZoneResult(nearest.Zone);
		}

		/// <summary>Rows of "codes	±DDMM[SS]±DDDMM[SS]	Zone	comment".</summary>
		private static List<(double, double, string)> Load()
		{
			return File.ReadLines("/usr/share/zoneinfo/zone1970.tab")
				.Where(line => !line.StartsWith("#"))
				.Select(line => line.Split('\t'))
				.Select(fields =>
				{
					string coordinates = fields[1];
					int split = coordinates.IndexOfAny(new[] { '+', '-' }, 1);
					return (Degrees(coordinates.Substring(0, split)), Degrees(coordinates.Substring(split)), fields[2]);
				})
				.ToList();
		}

		/// <summary>"+5333" or "-1132845" (sign, degrees, minutes, optional seconds) in degrees.</summary>
		private static double Degrees(string text)
		{
			int degreeDigits = text.Length == 5 || text.Length == 7 ? 2 : 3;
			double value = int.Parse(text.Substring(1, degreeDigits))
				+ int.Parse(text.Substring(1 + degreeDigits, 2)) / 60.0
				+ (text.Length > 3 + degreeDigits ? int.Parse(text.Substring(3 + degreeDigits, 2)) / 3600.0 : 0);
			return text[0] == '-' ? -value : value;
		}
	}
}
