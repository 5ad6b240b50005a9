// Stand-in for android.location: Location (a fix) and Address (a geocoder result).
using System.Collections.Generic;

namespace Android.Locations
{
	public class Location : Java.Lang.Object
	{
		public Location(string provider)
		{
			Provider = provider;
		}

		public string Provider { get; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		/// <summary>Accuracy radius in metres.</summary>
		public float Accuracy { get; set; }
	}

	public class Address : Java.Lang.Object
	{
		private readonly List<string> _lines = new List<string>();

		public string FeatureName { get; set; }
		public string SubThoroughfare { get; set; }
		public string Thoroughfare { get; set; }
		public string Locality { get; set; }
		public string SubLocality { get; set; }
		public string AdminArea { get; set; }
		public string SubAdminArea { get; set; }
		public string CountryName { get; set; }
		public string PostalCode { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }

		/// <summary>Index of the last address line; -1 when there is none.</summary>
		public int MaxAddressLineIndex => _lines.Count - 1;

		public string GetAddressLine(int index) => index < _lines.Count ? _lines[index] : null;
	}
}
