using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.ResponseData;
using Location = Android.Locations.Location;

namespace NordeRo.GlobalBooker.Fragments
{
    public partial class HomeFragment : AndroidX.Fragment.App.Fragment, IOnMapReadyCallback, GoogleMap.IOnCameraMoveListener, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMyLocationButtonClickListener, GoogleMap.IOnCameraMoveStartedListener, IBackButton
    {
        /// <summary>
        /// The pickup's time zone, for the scheduled-time picker.
        /// </summary>
        private TimeZoneInfo _pickupTimeZone;

        /// <summary>
        /// The bookings seen active, so a booking that has just completed can be told apart from
        /// the old ones.
        /// </summary>
        private readonly HashSet<string> _activeBookingIdentifiers = new HashSet<string>();

        #region Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _nearbyCarHandler = new Handler(Looper.MainLooper);
            _nearbyCarRunnable = new Java.Lang.Runnable(CheckNearbyCars);
        }

        public override void OnResume()
        {
            base.OnResume();
            // A status screen or trip summary opened in its own activity has closed.
            lock (_bookingDetailsLock)
                _canLoadDetails = true;
            if (_forceOnbookingHistoryChanged)
            {
                _forceOnbookingHistoryChanged = false;
                OnBookingHistoryChanged(this, EventArgs.Empty);
            }
            _nearbyCarHandler.Post(_nearbyCarRunnable);
        }

        public override void OnPause()
        {
            _nearbyCarHandler.RemoveCallbacks(_nearbyCarRunnable);
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            if (Activity is HomeActivity homeActivity)
            {
                homeActivity.OnClearBooking -= OnClearBooking;
                homeActivity.OnLocationUpdate -= OnLocationUpdate;
            }
            if (GlobalBookerModel.Instance.BookingHistory != null)
            {
                GlobalBookerModel.Instance.BookingHistory.BookingHistoryChanged -= OnBookingHistoryChanged;
            }
            GlobalBookerModel.Instance.OnPromptForSplitPaymentBooking -= OnPromptForSplitPaymentBooking;
            GlobalBookerModel.Instance.OnLogonPromptForSplitPaymentBooking -= OnOnLogonPromptForSplitPaymentBooking;
            base.OnDestroyView();
        }

        #endregion

        #region Map

        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            _map.MyLocationEnabled = Activity?.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Permission.Granted;
            _map.UiSettings.MyLocationButtonEnabled = true;
            _map.SetOnCameraIdleListener(this);
            _map.SetOnCameraMoveListener(this);
            _map.SetOnCameraMoveStartedListener(this);
            _map.SetOnMyLocationButtonClickListener(this);

