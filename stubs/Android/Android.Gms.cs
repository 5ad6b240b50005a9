// Stand-in for Google Play services maps types (LatLng, LatLngBounds), the maps-utils SphericalUtil and the places client.
using System;

namespace Android.Gms.Maps.Model
{
	public sealed class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }

		public double Longitude { get; }
	}

	public sealed class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds(LatLng southwest, LatLng northeast)
		{
			Southwest = southwest;
			Northeast = northeast;
		}

		public LatLng Southwest { get; }

		public LatLng Northeast { get; }

		/// <summary>The middle of the box, also when it crosses the 180° meridian.</summary>
		public LatLng Center
		{
			get
			{
				double west = Southwest.Longitude;
				double east = Northeast.Longitude;
				if (west > east)
				{
					east += 360;
				}
				double longitude = (west + east) / 2;
				return new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, longitude > 180 ? longitude - 360 : longitude);
			}
		}
	}
}

namespace Android.Gms.Maps.Utils
{
	public static class SphericalUtil
	{
		private const double EarthRadius = 6371009;

		/// <summary>Great-circle distance in metres (haversine).</summary>
		public static double ComputeDistanceBetween(Android.Gms.Maps.Model.LatLng from, Android.Gms.Maps.Model.LatLng to)
		{
			double lat1 = from.Latitude * Math.PI / 180;
			double lat2 = to.Latitude * Math.PI / 180;
			double dLat = lat2 - lat1;
			double dLon = (to.Longitude - from.Longitude) * Math.PI / 180;
			double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
			return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
		}
	}
}

namespace Android.Gms.Location.Places
{
	public class GeoDataClient : Java.Lang.Object
	{
	}
}
