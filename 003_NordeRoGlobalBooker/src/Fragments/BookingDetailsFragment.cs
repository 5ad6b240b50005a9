/*
 * Shows one booking and keeps it current. It subscribes to the booking's OnStatusUpdate when the
 * view is built and unsubscribes when the view is destroyed. Each update is posted to the UI
 * thread and reruns UpdateStatus. That rebuilds the list of detail rows, sets which action buttons
 * show, and moves the taxi marker. The details adapter gets this fragment through a delegate and
 * reads each row's text from the Description properties below. Actions such as tip, remark,
 * trackers, picked up and cancel call GlobalBookerModel, and when the answer comes back they hide
 * the progress bar, refresh the rows or show the server's message. onDone closes the screen and
 * says whether to ask for a driver rating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// A booking's status and details, kept up to date with its status updates, with the taxi on
    /// the map and the live booking's actions (picked up, options, cancel), or for an invitation
    /// to share another's fare, accept and decline. It is also the IBookingDetails source that the
    /// details adapter reads its row texts from.
    /// </summary>
    public class BookingDetailsFragment : Fragment, IBackButton, IBookingDetails, IOnMapReadyCallback
    {
        /// <summary>
        /// The row list is shared with the adapter, so it is cleared and refilled in place rather
        /// than replaced.
        /// </summary>
        private readonly Booking _booking;
        private readonly bool _closeWhenFinished;
        private readonly Action<BookingDetailsFragment, bool> _onDone;
        private readonly List<BookingItemType> _bookingItemTypes = new List<BookingItemType>();
        /// <summary>
        /// This is null when the area has no fleet matching the booking's, and PaymentDescription
        /// is then blank.
        /// </summary>
        private FleetServiceSettings _fleetServiceSettings;
        private BookingDetailsListAdapter _bookingDetailsListAdapter;
        private RecyclerView _rvBookingDetails;
        private TextView _lblStatus;
        private Button _btnPickedUp, _btnBookingOptions, _btnBookingCancel, _btnAcceptSplit, _btnDeclineSplit;
        private ProgressBar _progressBar;
        /// <summary>
        /// The map is null until OnMapReady, and until then ShowVehicle does nothing.
        /// </summary>
        private GoogleMap _map;
        private Marker _vehicleMarker;
        /// <summary>
        /// This makes sure onDone fires only once for a finished booking, even if more status
        /// updates arrive.
        /// </summary>
        private bool _finished;

        /// <summary>
        /// With closeWhenFinished the screen calls onDone by itself once the booking is no longer
        /// active, asking for the driver rating when the trip completed; otherwise only back closes
        /// it.
        /// </summary>
        public BookingDetailsFragment(Booking booking, bool closeWhenFinished, Action<BookingDetailsFragment, bool> onDone)
        {
            _booking = booking;
            _closeWhenFinished = closeWhenFinished;
            _onDone = onDone;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.BookingDetailsFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            var model = GlobalBookerModel.Instance;
            // The pickup's location decides whether the home or the roaming service settings
            // apply.
            var serviceDetails = model.IsHomeLocation(_booking.Pickup?.Address?.GEOLocation) ? model.HomeServiceDetails : model.RoamingServiceDetails;
            _fleetServiceSettings = serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, _booking.Fleet?.Identifier) == 0);

            _lblStatus = view.FindViewById<TextView>(Resource.Id.lblStatus);
            // The adapter gets this fragment through a delegate, so each bind reads the current
            // descriptions.
            _bookingDetailsListAdapter = new BookingDetailsListAdapter(_bookingItemTypes, () => this, OnBookingItemClicked);
            _rvBookingDetails = view.FindViewById<RecyclerView>(Resource.Id.rvBookingDetails);
            _rvBookingDetails.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            _rvBookingDetails.SetAdapter(_bookingDetailsListAdapter);

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            _btnPickedUp = view.FindViewById<Button>(Resource.Id.btnPickedUp);
            _btnPickedUp.Click += (sender, args) => NotifyPickedUp();
            _btnBookingOptions = view.FindViewById<Button>(Resource.Id.btnBookingOptions);
            _btnBookingOptions.Click += (sender, args) => ShowOptions();
            _btnBookingCancel = view.FindViewById<Button>(Resource.Id.btnBookingCancel);
            _btnBookingCancel.Click += (sender, args) => CancelBooking();
            _btnAcceptSplit = view.FindViewById<Button>(Resource.Id.btnAcceptSplit);
            _btnAcceptSplit.Click += (sender, args) => AnswerSplitPayment(SplitPaymentRequestStatusType.Accepted);
            _btnDeclineSplit = view.FindViewById<Button>(Resource.Id.btnDeclineSplit);
            _btnDeclineSplit.Click += (sender, args) => AnswerSplitPayment(SplitPaymentRequestStatusType.Rejected);
            // The map is looked up as a child fragment and cast to the map type. If it is missing,
            // no map callback follows.
            ChildFragmentManager.FindFragmentById(Resource.Id.map).JavaCast<SupportMapFragment>()?.GetMapAsync(this);

            // The handler is attached before the first UpdateStatus, so no update that arrives
            // during setup is lost.
            _booking.OnStatusUpdate += OnStatusUpdate;
            UpdateStatus();
            // An invitation is not the customer's booking until accepted, so its status is not asked.
            if (_booking.IsActive && !IsSplitInvitation)
            {
                model.BookingStatusUpdate(_booking);
            }
            return view;
        }

        public override void OnDestroyView()
        {
            // Detaching here keeps later updates from touching views that no longer exist.
            _booking.OnStatusUpdate -= OnStatusUpdate;
            base.OnDestroyView();
        }

        private void OnStatusUpdate(object sender, Booking booking)
        {
            // Updates can come from a background thread, and they are dropped once the fragment is
            // detached.
            Activity?.RunOnUiThread(UpdateStatus);
        }

        private void UpdateStatus()
        {
            _lblStatus.Text = _booking.DisplayStatusText;
            // The old row list is copied before the rebuild, so the two can be compared.
            var itemTypes = _bookingItemTypes.ToList();
            UpdateBookingItemTypes();
            // If the rows are the same and in the same order, only the texts are refreshed.
            if (itemTypes.SequenceEqual(_bookingItemTypes))
            {
                _bookingDetailsListAdapter.NotifyDataSetChanged();
            }
            else
            {
                // The adapter's view types are row positions, so other rows need new holders.
                _bookingDetailsListAdapter = new BookingDetailsListAdapter(_bookingItemTypes, () => this, OnBookingItemClicked);
                _rvBookingDetails.SetAdapter(_bookingDetailsListAdapter);
            }
            // Picked up is offered only while the booking is Accepted.
            _btnPickedUp.Visibility = _booking.Status == DispatchStatus.Accepted ? ViewStates.Visible : ViewStates.Gone;
            // Options shows when at least one of its actions is available.
            _btnBookingOptions.Visibility = _booking.CanUpdateDriverNotes || CanSplitFare || CanAddTrackers ? ViewStates.Visible : ViewStates.Gone;
            _btnBookingCancel.Visibility = _booking.CanCancel ? ViewStates.Visible : ViewStates.Gone;
            _btnAcceptSplit.Visibility = _btnDeclineSplit.Visibility = IsSplitInvitation ? ViewStates.Visible : ViewStates.Gone;
            ShowVehicle();

            // Example: the booking completes, rating is allowed and no rating was sent yet, so
            // onDone gets true. A cancelled booking gets false.
            if (_closeWhenFinished && !_finished && !_booking.IsActive)
            {
                _finished = true;
                _onDone?.Invoke(this, _booking.Status == DispatchStatus.Completed && _booking.CanRateTrip && !_booking.DriverRatingSubmitted);
            }
        }

        /// <summary>
        /// The rows the booking has something to show for, in the order of the trip summary.
        /// </summary>
        private void UpdateBookingItemTypes()
        {
            _bookingItemTypes.Clear();
            // The ETA row appears only when an ETA is known and the taxi is Accepted or
            // Dispatched.
            if (VehicleEta.HasValue && (_booking.Status == DispatchStatus.Accepted || _booking.Status == DispatchStatus.Dispatched))
            {
                _bookingItemTypes.Add(BookingItemType.Eta);
            }
            _bookingItemTypes.Add(BookingItemType.PickupTime);
            if (!string.IsNullOrWhiteSpace(_booking.Identifier?.UserBookingReference))
            {
                _bookingItemTypes.Add(BookingItemType.BookingNumber);
            }
            _bookingItemTypes.Add(BookingItemType.PaymentType);
            var hasVehicle = !string.IsNullOrWhiteSpace(_booking.VehicleDescription) || !string.IsNullOrWhiteSpace(_booking.BookingStatus?.Vehicle?.Description);
            // The vehicle row shows the car's number once a vehicle description is known, and
            // before that the ordered car type.
            _bookingItemTypes.Add(hasVehicle ? BookingItemType.CarNumber : BookingItemType.CarType);
            if (_booking.Tip != null)
            {
                _bookingItemTypes.Add(BookingItemType.Tip);
            }
            // A quote takes precedence over a bid. The amount must be above zero, and a missing
            // price adds neither row.
            if (_booking.Price?.Type == BookingPriceType.Quote && _booking.Price?.Amount > 0)
            {
                _bookingItemTypes.Add(BookingItemType.Quote);
            }
            else if (_booking.Price?.Type == BookingPriceType.Bid && _booking.Price?.Amount > 0)
            {
                _bookingItemTypes.Add(BookingItemType.Bid);
            }
            if (!string.IsNullOrWhiteSpace(_booking.Pickup?.Remark?.Name))
            {
                _bookingItemTypes.Add(BookingItemType.Remarks);
            }
            if (_booking.IsPreferredService)
            {
                _bookingItemTypes.Add(BookingItemType.PreferredService);
            }
            if (_booking.IsPreferredDriver)
            {
                _bookingItemTypes.Add(BookingItemType.PreferredDriver);
            }
            if (!string.IsNullOrWhiteSpace(_booking.PromoCode))
            {
                _bookingItemTypes.Add(BookingItemType.Promocode);
            }
            // The split row shows when either the booking or its latest status marks the fare as
            // split.
            if (_booking.IsSplitPayment || _booking.BookingStatus?.IsSplitPayment == true)
            {
                _bookingItemTypes.Add(BookingItemType.SplitPayment);
            }
            if (_booking.TrackingContacts?.Count > 0)
            {
                _bookingItemTypes.Add(BookingItemType.TrackMyTaxi);
            }
        }

        /// <summary>
        /// The taxi's ETA as the latest status (or push) gives it, else the booking's own.
        /// </summary>
        private double? VehicleEta => _booking.BookingStatus?.Vehicle?.VehicleETAInMinutes ?? _booking.VehicleETAInMinutes;

        /// <summary>
        /// Marks the pickup and centres the camera on it at zoom 15. A booking without a pickup
        /// location leaves the camera where it is.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            var pickup = _booking.Pickup?.Address?.GEOLocation;
            if (pickup != null)
            {
                var position = new LatLng(pickup.Latitude, pickup.Longitude);
                _map.AddMarker(new MarkerOptions().SetPosition(position).SetTitle(Resources.GetString(Resource.String.pickup)));
                _map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(position, 15));
            }
            // A status that arrived before the map was ready has its taxi drawn now.
            ShowVehicle();
        }

        /// <summary>
        /// The booking's taxi where its latest status places it, while the booking is live.
        /// </summary>
        private void ShowVehicle()
        {
            var vehicle = _booking.BookingStatus?.Vehicle;
            if (_map == null)
            {
                return;
            }
            // The marker is removed when the status no longer places a taxi or the booking is
            // over.
            if (vehicle?.GEOLocation == null || !_booking.IsActive)
            {
                _vehicleMarker?.Remove();
                _vehicleMarker = null;
                return;
            }
            var position = new LatLng(vehicle.GEOLocation.Latitude, vehicle.GEOLocation.Longitude);
            // The existing marker is moved rather than added again, so only one taxi marker
            // exists.
            if (_vehicleMarker != null)
            {
                _vehicleMarker.Position = position;
                return;
            }
            // The icon is drawn as a 30 by 30 bitmap in the app's icon colours, and the marker's
            // title is the vehicle's description.
            var icon = AppStyle.ImageOfVehicleMarker(new RectF(0, 0, 30, 30), ContextCompat.GetColor(Activity, Resource.Color.iconFillColor), ContextCompat.GetColor(Activity, Resource.Color.iconInnerFillColor));
            _vehicleMarker = _map.AddMarker(new MarkerOptions().SetPosition(position).SetTitle(vehicle.Description).SetIcon(BitmapDescriptorFactory.FromBitmap(icon)));
        }

        /// <summary>
        /// A tap acts only when that action is allowed at that moment. Other rows, and rows whose
        /// action is not allowed, do nothing.
        /// </summary>
        private void OnBookingItemClicked(BookingItemType itemType)
        {
            if (itemType == BookingItemType.Tip && _booking.CanUpdate)
            {
                UpdateTip();
            }
            else if (itemType == BookingItemType.Remarks && _booking.CanUpdateDriverNotes)
            {
                EditRemarks();
            }
            else if (itemType == BookingItemType.TrackMyTaxi && CanAddTrackers)
            {
                TrackMyTaxi();
            }
            else if (itemType == BookingItemType.SplitPayment && CanSplitFare)
            {
                SplitFare();
            }
        }

        /// <summary>
        /// The live booking's options: a higher tip while the booking can be changed, the driver's
        /// remark until the passenger is on board.
        /// </summary>
        private void ShowOptions()
        {
            // Each option is passed only while it is allowed, and null otherwise. The current tip
            // and the currency symbol go with them.
            new BookingOptionsDialogFragment(CanSplitFare ? SplitFare : null, CanAddTrackers ? TrackMyTaxi : null, _booking.CanUpdate ? UpdateTip : null, _booking.CurrencySymbol, _booking.Tip,
                _booking.CanUpdateDriverNotes ? EditRemarks : null).Show(ParentFragmentManager, "Booking Options");
        }

        /// <summary>
        /// Trackers need the app setting switched on and a live booking.
        /// </summary>
        private bool CanAddTrackers => GlobalBookerModel.Instance.AppConfiguration?.TrackMyTaxiEnabled == true && _booking.IsActive;

        /// <summary>
        /// Splitting also requires the customer to own the booking.
        /// </summary>
        private bool CanSplitFare => GlobalBookerModel.Instance.AppConfiguration?.SplitPayEnabled == true && _booking.BookingOwner && _booking.IsActive;

        /// <summary>
        /// Another customer's booking whose fare this customer was invited to share.
        /// </summary>
        private bool IsSplitInvitation => _booking.Status == DispatchStatus.Invitation && !_booking.BookingOwner;

        private void SplitFare()
        {
            var activity = (AppCompatActivity)Activity;
            // Whether contacts may be read is passed on to the split screen.
            var permissionGranted = activity.CheckSelfPermission(Android.Manifest.Permission.ReadContacts) == Android.Content.PM.Permission.Granted;
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new SplitPaymentsFragment(_booking, permissionGranted));
        }

        /// <summary>
        /// Answers with the invitation the model marked as this customer's, and closes; the model
        /// tells the screen below how it went.
        /// </summary>
        private void AnswerSplitPayment(SplitPaymentRequestStatusType answer)
        {
            var customerID = GlobalBookerModel.Instance.Customer?.CustomerID;
            // The token comes from the split entry whose UserID matches the signed-in customer.
            // With no match, null is sent.
            var token = _booking.SplitPaymentsList.FirstOrDefault(s => s.UserID == customerID)?.Token;
            GlobalBookerModel.Instance.AnswerSplitPaymentBooking(_booking, token, answer);
            _onDone?.Invoke(this, false);
        }

        /// <summary>
        /// More contacts may follow the live booking: the tracker screen hands back the numbers
        /// picked, and they go to the server under a PIN.
        /// </summary>
        private void TrackMyTaxi()
        {
            var activity = (AppCompatActivity)Activity;
            var permissionGranted = activity.CheckSelfPermission(Android.Manifest.Permission.ReadContacts) == Android.Content.PM.Permission.Granted;
            // When the tracker screen hands back the chosen numbers, a PIN dialog opens, and the
            // PIN is sent as text along with them.
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new TrackingDetailsFragment(_booking.TrackingContacts, true, permissionGranted, (mobiles, fragment) =>
                new PinInfoDialog(pin => AddTrackers(mobiles, pin.ToString(), fragment), null).Show(ParentFragmentManager, "Pin Info Dialog")));
        }

        /// <summary>
        /// On success the tracker screen is removed and the rows are refreshed, which updates the
        /// tracker count. The server's message is shown in either case.
        /// </summary>
        private void AddTrackers(List<string> mobiles, string pin, TrackingDetailsFragment fragment)
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.AddTrackMyTaxiLiveBookingContacts(_booking, mobiles, pin, (success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (success)
                {
                    FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, fragment);
                    UpdateStatus();
                }
                new LORRIRIAAlertDialogFragment(null, message).Show(ParentFragmentManager, "Track My Taxi Dialog");
            }));
        }

        private void UpdateTip()
        {
            // Only the tip is sent, and the remark is passed as null.
            new TipSelectionDialogFragment(_booking.Tip, true, tip => UpdateBooking(tip, null)).Show(ParentFragmentManager, "Tip Selection");
        }

        /// <summary>
        /// The area's pickup remarks as the home screen lists them; "none" clears the remark.
        /// </summary>
        private void EditRemarks()
        {
            var model = GlobalBookerModel.Instance;
            var isHome = model.IsHomeLocation(_booking.Pickup?.Address?.GEOLocation);
            // The "none" entry carries its own identifier, which stands for clearing the remark.
            var remarks = new List<NameIdentifierPair>
            {
                new NameIdentifierPair { Name = Resources.GetString(Resource.String.none), Identifier = "MTICLEARREMARK" }
            };
            var pickupRemarks = (isHome ? model.HomeRemarks : model.RoamingRemarks)?.Pickup;
            if (pickupRemarks != null)
            {
                remarks.AddRange(pickupRemarks);
            }
            if ((isHome ? model.HomeBookingDefaults : model.RoamingBookingDefaults)?.AllowFreeFormRemarks == true)
            {
                // Free-form text adds an empty entry at the very top. Example: area remarks A and
                // B give the list empty, none, A, B.
                remarks.Insert(0, new NameIdentifierPair { Identifier = string.Empty, Name = string.Empty });
            }

            var activity = (AppCompatActivity)Activity;
            // Current is null when the booking has no remark name, and otherwise a Clone of the
            // booking's remark.
            var current = string.IsNullOrWhiteSpace(_booking.Pickup?.Remark?.Name) ? null : _booking.Pickup.Remark.Clone() as NameIdentifierPair;
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new RemarksFragment(current, remarks, (remark, fragment) =>
            {
                FragmentsManager.Instance.RemoveFragment(activity, fragment);
                // The names are compared ordinally, with null counted as empty, so picking the
                // same remark sends nothing. Example: current "Gate 2" and a null choice differ,
                // so an empty-named remark is sent.
                if (string.CompareOrdinal(remark?.Name ?? string.Empty, current?.Name ?? string.Empty) != 0)
                {
                    UpdateBooking(null, remark ?? new NameIdentifierPair { Name = string.Empty });
                }
            }));
        }

        /// <summary>
        /// The rows refresh whatever the outcome. The dialog is titled booking_updated only on
        /// success, and it always shows the server's message.
        /// </summary>
        private void UpdateBooking(TipInfo tip, NameIdentifierPair remark)
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.UpdateBooking(_booking, tip, remark, (success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                UpdateStatus();
                new LORRIRIAAlertDialogFragment(success ? Resources.GetString(Resource.String.booking_updated) : null, message).Show(ParentFragmentManager, "Booking Update Dialog");
            }));
        }

        private void NotifyPickedUp()
        {
            _progressBar.Visibility = ViewStates.Visible;
            // A message is shown only when the model returns one.
            GlobalBookerModel.Instance.NotifyUserPickedUp(_booking, message => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (message != null)
                {
                    new LORRIRIAAlertDialogFragment(null, message).Show(ParentFragmentManager, "Picked Up Dialog");
                }
            }));
        }

        /// <summary>
        /// Asks first. The server's answer is shown; the cancelled booking then shows its new status,
        /// or the screen closes as it does for any finished booking.
        /// </summary>
        private void CancelBooking()
        {
            // Cancelling happens only after the bottom sheet confirms. The server's message is
            // then shown under the cancel_booking title.
            new CancelBookingBottomSheetDialogFragment(() =>
            {
                _progressBar.Visibility = ViewStates.Visible;
                GlobalBookerModel.Instance.CancelBooking(_booking, (success, message) => Activity?.RunOnUiThread(() =>
                {
                    _progressBar.Visibility = ViewStates.Gone;
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.cancel_booking), message).Show(ParentFragmentManager, "Cancel Booking Dialog");
                }));
            }).Show(ParentFragmentManager, "Cancel Booking");
        }

        public void OnBackButtonClick()
        {
            // Back never asks for a rating.
            _onDone?.Invoke(this, false);
        }

        /// <summary>
        /// The details adapter reads this for every row, and it is always true here.
        /// </summary>
        public bool HideDetailsViewVisible => true;

        /// <summary>
        /// The ETA is cut to whole minutes and the text uppercased: 4.8 shows as 4. A missing ETA
        /// shows 0.
        /// </summary>
        public SpannableString EtaDescription =>
            new SpannableString($"{Resources.GetString(Resource.String.eta)} {(int)(VehicleEta ?? 0)}{Resources.GetString(Resource.String.mins)}".ToUpper());

        public string PickupTimeDescription => _booking.BookingDetailTimeDescription?.ToUpper();

        /// <summary>
        /// The row is only listed when the reference is not blank, so "#" is never shown alone.
        /// </summary>
        public string BookingNumberDescription => '#' + _booking.Identifier?.UserBookingReference;

        /// <summary>
        /// The latest status's split list is used when present, otherwise the booking's own. The
        /// row shows how many entries it has.
        /// </summary>
        public string BookingSplitPaymentDescription => (_booking.BookingStatus?.SplitPayments ?? _booking.SplitPaymentsList).Count.ToString();

        /// <summary>
        /// With no tracking contacts this reads "0".
        /// </summary>
        public string ParentTrackerDescription => (_booking.TrackingContacts?.Count ?? 0).ToString();

        public string PaymentDescription
        {
            get
            {
                var description = _fleetServiceSettings?.PaymentMethodDescription(_booking.PaymentMethod) ?? string.Empty;
                // The card's name is appended only to card payments that have one, giving the
                // fleet's description, then " - ", then the card name.
                return _booking.PaymentMethod != BookingPaymentMethod.Card || string.IsNullOrWhiteSpace(_booking.Card?.CardName)
                    ? description
                    : description + " - " + _booking.Card.CardName;
            }
        }

        /// <summary>
        /// The booking's vehicle description comes first, then the latest status's, then the
        /// ordered car type.
        /// </summary>
        public string CarTypeDescription =>
            !string.IsNullOrWhiteSpace(_booking.VehicleDescription) ? _booking.VehicleDescription
            : !string.IsNullOrWhiteSpace(_booking.BookingStatus?.Vehicle?.Description) ? _booking.BookingStatus.Vehicle.Description
            : _booking.CarType?.Name;

        /// <summary>
        /// A missing tip or an amount of zero or less reads as none. Otherwise the tip's own name
        /// is shown.
        /// </summary>
        public string TipDescription => !(_booking.Tip?.Amount > 0) ? Resources.GetString(Resource.String.none) : _booking.Tip.Name;

        public string RemarksDescription => _booking.Pickup?.Remark?.Name;

        /// <summary>
        /// The amount is cut to a whole number after the currency symbol: 12.75 shows as 12.
        /// </summary>
        public string BidDescription => $"{_booking.CurrencySymbol}{(int)(_booking.Price?.Amount ?? 0)}";

        /// <summary>
        /// This is the same format as the bid, and the two rows are never both listed.
        /// </summary>
        public string QuoteDescription => $"{_booking.CurrencySymbol}{(int)(_booking.Price?.Amount ?? 0)}";

        /// <summary>
        /// The text reads using or not_using. The row itself is only listed when the preferred
        /// service is on.
        /// </summary>
        public string PreferredServiceDescription =>
            Resources.GetString(_booking.IsPreferredService ? Resource.String.@using : Resource.String.not_using);

        public string PreferredDriverDescription => _booking.PreferredDriverNumber;

        public string PromoCodeDescription => _booking.PromoCode;
    }
}