            // Without a fix yet, the first location update moves the map.
            if (GlobalBookerModel.Instance.IsLocationAvailable)
            {
                _performReverseGeocodeOnLoad = false;
                UpdateCurrentLocation(false);
            }
        }

        public void OnCameraMoveStarted(int reason)
        {
            // A drag by the user is a new pickup of their own choosing.
            if (reason == REASON_GESTURE)
            {
                _mapMoveByLocationButton = false;
                _ignoreClearAddress = false;
            }
        }

        public void OnCameraMove()
        {
            // The pickup shown no longer matches the map until the camera settles.
            if (!_ignoreClearAddress)
            {
                _txtPickAddress.Text = null;
                EnableDisableButtons(false);
            }
        }

        /// <summary>
        /// The camera has settled: its centre is the pickup, looked up as an address and then
        /// checked for service. A move to an address chosen in the search screen is already done.
        /// </summary>
        public void OnCameraIdle()
        {
            if (_mapMoveBySearch)
            {
                _mapMoveBySearch = false;
                return;
            }

            var model = GlobalBookerModel.Instance;
            var target = new GEOLocation(_map.CameraPosition.Target);
            var geocodeService = model.AppConfiguration?.RoamingEnabled == true && !model.IsHomeLocation(target) ? _roamingGeocodeService : _homeGeocodeService;
            _progressBar.Visibility = ViewStates.Visible;
            geocodeService.ReverseGeocode(target, address => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (address == null)
                {
                    (Activity as HomeActivity)?.OnError(Resources.GetString(Resource.String.invalid_location));
                    return;
                }
                _bookingAddress = address;
                _txtPickAddress.Text = address.HomeScreenAddress;
                UpdateBookingWithPickup((booking, message, isServiced) => UpdateUI());
            }));
        }

        public bool OnMyLocationButtonClick()
        {
            UpdateCurrentLocation(true);
            return true;
        }

        /// <summary>
        /// Moves the map to the device's last location; the camera's idle call then takes the pickup
        /// from there.
        /// </summary>
        private void UpdateCurrentLocation(bool animate)
        {
            if (_map == null)
            {
                return;
            }
            var location = GlobalBookerModel.Instance.LastLocation;
            var zoomLevel = GlobalBookerModel.Instance.AppConfiguration?.DefaultBookingAcceptZoomLevel > 0 ? GlobalBookerModel.Instance.AppConfiguration.DefaultBookingAcceptZoomLevel : 15;
            _mapMoveByLocationButton = true;
            _ignoreClearAddress = false;
            var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(location.Latitude, location.Longitude), zoomLevel);
            if (animate)
            {
                _map.AnimateCamera(cameraUpdate);
            }
            else
            {
                _map.MoveCamera(cameraUpdate);
            }
        }

        private void OnLocationUpdate(object sender, Location location)
        {
            // Only the first fix moves the map; later ones leave the user's pickup alone.
            if (_performReverseGeocodeOnLoad && _map != null)
            {
                _performReverseGeocodeOnLoad = false;
                UpdateCurrentLocation(false);
            }
        }

        #endregion

        #region Booking

        /// <summary>
        /// Checks the service at the pickup (_bookingAddress) and rebuilds the booking for it; the
        /// callback runs on the UI thread. The promotion banner shows the campaign of the pickup's area.
        /// </summary>
        private void UpdateBookingWithPickup(Action<BookingDetails, string, bool> callbackAction)
        {
            var location = (_bookingAddress as Address)?.GEOLocation ?? (_bookingAddress as BookingLocation)?.Address?.GEOLocation;
            GlobalBookerModel.Instance.RetrieveCampaignDetials(location, ShowPromotionCampaign);
            HandleNearbyCars(true, location, (booking, failureMessage, isServiced) => Activity?.RunOnUiThread(() =>
            {
                if (!isServiced && !string.IsNullOrWhiteSpace(failureMessage))
                {
                    _serviceFailureMessage = failureMessage;
                }
                callbackAction?.Invoke(booking, failureMessage, isServiced);
            }));
        }

        /// <summary>
        /// The banner is shown while the campaign has its adverts on; a tap on it opens the campaign's page.
        /// </summary>
        private void ShowPromotionCampaign(PromotionCampaignDetails details) => Activity?.RunOnUiThread(() =>
        {
            _promotionCampaignDetails = details;
            _llPromotionAdLayout.Visibility = details?.PromotionAdsEnabled == true ? ViewStates.Visible : ViewStates.Gone;
        });

        private void UpdateTimeZone()
        {
            _pickupTimeZone = Utils.Utils.Instance.GetTimeZone(CurBooking?.Pickup?.Address?.GEOLocation);
        }

        /// <summary>
        /// The pickup remarks of the area: a "none" entry first, the predefined remarks, and a
        /// free-form entry at the top when the booking defaults allow it.
        /// </summary>
        private void SetRemarks(bool isHome)
        {
            var model = GlobalBookerModel.Instance;
            var predefinedRemarks = (isHome ? model.HomeRemarks : model.RoamingRemarks)?.Pickup;
            _remarks = new List<NameIdentifierPair>
            {
                new NameIdentifierPair { Name = Resources.GetString(Resource.String.none), Identifier = "MTICLEARREMARK" }
            };
            if (predefinedRemarks != null)
            {
                _remarks.AddRange(predefinedRemarks);
            }
            if ((isHome ? model.HomeBookingDefaults : model.RoamingBookingDefaults)?.AllowFreeFormRemarks == true)
            {
                _remarks.Insert(0, new NameIdentifierPair { Identifier = string.Empty, Name = string.Empty });
            }
        }

        private void EnableDisableButtons(bool isEnabled)
        {
            _btnBookNow.Enabled = isEnabled;
            _btnBookLater.Enabled = isEnabled;
        }

        /// <summary>
        /// Book now shows the booking for confirmation at once; book later first asks for the
        /// pickup time.
        /// </summary>
        private void CreateBooking(bool bookLater)
        {
            if (!bookLater)
            {
                ConfirmBooking();
                return;
            }

            new ScheduledTimePickupBottomSheetDialogFragment(_pickupTimeZone, CurBooking.RequestedDateUTC, CurBooking.RequestedDateType, (requestedDateUTC, dateType) =>
            {
                CurBooking.RequestedDateUTC = requestedDateUTC ?? DateTime.UtcNow;
                CurBooking.RequestedDateType = dateType;
                ConfirmBooking();
            }).Show(ParentFragmentManager, "Scheduled Time Pickup");
        }

        /// <summary>
        /// With trackers to tell, the privacy notice comes first and its Yes sends the booking.
        /// </summary>
        private void SubmitBooking()
        {
            lock (_bookingLock)
            {
                if (_submittingBooking)
                {
                    return;
                }
                _submittingBooking = true;
            }

            if (GlobalBookerModel.Instance.ShowParentTrackerPrivacyPolicy())
            {
                ShowParentPrivacyPolicyAndAddContacts();
                return;
            }
            ContinueBookingCreate();
        }

        private void ContinueBookingCreate()
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.CreateBooking(CurBooking, OnCreateBookingCompleted);
        }

        /// <summary>
        /// Starts a fresh booking at the current pickup.
        /// </summary>
        private void OnClearBooking(object sender, EventArgs e)
        {
            Activity?.RunOnUiThread(() =>
            {
                _selectedRemark = null;
                _serviceDetails = null;
                CurBooking = null;
                ResetEstimate();
                UpdateUI();
                if (_bookingAddress != null)
                {
                    UpdateBookingWithPickup((booking, message, isServiced) => UpdateUI());
                }
            });
        }

        /// <summary>
        /// A booking that has just been completed opens its trip summary.
        /// </summary>
        private void OnBookingHistoryChanged(object sender, EventArgs e)
        {
            var bookings = GlobalBookerModel.Instance.BookingHistory?.Bookings?.ToList();
            if (bookings == null)
            {
                return;
            }
            foreach (var booking in bookings)
            {
                if (booking.IsActive)
                {
                    _activeBookingIdentifiers.Add(booking.BkIdentifier);
                }
                else if (_activeBookingIdentifiers.Remove(booking.BkIdentifier) && booking.Status == DispatchStatus.Completed
                         && booking.CanRateTrip && !booking.DriverRatingSubmitted && CanLoadTripSummary)
                {
                    Activity?.RunOnUiThread(() => ShowTripSummary(booking));
                }
            }
        }

        private void ShowSplitPayment(string errorMessage)
        {
            Activity?.RunOnUiThread(() => OnPromptForSplitPaymentBooking(this, errorMessage));
        }

        /// <summary>
        /// Back on the home screen leaves the app.
        /// </summary>
        public void OnBackButtonClick()
        {
            Activity?.Finish();
        }

        #endregion

        #region Nearby cars

        /// <summary>
        /// The nearby-car runnable: asks for the taxis near the pickup and comes round again every
        /// NearbyCarsCheckInterval while the area is serviced.
        /// </summary>
        private void CheckNearbyCars()
        {
            _nearbyCarHandler.RemoveCallbacks(_nearbyCarRunnable);
            if (!_checkNearbyCars || CurBooking?.Pickup?.Address?.GEOLocation == null)
            {
                return;
            }
            GlobalBookerModel.Instance.GetNearbyVehicles(CurBooking.Pickup.Address.GEOLocation, CurBooking.Fleet, CurBooking.CarType, IsHomeBooking(),
                vehicles => Activity?.RunOnUiThread(() => ShowNearbyCars(vehicles)));
            _nearbyCarHandler.PostDelayed(_nearbyCarRunnable, NearbyCarsCheckInterval);
        }

        /// <summary>
        /// One marker per vehicle, keyed by registration: moved when it is still there, removed when
        /// it has gone.
        /// </summary>
        private void ShowNearbyCars(GetNearbyVehiclesResponseData nearbyVehicles)
        {
            if (_map == null || nearbyVehicles == null)
            {
                return;
            }
            _etaProgressBar.Visibility = ViewStates.Gone;
            if (nearbyVehicles.ETA > 0 || nearbyVehicles.ETA == -1)
            {
                _eta = nearbyVehicles.ETA;
                _lblEtaMins.SetText(EtaDescription(_eta), TextView.BufferType.Spannable);
                // No taxi in reach (-1) hides the badge, as a default ETA of -1 does.
                _etaMinsView.Visibility = _eta == -1 ? ViewStates.Gone : ViewStates.Visible;
            }

            var vehicles = nearbyVehicles.Vehicles?.Where(v => v.GEOLocation != null).ToList() ?? new List<VehicleDetails>();
            foreach (var registration in _vehicleMarkers.Keys.Where(r => vehicles.All(v => v.Registration != r)).ToList())
            {
                _vehicleMarkers[registration].Remove();
                _vehicleMarkers.Remove(registration);
            }
            foreach (var vehicle in vehicles)
            {
                var position = new LatLng(vehicle.GEOLocation.Latitude, vehicle.GEOLocation.Longitude);
                if (_vehicleMarkers.TryGetValue(vehicle.Registration, out var marker))
                {
                    marker.Position = position;
                    continue;
                }
                var icon = AppStyle.ImageOfVehicleMarker(new RectF(0, 0, 30, 30), ContextCompat.GetColor(Activity, Resource.Color.iconFillColor), ContextCompat.GetColor(Activity, Resource.Color.iconInnerFillColor));
                _vehicleMarkers[vehicle.Registration] = _map.AddMarker(new MarkerOptions()
                    .SetPosition(position)
                    .SetTitle(vehicle.Description)
                    .SetIcon(BitmapDescriptorFactory.FromBitmap(icon)));
            }
        }

        #endregion
    }
}
