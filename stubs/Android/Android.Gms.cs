// Stand-in for Google Play services: maps (GoogleMap keeping camera, markers and listeners; SupportMapFragment), maps-utils SphericalUtil, fused location, places.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback
	{
		void OnMapReady(GoogleMap googleMap);
	}

	/// <summary>
	/// A map on the screen: it keeps its camera and markers and calls its camera
	/// listeners on the main thread after every move, as the real map does once a move settles.
	/// The device moves the most recently shown map with <see cref="DeviceMoveCamera"/>.
	/// </summary>
	public sealed class GoogleMap : Java.Lang.Object
	{
		public static class OnCameraMoveStartedListener
		{
			public const int ReasonGesture = 1;
			public const int ReasonApiAnimation = 2;
			public const int ReasonDeveloperAnimation = 3;
		}

		public interface IOnCameraIdleListener
		{
			void OnCameraIdle();
		}

		public interface IOnCameraMoveListener
		{
			void OnCameraMove();
		}

		public interface IOnCameraMoveStartedListener
		{
			void OnCameraMoveStarted(int reason);
		}

		public interface IOnMyLocationButtonClickListener
		{
			bool OnMyLocationButtonClick();
		}

		/// <summary>Maps whose fragment has a view, the most recently shown last.</summary>
		private static readonly List<GoogleMap> Shown = new List<GoogleMap>();

		private readonly Handler _main = new Handler(Looper.MainLooper);
		private readonly List<Marker> _markers = new List<Marker>();
		private IOnCameraIdleListener _idleListener;
		private IOnCameraMoveListener _moveListener;
		private IOnCameraMoveStartedListener _moveStartedListener;
		private IOnMyLocationButtonClickListener _myLocationButtonClickListener;
		private int _moves;

		internal GoogleMap()
		{
		}

		/// <summary>A new map looks at 0,0 from far out, as the real one does.</summary>
		public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

		public UiSettings UiSettings { get; } = new UiSettings();

		public bool MyLocationEnabled { get; set; }

		public void SetOnCameraIdleListener(IOnCameraIdleListener listener) => _idleListener = listener;

		public void SetOnCameraMoveListener(IOnCameraMoveListener listener) => _moveListener = listener;

		public void SetOnCameraMoveStartedListener(IOnCameraMoveStartedListener listener) => _moveStartedListener = listener;

		public void SetOnMyLocationButtonClickListener(IOnMyLocationButtonClickListener listener) => _myLocationButtonClickListener = listener;

		public void MoveCamera(CameraUpdate update) => Move(update, OnCameraMoveStartedListener.ReasonDeveloperAnimation);

		public void AnimateCamera(CameraUpdate update) => Move(update, OnCameraMoveStartedListener.ReasonDeveloperAnimation);

		public Marker AddMarker(MarkerOptions options)
		{
			var marker = new Marker(options, m => _markers.Remove(m));
			_markers.Add(marker);
			return marker;
		}

		/// <summary>
		/// The camera takes its new place now; the listeners hear of the move on the main thread, and
		/// only the last of several quick moves ends with an idle call.
		/// </summary>
		private void Move(CameraUpdate update, int reason)
		{
			CameraPosition = update.Apply(CameraPosition);
			int move = ++_moves;
			_main.Post(() =>
			{
				_moveStartedListener?.OnCameraMoveStarted(reason);
				_moveListener?.OnCameraMove();
				if (move == _moves)
				{
					_idleListener?.OnCameraIdle();
				}
			});
		}

		internal static void OnShown(GoogleMap map)
		{
			lock (Shown)
			{
				Shown.Remove(map);
				Shown.Add(map);
			}
		}

		internal static void OnHidden(GoogleMap map)
		{
			lock (Shown)
			{
				Shown.Remove(map);
			}
		}

		private static GoogleMap Current
		{
			get { lock (Shown) return Shown.LastOrDefault(); }
		}

		/// <summary>
		/// Host hook for the device's `map LAT LON`: the user drags the most recently shown map so that
		/// its centre comes to the point; the move-started (gesture), move and idle listeners run on
		/// the main thread. False when no map is shown or it does not scroll.
		/// </summary>
		public static bool DeviceMoveCamera(double latitude, double longitude)
		{
			var map = Current;
			if (map == null || !map.UiSettings.ScrollGesturesEnabled)
			{
				return false;
			}
			map._main.Post(() => map.Move(CameraUpdateFactory.NewLatLng(new LatLng(latitude, longitude)), OnCameraMoveStartedListener.ReasonGesture));
			return true;
		}

		/// <summary>
		/// Host hook: the user taps the my-location button of the most recently shown map. When its
		/// listener does not consume the tap, the camera moves to the device's location. False when
		/// no map shows the button.
		/// </summary>
		public static bool DeviceTapMyLocationButton()
		{
			var map = Current;
			if (map == null || !map.MyLocationEnabled || !map.UiSettings.MyLocationButtonEnabled)
			{
				return false;
			}
			map._main.Post(() =>
			{
				bool consumed = map._myLocationButtonClickListener?.OnMyLocationButtonClick() ?? false;
				var location = Android.Gms.Location.FusedLocationProviderClient.DeviceLocation;
				if (!consumed && location != null)
				{
					map.Move(CameraUpdateFactory.NewLatLng(new LatLng(location.Latitude, location.Longitude)), OnCameraMoveStartedListener.ReasonApiAnimation);
				}
			});
			return true;
		}

		/// <summary>What the most recently shown map shows (camera, markers), read on the main thread; null when there is none.</summary>
		public static string DeviceDescribe()
		{
			var map = Current;
			if (map == null)
			{
				return null;
			}
			return (string)Android.App.ActivityThread.Invoke(() =>
			{
				var camera = map.CameraPosition;
				var text = FormattableString.Invariant($"map: camera {camera.Target} zoom {camera.Zoom:0.#}") + (map.MyLocationEnabled ? ", my location shown" : "") + "\n";
				return text + string.Concat(map._markers.Select(m => $"  marker {m.Title ?? "(no title)"} at {m.Position}\n"));
			});
		}
	}

	public sealed class UiSettings : Java.Lang.Object
	{
		public bool CompassEnabled { get; set; } = true;
		public bool MyLocationButtonEnabled { get; set; } = true;
		public bool RotateGesturesEnabled { get; set; } = true;
		public bool ScrollGesturesEnabled { get; set; } = true;
		public bool TiltGesturesEnabled { get; set; } = true;
		public bool ZoomGesturesEnabled { get; set; } = true;
	}

	/// <summary>A change of camera: a function from the old position to the new one.</summary>
	public sealed class CameraUpdate : Java.Lang.Object
	{
		private readonly Func<CameraPosition, CameraPosition> _apply;

		internal CameraUpdate(Func<CameraPosition, CameraPosition> apply)
		{
			_apply = apply;
		}

		internal CameraPosition Apply(CameraPosition from) => _apply(from);
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(_ => cameraPosition);

		public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(c => new CameraPosition(latLng, c.Zoom));

		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(c => new CameraPosition(latLng, zoom));
	}

	/// <summary>
	/// Shows a map: its view holds the map's controls (the my-location button has id 2 in a
	/// RelativeLayout beside the view with id 1, as the real map's layout has them), and
	/// GetMapAsync hands the map to the callback on the main thread.
	/// </summary>
	public class SupportMapFragment : AndroidX.Fragment.App.Fragment
	{
		private GoogleMap _map;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var context = inflater.Context;
			var mapView = new FrameLayout(context);
			var controls = new RelativeLayout(context);
			var zoomControls = new View(context) { Id = 1 };
			var myLocationButton = new ImageView(context) { Id = 2, DriverName = "myLocationButton" };
			myLocationButton.Click += (sender, args) => GoogleMap.DeviceTapMyLocationButton();
			var buttonParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			buttonParams.AddRule(LayoutRules.AlignParentTop, -1);
			myLocationButton.LayoutParameters = buttonParams;
			controls.AddView(zoomControls);
			controls.AddView(myLocationButton);
			mapView.AddView(controls);
			return mapView;
		}

		public override void OnDestroyView()
		{
			if (_map != null)
			{
				GoogleMap.OnHidden(_map);
			}
			base.OnDestroyView();
		}

		public void GetMapAsync(IOnMapReadyCallback callback)
		{
			if (_map == null)
			{
				_map = new GoogleMap();
			}
			GoogleMap.OnShown(_map);
			new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(_map));
		}
	}
}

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

		public override string ToString() => FormattableString.Invariant($"{Latitude:0.######},{Longitude:0.######}");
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

	public sealed class CameraPosition : Java.Lang.Object
	{
		internal CameraPosition(LatLng target, float zoom)
		{
			Target = target;
			Zoom = zoom;
		}

		public LatLng Target { get; }

		public float Zoom { get; }

		public static Builder InvokeBuilder() => new Builder();

		public sealed class Builder : Java.Lang.Object
		{
			private LatLng _target;
			private float _zoom;

			public Builder Target(LatLng location)
			{
				_target = location;
				return this;
			}

			public Builder Zoom(float zoom)
			{
				_zoom = zoom;
				return this;
			}

			public CameraPosition Build() => new CameraPosition(_target, _zoom);
		}
	}

	/// <summary>An image for a marker; it remembers where it came from.</summary>
	public sealed class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor(string source)
		{
			Source = source;
		}

		internal string Source { get; }
	}

	public static class BitmapDescriptorFactory
	{
		public static BitmapDescriptor FromBitmap(Android.Graphics.Bitmap image) => new BitmapDescriptor($"bitmap {image.Width}x{image.Height}");
	}

	public sealed class MarkerOptions : Java.Lang.Object
	{
		internal LatLng Position;
		internal string Title;
		internal BitmapDescriptor Icon;

		public MarkerOptions SetPosition(LatLng latlng)
		{
			Position = latlng;
			return this;
		}

		public MarkerOptions SetTitle(string title)
		{
			Title = title;
			return this;
		}

		public MarkerOptions SetIcon(BitmapDescriptor icon)
		{
			Icon = icon;
			return this;
		}
	}

	public sealed class Marker : Java.Lang.Object
	{
		private readonly Action<Marker> _remove;

		internal Marker(MarkerOptions options, Action<Marker> remove)
		{
			Position = options.Position;
			Title = options.Title;
			Icon = options.Icon;
			_remove = remove;
		}

		public LatLng Position { get; set; }

		public string Title { get; set; }

		internal BitmapDescriptor Icon { get; }

		public void Remove() => _remove(this);
	}
}

