/*
 * Runs the logged-in home screen. OnCreate loads HomeFragment into frameContainer, wires each
 * side-menu entry through AddMenuItem, and subscribes to FragmentsManager and GlobalBookerModel
 * events. OnResume and OnPause pair the split-payment subscription with the fused location
 * updates, while OnDestroy drops the subscriptions made in OnCreate. Every location fix, whether
 * the cached one or one from the provider's stream via HomeLocationCallback, goes through
 * UpdateLocation, which stores it on the shared GlobalBookerModel before raising OnLocationUpdate.
 * Back presses are resolved in a fixed order: the open menu, then an IBackButton screen on top,
 * then a deeper back stack, then the activity's default.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Location;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Activities
{
    /// <summary>
    /// The logged-in home screen: hosts the booking map (HomeFragment) in frameContainer, feeds it
    /// the device's location, and holds the side menu and the RidePay area.
    /// </summary>
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeActivity : AppCompatActivity
    {
        /// <summary>
        /// Request code that links the permission prompt in OnCreate to its answer in
        /// OnRequestPermissionsResult; answers carrying any other code go straight to the base
        /// class.
        /// </summary>
        private const int RcLocationPermission = 1001;

        /// <summary>
        /// Raised when the booking on the map is to be started afresh.
        /// </summary>
        public event EventHandler OnClearBooking;

        /// <summary>
        /// Raised with every location fix, after the model has taken it.
        /// </summary>
        public event EventHandler<Location> OnLocationUpdate;

        /// <summary>
        /// The side menu panel: every menu tap, every home-visibility change and a back press hide
        /// it, and the toolbar's home button toggles it.
        /// </summary>
        private LinearLayout _llMenu;
        private LinearLayout _llRidePay;
        /// <summary>
        /// Created once in OnCreate. OnPause removes _locationCallback from it, and
        /// StartLocationUpdates registers the callback again on each resume or when permission is
        /// granted.
        /// </summary>
        private FusedLocationProviderClient _fusedLocationClient;
        private HomeLocationCallback _locationCallback;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.HomeActivity);

            _llRidePay = FindViewById<LinearLayout>(Resource.Id.llRidePay);
            // The RidePay button only opens its activity; whether its area shows is set from
            // outside through ShowHideRidePayForUserLocation.
            FindViewById<Button>(Resource.Id.btnRidePay).Click += (sender, args) => StartActivity(new Intent(this, typeof(RidePayActivity)));

            // The configuration may be null; promo codes and track-my-taxi then stay hidden,
            // because their checks compare with true.
            var configuration = GlobalBookerModel.Instance.AppConfiguration;
            _llMenu = FindViewById<LinearLayout>(Resource.Id.llMenu);
            // Book a taxi does not navigate anywhere: it only raises OnClearBooking for the map's
            // listeners.
            AddMenuItem(Resource.Id.menuBookATaxi, () => OnClearBooking?.Invoke(this, EventArgs.Empty));
            AddMenuItem(Resource.Id.menuBookings, () => StartActivity(new Intent(this, typeof(BookingsActivity))));
            AddMenuItem(Resource.Id.menuFavourites, () => StartActivity(new Intent(this, typeof(FavouritesActivity))));
            AddMenuItem(Resource.Id.menuProfile, () => OpenMenuScreen(new ProfileFragment()));
            AddMenuItem(Resource.Id.menuSettings, () => OpenMenuScreen(new SettingsFragment()));
            AddMenuItem(Resource.Id.menuPromoCodes, () => OpenMenuScreen(new PromoCodesFragment(null, null)), configuration?.PromocodeEnabled == true);
            AddMenuItem(Resource.Id.menuTrackMyTaxi, () => StartActivity(new Intent(this, typeof(TrackMyTaxiActivity))), configuration?.TrackMyTaxiEnabled == true);
            AddMenuItem(Resource.Id.menuAbout, () => StartActivity(new Intent(this, typeof(AboutActivity))));
            AddMenuItem(Resource.Id.menuShare, ShareApp);
            // Logout runs only when the bottom sheet's confirmation calls back with it.
            AddMenuItem(Resource.Id.menuLogout, () => new LogoutConfirmationBottomSheetFragment(Logout).Show(SupportFragmentManager, "Logout Confirmation"));

            // HomeFragment is loaded as the base screen, and it is handed Logout so it can end the
            // session itself.
            FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer, new HomeFragment(Logout));
            // A split-fare invitation the app was opened with is looked at now that the customer
            // is logged in; the home screen prompts for it.
            if (!string.IsNullOrWhiteSpace(GlobalBookerModel.Instance.SplitPaymentToken))
            {
                GlobalBookerModel.Instance.SetSplitPaymentBooking(GlobalBookerModel.Instance.SplitPaymentToken, true);
                // The token is cleared after it is handed to the model, so a later OnCreate of
                // this activity does not prompt for the same invitation again.
                GlobalBookerModel.Instance.SplitPaymentToken = null;
            }
            // These three subscriptions last the activity's whole life and are removed in
            // OnDestroy; otherwise the singletons would keep calling into a destroyed activity.
            FragmentsManager.Instance.OnHomeActivityFragment += OnHomeFragmentVisibilityChanged;
            GlobalBookerModel.Instance.AccountAuthenticationRequired += OnAccountAuthenticationRequired;
            FragmentsManager.Instance.OnCallFinish += InstanceOnOnCallFinish;

            _fusedLocationClient = LocationServices.GetFusedLocationProviderClient(this);
            // UpdateLocation is the one sink for both the callback's fixes and the last known
            // location.
            _locationCallback = new HomeLocationCallback(UpdateLocation);
            // Nothing starts here without permission. The answer arrives in
            // OnRequestPermissionsResult, and the StartLocationUpdates call in OnResume returns
            // early until permission is granted.
            if (CheckSelfPermission(Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                RequestPermissions(new[] { Manifest.Permission.AccessFineLocation }, RcLocationPermission);
            }
        }

        private void InstanceOnOnCallFinish(object sender, AppCompatActivity activity)
        {
            // FragmentsManager sends its finish request to every subscribed activity; only the
            // activity it names closes.
            if (activity == this)
            {
                Finish();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribed only while this activity is in the foreground, so the split-payment alert
            // shows on the resumed screen. The other activities carry a handler of the same name.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete += InstanceOnOnSplitPaymentBookingComplete;
            StartLocationUpdates();
        }

        protected override void OnPause()
        {
            // Mirrors OnResume. Removing the callback stops fused updates while the screen is
            // hidden.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            _fusedLocationClient.RemoveLocationUpdatesAsync(_locationCallback);
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            FragmentsManager.Instance.OnCallFinish -= InstanceOnOnCallFinish;
            FragmentsManager.Instance.OnHomeActivityFragment -= OnHomeFragmentVisibilityChanged;
            GlobalBookerModel.Instance.AccountAuthenticationRequired -= OnAccountAuthenticationRequired;
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == RcLocationPermission)
            {
                // A denied prompt, or a cancelled one whose result array is empty, marks location
                // as unavailable on the model.
                if (grantResults.Length == 1 && grantResults[0] == Permission.Granted)
                {
                    StartLocationUpdates();
                }
                else
                {
                    GlobalBookerModel.Instance.IsLocationAvailable = false;
                }
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// The last known fix goes out at once, then the fused provider's updates.
        /// </summary>
        private async void StartLocationUpdates()
        {
            // Checked again because OnResume calls this whether or not permission has been
            // granted.
            if (CheckSelfPermission(Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                return;
            }
            // The cached fix may be null; the first fix then comes from the update stream.
            var lastLocation = await _fusedLocationClient.GetLastLocationAsync();
            if (lastLocation != null)
            {
                UpdateLocation(lastLocation);
            }
            // High accuracy with updates about every 10 s (10000 ms), accepted as often as every 5
            // s when they arrive faster.
            var request = LocationRequest.Create()
                .SetPriority(LocationRequest.PriorityHighAccuracy)
                .SetInterval(10000)
                .SetFastestInterval(5000);
            // The same callback object is registered each time, which is what lets OnPause remove
            // it.
            await _fusedLocationClient.RequestLocationUpdatesAsync(request, _locationCallback);
        }

        private void UpdateLocation(Location location)
        {
            // The model is written before the event fires, so listeners that read
            // GlobalBookerModel.Instance.LastLocation see this fix.
            GlobalBookerModel.Instance.LastLocation = location;
            GlobalBookerModel.Instance.IsLocationAvailable = true;
            OnLocationUpdate?.Invoke(this, location);
        }

        /// <summary>
        /// A screen laid over the home screen takes the action bar for its own toolbar and closes
        /// the menu; once the home screen shows again, its toolbar with the menu button is the
        /// action bar again.
        /// </summary>
        private void OnHomeFragmentVisibilityChanged(object sender, bool isHomeVisible)
        {
            _llMenu.Visibility = ViewStates.Gone;
            if (!isHomeVisible)
            {
                return;
            }
            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The menu icon is drawn as a 75 by 75 bitmap in the colour held by the menuIconColor
            // string, which Color.ParseColor must be able to parse.
            var menuIconBitmap = AppStyle.ImageOfMenuIcon(new RectF(0f, 0f, 75f, 75f), Color.ParseColor(Resources.GetString(Resource.String.menuIconColor)));
            SupportActionBar.SetHomeAsUpIndicator(new BitmapDrawable(Resources, menuIconBitmap));
        }

        /// <summary>
        /// The account re-check at login failed: the account screen opens, with the reason on top.
        /// </summary>
        private void OnAccountAuthenticationRequired(object sender, EventArgs args)
        {
            // The model raises this event; RunOnUiThread makes sure the fragments are touched on
            // the UI thread.
            RunOnUiThread(() =>
            {
                // The account screen is added first, so the alert shown next sits above it.
                OpenMenuScreen(new AccountFragment());
                new LORRIRIAAlertDialogFragment(GetString(Resource.String.account), GetString(Resource.String.account_authentication_failed))
                    .Show(SupportFragmentManager, "Account Authentication");
            });
        }

        public void OnError(string message)
        {
            // Public so that other screens can report an error; the alert has no title.
            RunOnUiThread(() => new LORRIRIAAlertDialogFragment(null, message).Show(SupportFragmentManager, "Error"));
        }

        public void ShowHideRidePayForUserLocation(bool show)
        {
            _llRidePay.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Hidden items still get a click handler. Each tap closes the menu before it runs the
        /// action.
        /// </summary>
        private void AddMenuItem(int id, Action action, bool shown = true)
        {
            var item = FindViewById<TextView>(id);
            item.Visibility = shown ? ViewStates.Visible : ViewStates.Gone;
            item.Click += (sender, args) =>
            {
                _llMenu.Visibility = ViewStates.Gone;
                action();
            };
        }

        /// <summary>
        /// The menu's screens are laid over the home screen in frameContainer.
        /// </summary>
        private void OpenMenuScreen(AndroidX.Fragment.App.Fragment fragment)
        {
            // Added, unlike HomeFragment, which OnCreate loads; OnBackPressed removes such screens
            // while the back stack count is above 1.
            FragmentsManager.Instance.AddFragment(this, Resource.Id.frameContainer, fragment, true);
        }

        /// <summary>
        /// Shares the server's share details (RetrieveShareDetails at login); the app's own line
        /// until they have come.
        /// </summary>
        private void ShareApp()
        {
            var shareSettings = GlobalBookerModel.Instance.ShareSettings;
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            if (shareSettings != null)
            {
                intent.PutExtra(Intent.ExtraSubject, shareSettings.ShareSubject);
                intent.PutExtra(Intent.ExtraText, $"{shareSettings.ShareText} {shareSettings.ShareUrl}");
            }
            else
            {
                intent.PutExtra(Intent.ExtraText, string.Format(GetString(Resource.String.share_app_message), GetString(Resource.String.app_name)));
            }
            // The chooser asks for the target app on every share, titled with the share string.
            StartActivity(Intent.CreateChooser(intent, GetString(Resource.String.share)));
        }

        private void Logout()
        {
            // The model calls back once logout is done. On the UI thread this opens the login
            // screen, clears this activity's fragments and finishes it, so back cannot return
            // here.
            GlobalBookerModel.Instance.Logout(() => RunOnUiThread(() =>
            {
                StartActivity(new Intent(this, typeof(LoggedOutActivity)));
                FragmentsManager.Instance.ClearBackStack(this);
                Finish();
            }));
        }

        private void InstanceOnOnSplitPaymentBookingComplete(object sender, SplitPaymentMessage splitPaymentMessage)
        {
            // Subscribed in OnResume and unsubscribed in OnPause; a null message object leaves the
            // dialog with its title and a null message.
            RunOnUiThread(() => new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.split_payments), splitPaymentMessage?.Message)
                .Show(SupportFragmentManager, "Split Payment Complete"));
        }

        /// <summary>
        /// The home screen's toolbar button (the menu icon) opens and closes the side menu.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Android.Resource.Id.Home is the up button, which OnHomeFragmentVisibilityChanged
            // turns into the menu icon.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                _llMenu.Visibility = _llMenu.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            if (_llMenu.Visibility == ViewStates.Visible)
            {
                _llMenu.Visibility = ViewStates.Gone;
                return;
            }

            // The screen on top, the home screen included, handles back itself.
            if (SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer) is IBackButton currentFragment)
            {
                currentFragment.OnBackButtonClick();
                // Runs pending transactions at once, so the fragment's change is applied before
                // the next back press reads frameContainer.
                SupportFragmentManager.ExecutePendingTransactions();
                return;
            }

            // Any other screen laid over the home screen closes back to what is below it.
            if (FragmentsManager.Instance.BackStackCount(this) > 1)
            {
                FragmentsManager.Instance.RemoveFragment(this, SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer));
                return;
            }

            base.OnBackPressed();
        }

        class HomeLocationCallback : LocationCallback
        {
            private readonly Action<Location> _onLocation;

            public HomeLocationCallback(Action<Location> onLocation)
            {
                _onLocation = onLocation;
            }

            public override void OnLocationResult(LocationResult result)
            {
                // Only the latest fix in the result is passed on.
                _onLocation(result.LastLocation);
            }
        }
    }
}
