/*
 * Sets up the Android application object for this branded booking app. The constructor fills one
 * startup configuration with branding, home-city location and service class names, then hands it
 * to the shared base application class. OnCreate then runs the base start-up and initializes
 * Firebase from options built in code.
 */
namespace DorsaRen
{
	/// <summary>
	/// Registers this class as the application class in the generated Android manifest, so Android
	/// creates it before any activity.
	/// </summary>
	[global::Android.App.ApplicationAttribute()]
	public class DorsaRenApplication : global::NordeRo.GlobalBooker.GlobalBookerApplication
	{

		/// <summary>
		/// Xamarin.Android uses this handle-and-ownership constructor when it wraps the Java
		/// application object, so the configuration is set before OnCreate runs.
		/// </summary>
		public DorsaRenApplication(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base(javaReference, transfer)
		{
			global::NordeRo.GlobalBooker.Models.AppStartupConfig __newStartupConfig;
			__newStartupConfig = new global::NordeRo.GlobalBooker.Models.AppStartupConfig();
            __newStartupConfig.CustomerName = "Metro";
            __newStartupConfig.CabChargeAppID = "YOUR_CABCHARGE_APP_ID";
            __newStartupConfig.CabChargePassword = "YOUR_CABCHARGE_PASSWORD";
            __newStartupConfig.DefaultUrl = "https://booking.example/GA/";
            __newStartupConfig.GoogleMapsClientID = "YOUR_GOOGLE_MAPS_CLIENT_ID";
            __newStartupConfig.GoogleMapsCryptoKey = "YOUR_GOOGLE_MAPS_CRYPTO_KEY";
            __newStartupConfig.GoogleMapsWebClientAPIKey = "YOUR_GOOGLE_MAPS_WEB_CLIENT_API_KEY";
            __newStartupConfig.GoogleMapsAPIKey = "YOUR_GOOGLE_MAPS_API_KEY";
            __newStartupConfig.GoogleMapsPlaceLookupKey = "YOUR_GOOGLE_MAPS_PLACE_LOOKUP_KEY";
            __newStartupConfig.HomeCity = "Calgary";
            // City centre coordinates are decimal degrees, and western longitudes are negative.
            __newStartupConfig.CityCentreLatitude = 51.045;
            __newStartupConfig.CityCentreLongitude = -114.06;
            __newStartupConfig.HomeGeocodeServiceClass = "NordeRo.GlobalBooker.Networking.GeocodeService.LORRIRIA.LORRIRIAGeocodeAddressService";
            __newStartupConfig.HomeSystemID = "CCC";
            __newStartupConfig.NearestPlacesServiceClass = "FourSquareNearestPlacesService";
            __newStartupConfig.RoamingGeocodeServiceClass = "GoogleGeocodeAddressService";
            __newStartupConfig.RoutingServiceClass = "GoogleRoutingService";
            __newStartupConfig.SystemGroup = "CCCG";
            __newStartupConfig.TimeZoneServiceClass = "GoogleTimeZoneService";
			// Hands the finished configuration to the base class in one call, after every field
			// has been set.
			SetStartupConfigConfig(__newStartupConfig);
		}

		public override void OnCreate ()
		{
			// The base start-up runs first, and Firebase is initialized after it.
			base.OnCreate ();
			try 
            { 
                global::Firebase.FirebaseOptions __firebaseOptions = new global::Firebase.FirebaseOptions.Builder()
                    .SetProjectId("YOUR_FIREBASE_PROJECT_ID")
                    .SetApplicationId("YOUR_FIREBASE_APPLICATION_ID")
                    .SetApiKey("YOUR_FIREBASE_API_KEY")
                    .SetDatabaseUrl("https://your-firebase-project.example")
                    .SetStorageBucket("YOUR_FIREBASE_STORAGE_BUCKET")
                    .SetGcmSenderId("YOUR_GCM_SENDER_ID")
                    .Build();

				// Sets up the default Firebase app from the options built in code above.
				global::Firebase.FirebaseApp.InitializeApp(this, __firebaseOptions);
			}
			catch (global::System.Exception) 
            {
            }
		}

		}
}
