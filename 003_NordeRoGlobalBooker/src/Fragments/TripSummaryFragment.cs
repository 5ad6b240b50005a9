/*
 * Shows a summary of one booking: a fixed map centred on the pickup, a label listing the pickup
 * and destination addresses, a list of detail rows, and a driver rating bar. OnCreateView wires
 * the views, then fills the shared `_bookingItemTypes` list either at once for a home pickup or
 * later through a service-details callback for a roaming one. The detail list's adapter reads the
 * row text back through the `IBookingDetails` properties at the end of the class. A rating of
 * three stars or more is sent at once. One or two stars swaps the bar for six feedback buttons,
 * and the chosen button sends the rating with a reason. Closing the result dialog, or pressing
 * back, hands control to the `_onDone` callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;

using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.ItemDecorations;
using NordeRo.GlobalBooker.Models;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using NordeRo.GlobalBooker.Fragments.DialogFragments;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The adapter reaches this fragment through `CallingFragment`, so the description properties
    /// below supply the text of each detail row.
    /// </summary>
    public class TripSummaryFragment : Fragment, IBackButton, IOnMapReadyCallback, IBookingDetails
    {
        private RelativeLayout _rootLayout;
        /// <summary>
        /// Called with this fragment when the user navigates back, and again when the rating result
        /// dialog is confirmed.
        /// </summary>
        private readonly Action<TripSummaryFragment> _onDone;
        private LinearLayout _llRatingFeedback;
        private LinearLayout _llRatingBar;
        private RatingBar _ratingBar;
        private TextView _lblAddressInfo;
        private ProgressBar _progressBar;

        /// <summary>
        /// Starts at five stars and changes only on a user rating of at least one. The float is
        /// truncated, so 3.5 stars becomes 3.
        /// </summary>
        private int _rating = 5;

        private readonly Booking _booking;
        private FleetServiceSettings _fleetServiceSettings;
        private SupportMapFragment _mapFragment;
        private GoogleMap _map;
        private RecyclerView _rvBookingDetails;
        private BookingDetailsListAdapter _bookingDetailsListAdapter;

        /// <summary>
        /// The adapter is given this same list instance, so rows are rebuilt by clearing and
        /// refilling it, never by replacing it.
        /// </summary>
        private readonly List<BookingItemType> _bookingItemTypes = new List<BookingItemType>();
        /// <summary>
        /// Set only on the roaming path, where the rows arrive through a callback after the adapter
        /// already exists; it makes that callback refresh the adapter once.
        /// </summary>
        private bool _notifyOnBookingDetails;
        /// <summary>
        /// Holds the pickup remark choices that SetupRemarks builds.
        /// </summary>
        private List<NameIdentifierPair> _remarks = new List<NameIdentifierPair>();

        /// <summary>
        /// The booking and the completion callback are kept for use when the view is created and
        /// when the rating finishes.
        /// </summary>
        public TripSummaryFragment(Booking booking, Action<TripSummaryFragment> onDone)
        {
            _booking = booking;
            _onDone = onDone;

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var root = inflater.Inflate(Resource.Layout.TripSummaryFragment, null);
            _rootLayout = root.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            var toolBar = root.FindViewById<Toolbar>(Resource.Id.toolbar);
            // The toolbar becomes the support action bar with an up arrow, and its navigation
            // click goes the same way as the back button.
            toolBar?.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolBar);
            var ab = ((AppCompatActivity)Activity).SupportActionBar;
            ab.SetDisplayHomeAsUpEnabled(true);

            if (toolBar != null)
                toolBar.NavigationClick += (sender, args) => OnBackButtonClick();

            _llRatingFeedback = root.FindViewById<LinearLayout>(Resource.Id.llRatingFeedback);

            // Each of the six buttons shows an option's Name and carries its Identifier as a tag,
            // which FeedbackOptionClicked parses as an int. ElementAt throws if the configuration
            // has fewer than six options.
            var driverRatingFeedbackOptions = GlobalBookerModel.Instance.AppConfiguration.DriverRatingFeedbackOptions;
            var btnFeedbackOption1 = root.FindViewById<Button>(Resource.Id.btnFeedbackOption1);
            btnFeedbackOption1.Text = driverRatingFeedbackOptions?.ElementAt(0)?.Name;
            btnFeedbackOption1.Tag = driverRatingFeedbackOptions?.ElementAt(0)?.Identifier;
            btnFeedbackOption1.Click += FeedbackOptionClicked;
            var btnFeedbackOption2 = root.FindViewById<Button>(Resource.Id.btnFeedbackOption2);
            btnFeedbackOption2.Text = driverRatingFeedbackOptions?.ElementAt(1)?.Name;
            btnFeedbackOption2.Tag = driverRatingFeedbackOptions?.ElementAt(1)?.Identifier;
            btnFeedbackOption2.Click += FeedbackOptionClicked;
            var btnFeedbackOption3 = root.FindViewById<Button>(Resource.Id.btnFeedbackOption3);
            btnFeedbackOption3.Text = driverRatingFeedbackOptions?.ElementAt(2)?.Name;
            btnFeedbackOption3.Tag = driverRatingFeedbackOptions?.ElementAt(2)?.Identifier;
            btnFeedbackOption3.Click += FeedbackOptionClicked;
            var btnFeedbackOption4 = root.FindViewById<Button>(Resource.Id.btnFeedbackOption4);
            btnFeedbackOption4.Text = driverRatingFeedbackOptions?.ElementAt(3)?.Name;
            btnFeedbackOption4.Tag = driverRatingFeedbackOptions?.ElementAt(3)?.Identifier;
            btnFeedbackOption4.Click += FeedbackOptionClicked;
            var btnFeedbackOption5 = root.FindViewById<Button>(Resource.Id.btnFeedbackOption5);
            btnFeedbackOption5.Text = driverRatingFeedbackOptions?.ElementAt(4)?.Name;
            btnFeedbackOption5.Tag = driverRatingFeedbackOptions?.ElementAt(4).Identifier;
            btnFeedbackOption5.Click += FeedbackOptionClicked;
            var btnFeedbackOption6 = root.FindViewById<Button>(Resource.Id.btnFeedbackOption6);
            btnFeedbackOption6.Text = driverRatingFeedbackOptions?.ElementAt(5)?.Name;
            btnFeedbackOption6.Tag = driverRatingFeedbackOptions?.ElementAt(5)?.Identifier;
            btnFeedbackOption6.Click += FeedbackOptionClicked;

            _llRatingBar = root.FindViewById<LinearLayout>(Resource.Id.llRatingbar);
            _ratingBar = root.FindViewById<RatingBar>(Resource.Id.ratingbar);
            // Rating changes made in code are ignored. For example, a user choice of 2 stars hides
            // the bar and shows the feedback buttons, so the rating is sent only once a reason is
            // picked. A choice of 4 stars calls SubmitRating with no reason.
            _ratingBar.RatingBarChange += (sender, args) =>
            {
                if (!args.FromUser) return;
                // A change to fewer than one star is ignored and the stored rating is kept.
                if (args.Rating < 1) return;
                _rating = (int)args.Rating;
                if (_rating <= 2)
                {
                    _llRatingBar.Visibility = ViewStates.Gone;
                    _llRatingFeedback.Visibility = ViewStates.Visible;
                }
                else
                    SubmitRating();
            };

            _lblAddressInfo = root.FindViewById<TextView>(Resource.Id.lblAddressInfo);

            // The map comes from a child fragment, and OnMapReady runs when GetMapAsync delivers
            // it.
            _mapFragment = ChildFragmentManager.FindFragmentById(Resource.Id.map).JavaCast<SupportMapFragment>();
            _mapFragment?.GetMapAsync(this);

            _rvBookingDetails = root.FindViewById<RecyclerView>(Resource.Id.rvBookingDetails);

            // The adapter is built over the shared row list, and CallingFragment is passed as a
            // method group so it can reach the description properties.
            _bookingDetailsListAdapter = new BookingDetailsListAdapter(_bookingItemTypes, CallingFragment, null);

            var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);

            _rvBookingDetails?.SetLayoutManager(layoutManager);
            _rvBookingDetails?.SetAdapter(_bookingDetailsListAdapter);
            _rvBookingDetails?.SetItemAnimator(new DefaultItemAnimator());
            var itemDecoration = new BookingDetailsItemDecoration(_rvBookingDetails?.Context);
            _rvBookingDetails?.AddItemDecoration(itemDecoration);

            // On the roaming path the list can still be empty here; the rows appear when
            // UpdateBookingItemTypes runs from the callback.
            _bookingDetailsListAdapter.NotifyDataSetChanged();

            _progressBar = root.FindViewById<ProgressBar>(Resource.Id.progressBar);

            var model = GlobalBookerModel.Instance;
            // The pickup location decides between home and roaming. A home pickup uses cached
            // service details right away, so the list is filled before this view is returned. A
            // roaming pickup sets the notify flag before the request, so the callback refreshes
            // the adapter whenever it runs.
            bool isHome = model.IsHomeLocation(_booking?.Pickup?.Address?.GEOLocation);

            if (isHome)
            {
                SetupRemarks(true);
                UpdateBookingItemTypes(model.HomeServiceDetails);
            }
            else
            {
                SetupRemarks(false);
                _notifyOnBookingDetails = true;
                model.GetServiceDetails(_booking?.Pickup?.Address?.GEOLocation, false, UpdateBookingItemTypes);
            }

            var topDownView = root.FindViewById<TopDownView>(Resource.Id.customTopDownView);
            topDownView.UpdateFillColor(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor));

            // The address label depends only on the booking, so it is built once here.
            UpdateUI();

            return root;
        }

        /// <summary>
        /// Both lists are cleared in place; the adapter still holds `_bookingItemTypes`, so it sees
        /// an empty list after this.
        /// </summary>
        public override void OnDestroyView()
        {
            _remarks?.Clear();
            _bookingItemTypes?.Clear();
            base.OnDestroyView();
        }

        /// <summary>
        /// Nothing is sent if the tag is missing or is not an integer. Otherwise the tag becomes
        /// the feedback identifier, and the button's text is sent as the remark.
        /// </summary>
        private void FeedbackOptionClicked(object sender, EventArgs e)
        {
            if (sender is not Button button) return;
            if (!int.TryParse(button.Tag?.ToString(), out var ratingIdentifier)) return;
            var ratingRemarks = button.Text;
            SubmitRating(ratingIdentifier, ratingRemarks);
        }

        /// <summary>
        /// The progress bar shows while RateTrip runs with the stored `_rating`. Its callback hides
        /// the bar and shows the returned message in a dialog whose action calls `_onDone`. When
        /// called from the rating bar, the identifier and remarks are null.
        /// </summary>
        private void SubmitRating(int? ratingIdentifier = null, string remarks = null)
        {
            Activity?.RunOnUiThread(() => _progressBar.Visibility = ViewStates.Visible);
            GlobalBookerModel.Instance.RateTrip(_booking, _rating, ratingIdentifier, remarks, (message) => 
            {
                Activity?.RunOnUiThread(() => _progressBar.Visibility = ViewStates.Gone);
                new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.driver_rating), message, () => _onDone?.Invoke(this)).Show(ParentFragmentManager, "Trip Rating Dialog");
            });
        }

        /// <summary>
        /// Builds `_remarks` from the home or the roaming remark set, picked by `isHome`. For
        /// example, if free-form remarks are allowed and there are two pickup remarks r1 and r2,
        /// the result is [empty free-form entry, none, r1, r2].
        /// </summary>
        private void SetupRemarks(bool isHome)
        {
            List<NameIdentifierPair> remarksPickup = null;
            if (!isHome)
            {
                if (GlobalBookerModel.Instance.RoamingRemarks != null)
                {
                    var pickUpRemarks = GlobalBookerModel.Instance.RoamingRemarks?.Pickup;
                    if (pickUpRemarks != null)
                    {
                        remarksPickup = pickUpRemarks.ToList();
                    }
                }
            }
            else
            {
                if (GlobalBookerModel.Instance.HomeRemarks != null)
                {
                    var pickUpRemarks = GlobalBookerModel.Instance.HomeRemarks?.Pickup;
                    if (pickUpRemarks != null)
                    {
                        remarksPickup = pickUpRemarks.ToList();
                    }
                }
            }

            var bookingDefaults = isHome ? GlobalBookerModel.Instance.HomeBookingDefaults : GlobalBookerModel.Instance.RoamingBookingDefaults;

            // The list is re-created if it has been set to null, then cleared, so repeated calls
            // do not pile up entries.
            _remarks ??= new List<NameIdentifierPair>();

            _remarks?.Clear();
            //Add the clear remarks always
            NameIdentifierPair clear = new NameIdentifierPair { Name = Resources.GetString(Resource.String.none), Identifier = "MTICLEARREMARK" };
            _remarks?.Add(clear);
            if (remarksPickup != null)
            {
                foreach (var remark in remarksPickup)
                {
                    _remarks?.Add(remark);
                }
            }

            if (bookingDefaults?.AllowFreeFormRemarks == true)
            {
                //Add the free form remark as the first item
                _remarks.Insert(0, new NameIdentifierPair { Identifier = string.Empty, Name = string.Empty });
            }

            // When the booking has a pickup remark, its text is written into the entry whose
            // Identifier equals the pickup's Identifier, if one exists.
            if (!string.IsNullOrWhiteSpace(_booking.Pickup?.Remark?.Name))
            {
                var remarkItem = _remarks?.FirstOrDefault(remark => string.CompareOrdinal(remark?.Identifier, _booking?.Pickup?.Identifier) == 0);

                if (remarkItem != null)
                    remarkItem.Name = _booking.Pickup.Remark.Name;
            }
        }

        /// <summary>
        /// Runs directly on the home path and as the GetServiceDetails callback on the roaming
        /// path. It first finds the fleet settings whose Identifier matches the booking's fleet. It
        /// then rebuilds the rows in a fixed order: pickup time, an optional booking number,
        /// payment, then either car number or car type, then the optional tip, price, remarks,
        /// preferred service, preferred driver and promo code.
        /// </summary>
        private void UpdateBookingItemTypes(ServiceDetails serviceDetails)
        {
            _fleetServiceSettings = serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, _booking?.Fleet?.Identifier) == 0);

            _bookingItemTypes.Clear();
            _bookingItemTypes.Add(BookingItemType.PickupTime);

            if (!string.IsNullOrWhiteSpace(_booking?.Identifier?.UserBookingReference))
            {
                _bookingItemTypes.Add(BookingItemType.BookingNumber);
            }
            _bookingItemTypes.Add(BookingItemType.PaymentType);
            // A vehicle description on the booking or on its status means a car is assigned, so
            // the car number row is shown instead of the car type row.
            if (!string.IsNullOrWhiteSpace(_booking?.VehicleDescription) || !string.IsNullOrWhiteSpace(_booking?.BookingStatus?.Vehicle?.Description))
            {
                _bookingItemTypes.Add(BookingItemType.CarNumber);
            }
            else
            {
                _bookingItemTypes.Add(BookingItemType.CarType);
            }

            // A tip row needs a card payment, tips enabled for the fleet, a non-empty tip list and
            // a tip on the booking. A bid row needs a destination and a Bid price type; a quote
            // row needs a destination, a Quote type and an amount above zero. A null count or
            // amount compares as false.
            bool showTip = _booking.PaymentMethod == BookingPaymentMethod.Card && (_fleetServiceSettings?.TipsEnabled ?? false) && serviceDetails?.Tips?.Count > 0 && _booking.Tip != null;
            bool showBid = _booking?.Destination != null && _booking?.Price?.Type == BookingPriceType.Bid;
            bool showQuote = (_booking?.Destination != null && _booking?.Price?.Type == BookingPriceType.Quote && _booking?.Price?.Amount > 0);

            // If neither a tip nor a bid is shown, a looser rule applies. The tip row is shown for
            // card payments with tips enabled even if the booking has no tip yet. For example, a
            // card booking with no tip, tips enabled, three tip choices and a quote of 20 ends
            // with the Tip and Quote rows.
            if (!showTip && !showBid)
            {
                if (_booking.PaymentMethod == BookingPaymentMethod.Card)
                {
                    if (_fleetServiceSettings?.TipsEnabled == true)
                    {
                        showTip = serviceDetails?.Tips?.Count > 0;
                    }
                }

                if (!showQuote)
                {
                    if (_fleetServiceSettings?.FixedPriceBidEnabled == true)
                    {
                        // Without a quote, a fleet that allows fixed-price bids shows the bid row
                        // when the booking has a destination and an estimate above zero.
                        showBid = _booking?.Destination != null && _booking?.Price?.Estimate > 0;
                    }
                }
            }

            if (showTip)
            {
                _bookingItemTypes.Add(BookingItemType.Tip);
            }

            // At most one price row is added, and a quote takes the place of a bid.
            if (showQuote)
            {
                _bookingItemTypes.Add(BookingItemType.Quote);
            }
            else if (showBid)
            {
                _bookingItemTypes.Add(BookingItemType.Bid);
            }

            if (!string.IsNullOrWhiteSpace(_booking?.Pickup?.Remark?.Name))
            {
                _bookingItemTypes.Add(BookingItemType.Remarks);
            }

            if (_fleetServiceSettings?.PreferredServiceEnabled == true && _booking.PaymentMethod == BookingPaymentMethod.Card)
            {
                _bookingItemTypes.Add(BookingItemType.PreferredService);
            }

            if (_booking?.IsPreferredDriver == true)
            {
                _bookingItemTypes.Add(BookingItemType.PreferredDriver);
            }
            if (!string.IsNullOrWhiteSpace(_booking?.PromoCode))
            {
                _bookingItemTypes.Add(BookingItemType.Promocode);
            }
            // The flag is cleared before notifying, so later calls do not refresh the adapter
            // again.
            if (_notifyOnBookingDetails)
            {
                _notifyOnBookingDetails = false;
                _bookingDetailsListAdapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Builds the text "\nPICKUP\n&lt;pickup&gt;" followed by either
        /// "\n\nDESTINATION\n&lt;destination&gt;\n" or "\n". `start` and `end` are the indexes of
        /// the newline before the heading and before the address. For example, with a pickup label
        /// of "Pickup", start is 0 and end is 7, and the heading span runs from 0 to 7.
        /// </summary>
        private void UpdateUI()
        {
            var text = new StringBuilder();
            text.Append("\n");
            int? start = text?.ToString()?.Length - 1;
            text.Append(Resources.GetString(Resource.String.pickup).ToUpper());
            text.Append("\n");
            int? end = text?.ToString()?.Length - 1;
            // A comma is used only when both address lines are non-blank; otherwise the lines are
            // joined directly, and a null line adds nothing.
            var pickupAddress = string.IsNullOrWhiteSpace(_booking?.Pickup?.Address?.AddressLine1) || string.IsNullOrWhiteSpace(_booking?.Pickup?.Address?.AddressLine2)
                ? _booking?.Pickup?.Address?.AddressLine1 + _booking?.Pickup?.Address?.AddressLine2
                : _booking?.Pickup?.Address?.AddressLine1 + ", " + _booking?.Pickup?.Address?.AddressLine2;
            int? pickupAddressLength = pickupAddress?.Length ?? 0;
            text.Append(pickupAddress.ToUpper());

            var pickupColor = Color.White;
            var destinationColor = Color.White;

            SpannableStringBuilder messageBox = null;

            // A destination block is added only when its location passes IsValidLocation;
            // otherwise a single newline ends the text.
            if (_booking?.Destination?.Address?.GEOLocation?.IsValidLocation() == true)
            {
                text.Append("\n\n");
                int? startDestination = text?.ToString()?.Length - 1;
                string destination = Resources.GetString(Resource.String.destination).ToUpper();
                int? destinationLength = destination?.Length ?? 0;
                text.Append(destination);
                text.Append("\n");
                int? endDestination = text?.ToString()?.Length - 1;
                var destinationAddress = string.IsNullOrWhiteSpace(_booking?.Destination?.Address?.AddressLine1) || string.IsNullOrWhiteSpace(_booking?.Destination?.Address?.AddressLine2)
                    ? _booking?.Destination?.Address?.AddressLine1 + _booking?.Destination?.Address?.AddressLine2
                    : _booking?.Destination?.Address?.AddressLine1 + ", " + _booking?.Destination?.Address?.AddressLine2;
                int? destinationAddressLength = destinationAddress?.Length ?? 0;
                text.Append(destinationAddress.ToUpper());
                text.Append("\n");
                messageBox = new SpannableStringBuilder(text.ToString());
                // Each span starts at the newline before its section and is one character longer
                // than the text, so it covers the newline plus the heading or address. All four
                // spans use white.
                messageBox.SetSpan(new ForegroundColorSpan(pickupColor), start.Value, start.Value + Resources.GetString(Resource.String.pickup).Length + 1, SpanTypes.ExclusiveExclusive);
                messageBox.SetSpan(new ForegroundColorSpan(destinationColor), end.Value, end.Value + pickupAddressLength.Value + 1, SpanTypes.ExclusiveExclusive);
                messageBox.SetSpan(new ForegroundColorSpan(pickupColor), startDestination.Value, startDestination.Value + destinationLength.Value + 1, SpanTypes.ExclusiveExclusive);
                messageBox.SetSpan(new ForegroundColorSpan(destinationColor), endDestination.Value, endDestination.Value + destinationAddressLength.Value + 1, SpanTypes.ExclusiveExclusive);
            }
            else
            {
                text.Append("\n");
                messageBox = new SpannableStringBuilder(text.ToString());
                messageBox.SetSpan(new ForegroundColorSpan(pickupColor), start.Value, start.Value + Resources.GetString(Resource.String.pickup).Length + 1, SpanTypes.ExclusiveExclusive);
                messageBox.SetSpan(new ForegroundColorSpan(destinationColor), end.Value, end.Value + pickupAddressLength.Value + 1, SpanTypes.ExclusiveExclusive);
            }

            // The text is set as Spannable so the colour spans set above are kept.
            _lblAddressInfo.SetText(messageBox, TextView.BufferType.Spannable);

        }

        /// <summary>
        /// Handed to the adapter so it can read the row descriptions from this fragment.
        /// </summary>
        public IBookingDetails CallingFragment()
        {
            return this;
        }

        public void OnBackButtonClick()
        {
            _onDone?.Invoke(this);
        }

        /// <summary>
        /// Every gesture and the compass are turned off, so the map is a still image. It is centred
        /// on the pickup, or on the model's last location when the pickup has no location. The zoom
        /// comes from the configuration when that value is above zero, and is 15 otherwise.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            if (googleMap == null) return;
            _map = googleMap;
            googleMap.UiSettings.CompassEnabled = false;
            googleMap.UiSettings.RotateGesturesEnabled = false;
            googleMap.UiSettings.ScrollGesturesEnabled = false;
            googleMap.UiSettings.TiltGesturesEnabled = false;
            googleMap.UiSettings.ZoomGesturesEnabled = false;
            googleMap.UiSettings.MyLocationButtonEnabled = false;
            var model = GlobalBookerModel.Instance;

            LatLng latLng = null;
            if (_booking.Pickup?.Address?.GEOLocation == null)
            {
                latLng = new LatLng(GlobalBookerModel.Instance.LastLocation.Latitude, GlobalBookerModel.Instance.LastLocation.Longitude);
            }
            else
            {
                // The nullable latitude and longitude are cast to double, so a location with
                // either value missing throws here.
                latLng = new LatLng((double)_booking?.Pickup?.Address?.GEOLocation?.Latitude, (double)_booking?.Pickup?.Address?.GEOLocation?.Longitude);
            }
                    
            var cameraPosition =
                CameraPosition.InvokeBuilder()
                    .Target(latLng)
                    .Zoom(model.AppConfiguration?.DefaultBookingAcceptZoomLevel > 0
                        ? (float)model.AppConfiguration?.DefaultBookingAcceptZoomLevel
                        : 15)
                    .Build();

            var camera = CameraUpdateFactory.NewCameraPosition(cameraPosition);

            googleMap.MoveCamera(camera);
        }

        /// <summary>
        /// Fixed values for the details that this screen leaves blank: no ETA, no split-payment
        /// text, and a tracker value of "0".
        /// </summary>
        public bool HideDetailsViewVisible => true;
        public SpannableString EtaDescription => new SpannableString("");

        /// <summary>
        /// Upper-cased to match the address label above.
        /// </summary>
        public string PickupTimeDescription =>
            _booking?.BookingDetailTimeDescription.ToUpper();

        /// <summary>
        /// String concatenation turns a missing reference into an empty string, so that case gives
        /// just "#".
        /// </summary>
        public string BookingNumberDescription => '#' + _booking?.Identifier?.UserBookingReference;

        public string BookingSplitPaymentDescription => "";

        public string ParentTrackerDescription => "0";

        /// <summary>
        /// Returns the split text when the user owns the booking and it is split, taking either
        /// flag from the booking or from its status. Otherwise it returns the fleet's description
        /// of the payment method, and for cards adds the card name; for example, "Card" and "Work"
        /// give "Card - Work".
        /// </summary>
        public string PaymentDescription
        {
            get
            {
                // `.Value` requires a booking with a payment method set. A missing fleet setting
                // or a blank description becomes an empty string.
                var paymentDescription = _fleetServiceSettings?.PaymentMethodDescription((_booking?.PaymentMethod).Value);
                if (string.IsNullOrWhiteSpace(paymentDescription))
                {
                    paymentDescription = string.Empty;
                }
                if (((_booking?.BookingOwner ?? false) || _booking?.BookingStatus?.BookingOwner == true) && ((_booking?.IsSplitPayment ?? false) || _booking?.BookingStatus?.IsSplitPayment == true))
                {
                    return Android.App.Application.Context.GetString(Resource.String.split);
                }
                switch (_booking?.PaymentMethod)
                {
                    case BookingPaymentMethod.Card:
                        {
                            if (string.IsNullOrWhiteSpace(_booking.Card?.CardName))
                                return paymentDescription;
                            return paymentDescription + " - " + _booking.Card?.CardName;
                        }
                }
                return paymentDescription;
            }
        }

        /// <summary>
        /// Prefers the vehicle description on the booking, then the one on the booking status. It
        /// falls back to the car type name, and shows the "any" string when the type identifier is
        /// "0".
        /// </summary>
        public string CarTypeDescription
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_booking.VehicleDescription?.Trim()))
                {
                    return _booking.VehicleDescription;
                }
                else if (!string.IsNullOrWhiteSpace(_booking.BookingStatus?.Vehicle?.Description?.Trim()))
                {
                    return _booking.BookingStatus.Vehicle.Description;
                }

                return _booking?.CarType?.Identifier == "0"
                    ? Resources.GetString(Resource.String.any)
                    : _booking?.CarType?.Name;
            }
        }

        /// <summary>
        /// The "none" string is shown unless the tip amount is above zero.
        /// </summary>
        public string TipDescription =>
            !(_booking?.Tip?.Amount > 0) ? Resources.GetString(Resource.String.none) : _booking?.Tip?.Name;

        public string RemarksDescription =>
            !string.IsNullOrWhiteSpace(_booking?.Pickup?.Remark?.Name) ? _booking?.Pickup?.Remark?.Name : Resources.GetString(Resource.String.none);

        /// <summary>
        /// Shows "none" unless the price is a bid above zero. The amount is truncated to a whole
        /// number after the currency symbol, so 12.75 shows as 12.
        /// </summary>
        public string BidDescription
        {
            get
            {
                if (_booking?.Price?.Type != BookingPriceType.Bid || !(_booking?.Price?.Amount > 0))
                {
                    return Resources.GetString(Resource.String.none);
                }

                return $"{_booking?.CurrencySymbol}{(int) _booking?.Price?.Amount}";
            }
        }

        /// <summary>
        /// Works like BidDescription but for a Quote price type, with the same truncation of the
        /// amount.
        /// </summary>
        public string QuoteDescription
        {
            get
            {
                if (_booking?.Price?.Type != BookingPriceType.Quote || !(_booking?.Price?.Amount > 0))
                {
                    return Resources.GetString(Resource.String.none);
                }

                return $"{_booking?.CurrencySymbol}{(int)_booking?.Price?.Amount}";
            }
        }

        /// <summary>
        /// Picks the "using" or "not using" string from the booking's preferred-service flag.
        /// </summary>
        public string PreferredServiceDescription =>
            Resources.GetString(_booking?.IsPreferredService == true ? Resource.String.@using : Resource.String.not_using);

        /// <summary>
        /// An empty string, not "none", is returned when there is no driver number.
        /// </summary>
        public string PreferredDriverDescription =>
            !string.IsNullOrWhiteSpace(_booking?.PreferredDriverNumber) ? _booking?.PreferredDriverNumber : string.Empty;

        public string PromoCodeDescription =>
            !string.IsNullOrWhiteSpace(_booking?.PromoCode) ? _booking?.PromoCode : string.Empty;
    }
}