namespace Android.Gms.Maps.Utils
{
	public static class SphericalUtil
	{
		private const double EarthRadius = 6371009;

		/// <summary>Great-circle distance in metres (haversine).</summary>
		public static double ComputeDistanceBetween(LatLng from, LatLng to)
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

namespace Android.Gms.Location
{
	using Location = Android.Locations.Location;

	public static class LocationServices
	{
		public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => FusedLocationProviderClient.Instance;
	}

	/// <summary>How often and how precisely the app wants fixes; the device sends each fix it gets to every request.</summary>
	public sealed class LocationRequest : Java.Lang.Object
	{
		public const int PriorityHighAccuracy = 100;
		private const int PriorityBalancedPowerAccuracy = 102;

		private LocationRequest()
		{
		}

		internal int Priority { get; private set; } = PriorityBalancedPowerAccuracy;

		internal long Interval { get; private set; } = 3600000;

		internal long FastestInterval { get; private set; } = 600000;

		public static LocationRequest Create() => new LocationRequest();

		public LocationRequest SetPriority(int priority)
		{
			Priority = priority;
			return this;
		}

		public LocationRequest SetInterval(long millis)
		{
			Interval = millis;
			return this;
		}

		public LocationRequest SetFastestInterval(long millis)
		{
			FastestInterval = millis;
			return this;
		}
	}

