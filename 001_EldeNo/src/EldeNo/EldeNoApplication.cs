/*
 * Android application class for the EldeNo build: the constructor gives GlobalBookerApplication a
 * startup config with the customer name, home city and centre coordinates, booking URL and API
 * credentials, and picks the geocode, places, routing and time-zone service classes. OnCreate then
 * starts Firebase with explicit options.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;

using Firebase;

using NordeRo.GlobalBooker;
using NordeRo.GlobalBooker.Models;

namespace EldeNo
{
	[Application]
	class EldeNoApplication : GlobalBookerApplication
	{
		/// <summary>
		/// Runs when Android creates the managed wrapper for the Java application object, so the
		/// config is set before OnCreate runs.
		/// </summary>
		public EldeNoApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			// Set the config object for the app
			var config = new AppStartupConfig()
			{
				CustomerName = "EldeNo",

				CabChargeAppID = "YOUR_CABCHARGE_APP_ID",
				CabChargePassword = "YOUR_CABCHARGE_PASSWORD",

				DefaultUrl = "https://booking.example/GA",

				GoogleMapsClientID = "YOUR_GOOGLE_MAPS_CLIENT_ID",
				GoogleMapsCryptoKey = "YOUR_GOOGLE_MAPS_CRYPTO_KEY",

				GoogleMapsWebClientAPIKey = "YOUR_GOOGLE_MAPS_WEB_CLIENT_API_KEY",
				GoogleMapsAPIKey = "YOUR_GOOGLE_MAPS_API_KEY",
				GoogleMapsPlaceLookupKey = "YOUR_GOOGLE_MAPS_PLACE_LOOKUP_KEY",

				HomeCity = "MedicineHat",

				CityCentreLatitude = 50.03084400,
				CityCentreLongitude = -110.67716000,

				HomeGeocodeServiceClass = "NordeRo.GlobalBooker.Networking.GeocodeService.LORRIRIA.LORRIRIAGeocodeAddressService",
				HomeSystemID = "CCMH",
				NearestPlacesServiceClass = "FourSquareNearestPlacesService",
				RoamingGeocodeServiceClass = "GoogleGeocodeAddressService",

				RoutingServiceClass = "GoogleRoutingService",

				SystemGroup = "CCMG",

				TimeZoneServiceClass = "GoogleTimeZoneService"
			};
			SetStartupConfigConfig(config);
		}

		public override void OnCreate()
		{
			// Base startup runs first, so Firebase starts only after it returns.
			base.OnCreate();

            // Any exception from building the options or initializing is caught and dropped, so
            // the app keeps running without Firebase.
            try
			{
				var options = new FirebaseOptions.Builder()
					.SetProjectId("YOUR_FIREBASE_PROJECT_ID")
					.SetApplicationId("YOUR_FIREBASE_APPLICATION_ID")
					.SetApiKey("YOUR_FIREBASE_API_KEY")
					.SetDatabaseUrl("https://YOUR_FIREBASE_PROJECT_ID.firebaseio.com")
					.SetStorageBucket("*YOUR_FIREBASE_PROJECT_ID.appspot.com")
					.SetGcmSenderId("YOUR_GCM_SENDER_ID").Build();

				Firebase.FirebaseApp.InitializeApp(this, options);
			}
			catch(Exception)
			{
			}
		}
	}
}