	public sealed class LocationResult : Java.Lang.Object
	{
		private readonly IList<Location> _locations;

		private LocationResult(IList<Location> locations)
		{
			_locations = locations;
		}

		/// <summary>The newest fix.</summary>
		public Location LastLocation => _locations.LastOrDefault();

		public static LocationResult Create(IList<Location> locations) => new LocationResult(locations);
	}

	public abstract class LocationCallback : Java.Lang.Object
	{
		public virtual void OnLocationResult(LocationResult result)
		{
		}
	}

	/// <summary>
	/// The device's location service: the last fix and the apps' update requests. The device sets the
	/// location with <see cref="DeviceSetLocation"/>; until then there is no fix.
	/// </summary>
	public sealed class FusedLocationProviderClient : Java.Lang.Object
	{
		internal static readonly FusedLocationProviderClient Instance = new FusedLocationProviderClient();

		private static Location _deviceLocation;

		private readonly List<(LocationCallback Callback, Looper Looper)> _requests = new List<(LocationCallback, Looper)>();

		private FusedLocationProviderClient()
		{
		}

		internal static Location DeviceLocation => _deviceLocation;

		/// <summary>The last fix, or null when the device has none.</summary>
		public Task<Location> GetLastLocationAsync() => Task.FromResult(_deviceLocation);

		/// <summary>Delivers on the main thread.</summary>
		public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback) => RequestLocationUpdatesAsync(request, callback, Looper.MainLooper);

		/// <summary>Delivers on the given looper's thread; a callback requested again keeps one registration.</summary>
		public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper)
		{
			lock (_requests)
			{
				_requests.RemoveAll(r => r.Callback == callback);
				_requests.Add((callback, looper ?? Looper.MainLooper));
			}
			return Task.CompletedTask;
		}

		public Task RemoveLocationUpdatesAsync(LocationCallback callback)
		{
			lock (_requests)
			{
				_requests.RemoveAll(r => r.Callback == callback);
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Host hook for the device's `location LAT LON`: the device gets a fix there (5 m accuracy)
		/// and hands it to every registered callback on its looper.
		/// </summary>
		public static void DeviceSetLocation(double latitude, double longitude)
		{
			var location = new Location("fused") { Latitude = latitude, Longitude = longitude, Accuracy = 5 };
			_deviceLocation = location;
			List<(LocationCallback Callback, Looper Looper)> requests;
			lock (Instance._requests)
			{
				requests = Instance._requests.ToList();
			}
			foreach (var request in requests)
			{
				new Handler(request.Looper).Post(() => request.Callback.OnLocationResult(LocationResult.Create(new List<Location> { location })));
			}
		}
	}
}

namespace Android.Gms.Location.Places
{
	public class GeoDataClient : Java.Lang.Object
	{
	}
}
