/*
 * Builds the main booking screen: a map whose centre sets the pickup point, pickup and destination
 * rows, a promotion banner, a sideways-scrolling carousel of booking features, and Book Now and
 * Book Later buttons. OnCreateView inflates the layout, wires every click handler, and asks for
 * the map with GetMapAsync, so the map is only ready later through the IOnMapReadyCallback the
 * class implements. The pickup and destination rows open an AddressSelectionFragment with a
 * geocode service chosen from the roaming setting and whether the pickup lies at the home
 * location. The selection callbacks clear the estimate, remove that fragment, and then update
 * CurBooking, the map camera and the UI on the UI thread. The fragment also subscribes to
 * HomeActivity events, booking history changes and split-payment prompts; split-payment prompts
 * are guarded by a lock-protected flag.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using GeoTimeZone;
using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.Networking.GeocodeService;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static Android.Widget.LinearLayout;
using Android.Gms.Location;
using NordeRo.GlobalBooker.Utilities;
using Android.Gms.Common.Apis;
using static Android.Content.PM.PackageManager;
using static Android.Gms.Location.FusedLocationProviderClient;
using Android;
using NordeRo.MapUtilBinding;
using NordeRo.GlobalBooker.CustomControl;
using Android.Net;
using static Android.Gms.Maps.GoogleMap;
using NordeRo.GlobalBooker.Dialogs;

namespace NordeRo.GlobalBooker.Fragments
{
    public partial class HomeFragment : AndroidX.Fragment.App.Fragment, IOnMapReadyCallback, GoogleMap.IOnCameraMoveListener, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMyLocationButtonClickListener, GoogleMap.IOnCameraMoveStartedListener, IBackButton
    {
        /// <summary>
        /// The booking being built on this screen; selection callbacks change its pickup,
        /// destination and price, and the Book Now and Book Later handlers do nothing while it is
        /// null.
        /// </summary>
        public BookingDetails CurBooking { get; private set; }
        public TipInfo DefaultTip { get; private set; }
        public ServiceEstimateResponseData Estimate { get; private set; }
        public bool TipsCarouselSelected { get; set; }

        private readonly object _bookingLock = new object();
        private readonly Action _onLogout;
        private readonly Object _gpsDialogLock = new Object();
        /// <summary>
        /// Guards _canLoadDetails, which split-payment prompts read and clear from event callbacks.
        /// </summary>
        private readonly Object _bookingDetailsLock = new();

        private const int RcLastContactPermissionCheck = 1000;

        /// <summary>
        /// Record why the camera last moved: the pickup search callback sets the search flag and
        /// clears the location-button flag before moving the camera.
        /// </summary>
        private bool _mapMoveByLocationButton = true, _mapMoveBySearch;
        private bool _performReverseGeocodeOnLoad = true;
        /// <summary>
        /// Minutes shown in the ETA label when the view is created; EtaDescription turns it into
        /// the styled text.
        /// </summary>
        private int _eta = 15;
        private bool _showingGPSDialog;
        private bool _submittingBooking;

        private BookingDetailsFragment _bookingDetailsFragment;
        /// <summary>
        /// Set true at the end of OnCreateView and cleared once a split booking opens the status
        /// screen, so later split-payment prompts return early.
        /// </summary>
        private bool _canLoadDetails = false;
        private Dictionary<string, Marker> _vehicleMarkers;
        /// <summary>
        /// Starts at MinValue so the first CanLoadTripSummary check always passes.
        /// </summary>
        private DateTime _lastTripSummaryLoadTime = DateTime.MinValue;
        private object _tripSummaryLock = new object();
        //Others
        private SupportMapFragment _mapFragment;
        private GoogleMap _map;
        private RelativeLayout _rootLayout;
        private LinearLayout _llPromotionAdLayout;
        private TextView _txtPromotionAdLabel;
        private LinearLayout _llPickupAddressDetails;
        private TextView _txtPickAddress;
        private View _addressSeparator;
        private LinearLayout _llShowDestination;
        private RelativeLayout _rlDestinationDetails;
        private TextView _txtDestinationAddress;
        private FrameLayout _hideDestinationView;
        private ProgressBar _progressBar;
        private LocationPinView _imgUserLocation;
        private LinearLayout _btnLeftArrow;
        private RecyclerView _rvCarousel;
        private LinearLayout _btnRightArrow;
        private LinearLayout _btnBookNow;
        private TextView _lblEtaMins;
        private ProgressBar _etaProgressBar;
        private LinearLayout _btnBookLater;
        private LinearLayout _llNonServicedAreaBookingOptions;
        private LinearLayout _btnNonServiced;
        private LinearLayout _llServicedAreaBookingOptions;
        private FrameLayout _etaMinsView;

        private CarousalCardAdapter _carousalCardAdapter;
        private OnScrollListener _onScrollListener;

        /// <summary>
        /// The roaming service is assigned only when roaming is enabled; the address handlers pick
        /// it only when roaming is allowed and the pickup is not at the home location.
        /// </summary>
        private IGeocodeService _homeGeocodeService, _roamingGeocodeService;
        /// <summary>
        /// Declared as object, but the pickup callback stores an Address here and casts it back to
        /// read HomeScreenAddress.
        /// </summary>
        private object _bookingAddress;
        private ServiceDetails _serviceDetails;
        private HostConfiguration _hostConfiguration;
        private bool _checkNearbyCars;
        private Android.OS.Handler _nearbyCarHandler;
        private Java.Lang.Runnable _nearbyCarRunnable;
        private string _serviceFailureMessage;
        private bool _ignoreClearAddress = false;
        private List<NameIdentifierPair> _remarks;
        private NameIdentifierPair _selectedRemark;
        private List<BookingFeature> _bookingFeatures;
        private PromotionCampaignDetails _promotionCampaignDetails;
        private bool _dataFieldsChecked;
        private bool _skipPaymentMethodUpdate;
        /// <summary>
        /// Cancelled before an address picker opens, so an estimate for the address being replaced
        /// is not left running.
        /// </summary>
        private GetServiceEstimateRequest _estimateRequest;
        private bool _forceOnbookingHistoryChanged;

        /// <summary>
        /// Android recreates fragments through a public parameterless constructor; an instance
        /// built this way has no logout callback.
        /// </summary>
        public HomeFragment() { }

        public HomeFragment(Action onLogout)
        {
            _onLogout = onLogout;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Reset on every view creation, so a recreated view starts with payment updates
            // enabled and booking history treated as changed.
            _skipPaymentMethodUpdate = false;
            _forceOnbookingHistoryChanged = true;
            _homeGeocodeService = GlobalBookerModel.Instance.HomeGeocodeService;
            // The roaming geocoder is taken only when the app configuration enables roaming.
            if (GlobalBookerModel.Instance.AppConfiguration.RoamingEnabled)
            {
                _roamingGeocodeService = GlobalBookerModel.Instance.RoamingGeocodeService;
            }
            _vehicleMarkers = new Dictionary<string, Marker>();

            // Inflated with a null root, so the layout's own root parameters are not applied
            // against a parent here.
            var view = inflater.Inflate(Resource.Layout.HomeFragment, null);

            _rootLayout = view.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            }
            ((AndroidX.AppCompat.App.AppCompatActivity)Activity).SetSupportActionBar(toolbar);

            AndroidX.AppCompat.App.ActionBar actionBar = ((AndroidX.AppCompat.App.AppCompatActivity)Activity).SupportActionBar;
            actionBar.SetDisplayHomeAsUpEnabled(true);
            // The menu icon is drawn into a 75 by 75 bitmap in the colour parsed from a string
            // resource and used as the up indicator.
            var menuIconBitmap = AppStyle.ImageOfMenuIcon(new RectF(0f, 0f, 75f, 75f), Android.Graphics.Color.ParseColor(this.Resources.GetString(Resource.String.menuIconColor)));
            actionBar.SetHomeAsUpIndicator(new Android.Graphics.Drawables.BitmapDrawable(this.Resources, menuIconBitmap));

            _llPromotionAdLayout = view.FindViewById<LinearLayout>(Resource.Id.llPromotionAdLayout);
            _llPromotionAdLayout.Visibility = ViewStates.Gone;

            _txtPromotionAdLabel = view.FindViewById<TextView>(Resource.Id.txtPromotionAdLabel);
            _txtPromotionAdLabel.Click += (object sender, EventArgs args) =>
            {
                // The banner opens a link only when the campaign has a non-blank URL and promotion
                // ads are enabled.
                if (!string.IsNullOrWhiteSpace(_promotionCampaignDetails?.PromotionCampaignURL) && _promotionCampaignDetails.PromotionAdsEnabled)
                {
                    var url = _promotionCampaignDetails?.PromotionCampaignURL;
                    if ((!url.StartsWith(System.Uri.UriSchemeHttp + "://")) && (!url.StartsWith(System.Uri.UriSchemeHttps + "://")))
                    {
                        url = System.Uri.UriSchemeHttp + "://" + url;
                    }
                    var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    this.StartActivity(intent);
                }
            };
            _txtPromotionAdLabel.Selected = true;

            _llPickupAddressDetails = view.FindViewById<LinearLayout>(Resource.Id.llPickupAddressDetails);
            _llPickupAddressDetails.Click += (object sender, EventArgs args) =>
            {
                // Home or roaming is decided from the current pickup's location; with no pickup,
                // the null location goes to IsHomeLocation.
                var isHomeBooking = GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation);
                var center = new GEOLocation(_map?.CameraPosition?.Target);
                var isRoamingAllowed = GlobalBookerModel.Instance.AppConfiguration?.RoamingEnabled ?? false;
                // The old estimate is cleared and any running estimate request cancelled before
                // the picker opens.
                ResetEstimate();
                _estimateRequest?.Cancel();
                FragmentsManager.Instance.AddFragment(
                    (AndroidX.AppCompat.App.AppCompatActivity)Activity,
                    Resource.Id.frameContainer,
                    new AddressSelectionFragment(
                        center,
                        CurBooking?.Pickup,
                        true,
                        true,
                        isRoamingAllowed
                             ? (isHomeBooking ? _homeGeocodeService : _roamingGeocodeService)
                             : _homeGeocodeService,
                        (BookingLocation location, AddressSelectionFragment fragment) =>
                        {
                            // Set before the camera move so code reacting to the move can see that
                            // it came from a search.
                            _mapMoveBySearch = true;
                            if (CurBooking != null)
                            {
                                ResetEstimate();
                                // A new pickup makes the old price invalid, so the price type
                                // falls back to None.
                                CurBooking.Price = new BookingPrice { Type = BookingPriceType.None };
                            }
                            FragmentsManager.Instance.RemoveFragment((AndroidX.AppCompat.App.AppCompatActivity)Activity, fragment, true, true);
                            // The selection callback may not run on the UI thread, so map and view
                            // changes are posted to it.
                            Activity?.RunOnUiThread(() =>
                            {
                                // False while the camera is moved, and true only after the pickup
                                // text has been filled from the chosen address.
                                _ignoreClearAddress = false;
                                var cameraPositionBuilder = CameraPosition.InvokeBuilder();
                                cameraPositionBuilder.Target(new LatLng(location.Address.GEOLocation.Latitude, location.Address.GEOLocation.Longitude));
                                // Zoom comes from DefaultBookingAcceptZoomLevel when it is above
                                // zero; for example, 17 gives zoom 17, while a null configuration
                                // or a value of 0 fails the comparison and gives 15.
                                cameraPositionBuilder.Zoom(GlobalBookerModel.Instance.AppConfiguration?.DefaultBookingAcceptZoomLevel > 0 ? (int)GlobalBookerModel.Instance.AppConfiguration?.DefaultBookingAcceptZoomLevel : 15);
                                var cameraPosition = cameraPositionBuilder.Build();
                                var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
                                _map.MoveCamera(cameraUpdate);
                                // With no address on the chosen location, an empty Address is
                                // stored so the cast on the next line still has an object.
                                _bookingAddress = location?.Address != null ? (location?.Address?.Clone() as Address) : new Address();
                                _txtPickAddress.Text = ((Address)_bookingAddress).HomeScreenAddress;
                                _ignoreClearAddress = true;
                                _mapMoveByLocationButton = false;
                                // The booking pickup is updated from the stored address, and the
                                // screen is refreshed once that update reports back.
                                UpdateBookingWithPickup((booking, s, arg3) =>
                                {
                                    UpdateUI();
                                });
                            });
                        },
                        (AddressSelectionFragment fragment) =>
                        {
                            FragmentsManager.Instance.RemoveFragment((AndroidX.AppCompat.App.AppCompatActivity)Activity, fragment, true, true);
                        },
                        !IsHomeBooking()
                    ),
                    false,
                    null,
                    false
                );
            };

            _txtPickAddress = view.FindViewById<TextView>(Resource.Id.txtPickUpAddress);
            _addressSeparator = view.FindViewById<View>(Resource.Id.addressSeparator);
            _llShowDestination = view.FindViewById<LinearLayout>(Resource.Id.llShowDestination);
            _llShowDestination.Visibility = ViewStates.Gone;
            // Tapping the collapsed destination prompt swaps it for the full destination row.
            _llShowDestination.Click += (object sender, EventArgs args) =>
            {
                _llShowDestination.Visibility = ViewStates.Gone;
                _rlDestinationDetails.Visibility = ViewStates.Visible;
            };

            _rlDestinationDetails = view.FindViewById<RelativeLayout>(Resource.Id.rlDestinationDetails);
            _rlDestinationDetails.Click += (object sender, EventArgs args) =>
            {
                var isHomeBooking = GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation);
                var center = new GEOLocation(_map?.CameraPosition?.Target);
                var isRoamingAllowed = GlobalBookerModel.Instance.AppConfiguration?.RoamingEnabled ?? false;
                ResetEstimate();
                _estimateRequest?.Cancel();
                FragmentsManager.Instance.AddFragment(
                    (AndroidX.AppCompat.App.AppCompatActivity)Activity,
                    Resource.Id.frameContainer,
                    new AddressSelectionFragment(
                        center,
                        CurBooking?.Destination,
                        false,
                        false,
                        isRoamingAllowed
                            ? (isHomeBooking ? _homeGeocodeService : _roamingGeocodeService)
                            : _homeGeocodeService,
                        (BookingLocation location, AddressSelectionFragment fragment) =>
                        {
                            if (CurBooking != null)
                            {
                                ResetEstimate();
                                // The chosen location becomes the destination and the price type
                                // goes back to None until a new estimate arrives.
                                CurBooking.Destination = location;
                                CurBooking.Price = new BookingPrice { Type = BookingPriceType.None };
                            }
                            FragmentsManager.Instance.RemoveFragment((AndroidX.AppCompat.App.AppCompatActivity)Activity, fragment, true, true);
                            Activity?.RunOnUiThread(() =>
                            {
                                // The UI is refreshed first; then a new estimate is requested for
                                // the changed route.
                                UpdateUI();
                                UpdateEstimate(null);
                            });
                        },
                        (AddressSelectionFragment fragment) =>
                        {
                            FragmentsManager.Instance.RemoveFragment((AndroidX.AppCompat.App.AppCompatActivity)Activity, fragment, true, true);
                        },
                        !IsHomeBooking()
                    ),
                    false,
                    null,
                    false
                );
            };
            _rlDestinationDetails.Visibility = ViewStates.Gone;
            _txtDestinationAddress = view.FindViewById<TextView>(Resource.Id.txtDestinationAddress);
            _hideDestinationView = view.FindViewById<FrameLayout>(Resource.Id.hideDestinationView);
            // Removing the destination clears it from the booking, drops the estimate and shows
            // the collapsed prompt again.
            _hideDestinationView.Click += (object sender, EventArgs args) =>
            {
                CurBooking.Destination = null;
                ResetEstimate();
                _llShowDestination.Visibility = ViewStates.Visible;
                _rlDestinationDetails.Visibility = ViewStates.Gone;
            };

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            _imgUserLocation = view.FindViewById<LocationPinView>(Resource.Id.imgUserLocation);

            _llNonServicedAreaBookingOptions = view.FindViewById<LinearLayout>(Resource.Id.llNonServicedAreaBookingOptions);

            _btnNonServiced = view.FindViewById<LinearLayout>(Resource.Id.btnNonServiced);
            // In an area with no service, the only button shows an explanatory alert instead of
            // booking.
            _btnNonServiced.Click += (object sender, EventArgs args) =>
            {
                var viewBookingOptionErrorDialog = new LORRIRIAAlertDialogFragment(this.Resources.GetString(Resource.String.non_service_area), this.Resources.GetString(Resource.String.non_service_area_message), null);
                viewBookingOptionErrorDialog.Show(ParentFragmentManager, "Non Service Area Dialog");
            };

            _llServicedAreaBookingOptions = view.FindViewById<LinearLayout>(Resource.Id.llServicedAreaBookingOptions);

            _btnLeftArrow = view.FindViewById<LinearLayout>(Resource.Id.llLeftArrow);
            _btnLeftArrow.Click += (object sender, EventArgs args) =>
            {
                // Left arrow jumps back to the first card.
                _rvCarousel.SmoothScrollToPosition(0);
            };

            var imgLeftArrow = view.FindViewById<ImageView>(Resource.Id.imgLeftArrow);
            var leftArrowBitmap = AppStyle.ImageOfLeftArrow(new RectF(0f, 0f, 19f, 30f), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.carousalHighlightColor));
            imgLeftArrow.SetImageBitmap(leftArrowBitmap);

            _rvCarousel = view.FindViewById<RecyclerView>(Resource.Id.rvCourousal);

            _btnRightArrow = view.FindViewById<LinearLayout>(Resource.Id.llRightArrow);
            _btnRightArrow.Click += (object sender, EventArgs args) =>
            {
                // Right arrow scrolls sideways by the carousel's right-edge coordinate, about one
                // visible width of cards.
                _rvCarousel.SmoothScrollBy(_rvCarousel.Right, _rvCarousel.ScrollY);
            };
            var imgRightArrow = view.FindViewById<ImageView>(Resource.Id.imgRightArrow);
            var rightArrowBitmap = AppStyle.ImageOfRightArrow(new RectF(0f, 0f, 19f, 30f), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.carousalHighlightColor));
            imgRightArrow.SetImageBitmap(rightArrowBitmap);

            _btnBookNow = view.FindViewById<LinearLayout>(Resource.Id.btnBookNow);
            _btnBookNow.Click += (object sender, EventArgs args) =>
            {
                // Book Now stamps the booking as next-available at the current UTC time before
                // creating it; Book Later passes true and keeps the requested date already on the
                // booking.
                if (CurBooking != null)
                {
                    CurBooking.RequestedDateType = BookingDateType.NextAvailable;
                    CurBooking.RequestedDateUTC = DateTime.UtcNow;
                    CreateBooking(false);
                }
            };

            _etaMinsView = view.FindViewById<FrameLayout>(Resource.Id.frmETAMins);
            // A remote default arrival time of -1 hides the ETA badge altogether.
            if (GlobalBookerModel.Instance.RemoteSettings?.DefaultNearestCarEstimatedArrivalTime == -1)
            {
                _etaMinsView.Visibility = ViewStates.Gone;
            }
            _lblEtaMins = view.FindViewById<TextView>(Resource.Id.lblEtaMins);
            _lblEtaMins.SetText(EtaDescription(_eta), TextView.BufferType.Spannable);
            _etaProgressBar = view.FindViewById<ProgressBar>(Resource.Id.etaProgressBar);

            _btnBookLater = view.FindViewById<LinearLayout>(Resource.Id.btnBookLater);
            _btnBookLater.Click += (object sender, EventArgs args) =>
            {
                if (CurBooking != null)
                {
                    CreateBooking(true);
                }
            };

            List<BookingFeature> tempBookingFeatures = new List<BookingFeature>();
            // Features are cloned from the app configuration and sorted ascending by Order before
            // being handed to the carousel adapter.
            foreach (var b in GlobalBookerModel.Instance.AppConfiguration?.BookingFeatures)
            {
                tempBookingFeatures.Add(b.Clone() as BookingFeature);
            }
            _bookingFeatures = tempBookingFeatures?.OrderBy(bf => bf.Order)?.ToList();
            _carousalCardAdapter = new CarousalCardAdapter(_bookingFeatures, Fragment);
            // One span with orientation 0 makes the grid a single horizontal row.
            var carousalLayoutManager = new GridLayoutManager(Activity, 1)
            {
                Orientation = 0
            };
            _rvCarousel.SetLayoutManager(carousalLayoutManager);

            // The listener reports whether cards remain off-screen on each side, and the arrows
            // are shown or hidden to match.
            _onScrollListener = new OnScrollListener(carousalLayoutManager, (showLeftArrow, showRightArrow) =>
            {
                _btnLeftArrow.Visibility = showLeftArrow ? ViewStates.Visible : ViewStates.Gone;
                _btnRightArrow.Visibility = showRightArrow ? ViewStates.Visible : ViewStates.Gone;
            });
            _rvCarousel.AddOnScrollListener(_onScrollListener);

            _rvCarousel.SetAdapter(_carousalCardAdapter);
            _rvCarousel.SetItemAnimator(new DefaultItemAnimator());

            // Dividers follow the layout manager's horizontal orientation, so they separate cards
            // side by side.
            var dividerDecoration = new DividerItemDecoration(_rvCarousel.Context, carousalLayoutManager.Orientation);
            _rvCarousel.AddItemDecoration(dividerDecoration);

            _mapFragment = ChildFragmentManager.FindFragmentById(Resource.Id.map).JavaCast<SupportMapFragment>();
            // The map's own my-location button is found inside the map fragment's view tree so it
            // can be repositioned.
            View locationButton = ((View)_mapFragment?.View.FindViewById(int.Parse("1")).Parent).FindViewById(int.Parse("2"));
            RelativeLayout.LayoutParams rlp = (RelativeLayout.LayoutParams)locationButton.LayoutParameters;
            // Passing 0 removes the top alignment and -1 adds bottom alignment, moving the button
            // to the bottom with 30-pixel right and bottom margins.
            rlp.AddRule(LayoutRules.AlignParentTop, 0);
            rlp.AddRule(LayoutRules.AlignParentBottom, -1);
            rlp.SetMargins(0, 0, 30, 30);
            // The map loads asynchronously; map setup continues in OnMapReady on this instance.
            _mapFragment.GetMapAsync(this);

            ((HomeActivity)Activity).OnClearBooking += OnClearBooking;
            ((HomeActivity)Activity).OnLocationUpdate += OnLocationUpdate;
            // From here on, split-payment prompts are allowed to open the booking status screen.
            _canLoadDetails = true;

            // History change events are wired only when a booking history already exists.
            if (GlobalBookerModel.Instance.BookingHistory != null)
            {
                GlobalBookerModel.Instance.BookingHistory.BookingHistoryChanged += OnBookingHistoryChanged;
            }
            // Split-payment prompts from the model are routed to this fragment in both the normal
            // and the logon case.
            GlobalBookerModel.Instance.OnPromptForSplitPaymentBooking += OnPromptForSplitPaymentBooking;
            GlobalBookerModel.Instance.OnLogonPromptForSplitPaymentBooking += OnOnLogonPromptForSplitPaymentBooking;
            return view;
        }

        /// <summary>
        /// Throttles trip-summary loads: the first read after more than two seconds returns true
        /// and records the time, so reading it uses up the slot. Reads at 0, 1.5 and 2.1 seconds
        /// after a load return true, false and true.
        /// </summary>
        private bool CanLoadTripSummary
        {
            get
            {
                lock (_tripSummaryLock)
                {
                    var secondsSinceLastLoad = (DateTime.UtcNow - _lastTripSummaryLoadTime).TotalSeconds;
                    if (secondsSinceLastLoad > 2)
                    {
                        _lastTripSummaryLoadTime = DateTime.UtcNow;
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Interval in milliseconds for nearby-vehicle refreshes; a remote setting of 10 gives
        /// 10000, and a missing or non-positive setting gives 15000.
        /// </summary>
        private int NearbyCarsCheckInterval
        {
            get
            {
                if (GlobalBookerModel.Instance.RemoteSettings?.NearestVehiclesUpdateIntervalSeconds > 0)
                {
                    return (GlobalBookerModel.Instance.RemoteSettings?.NearestVehiclesUpdateIntervalSeconds * 1000) ?? 0;
                }
                return 15000;
            }
        }

        /// <summary>
        /// With a pickup set but no car type, the identifier is null and the ordinal compare with
        /// "-1" is non-zero, so the result is false.
        /// </summary>
        public bool IsDefaultCarType
        {
            //If the Id is '-1', it implies no booking identifier has been specified by the User.
            get { return (CurBooking?.Pickup == null) || String.CompareOrdinal(CurBooking?.CarType?.Identifier, "-1") == 0; }
        }

        /// <summary>
        /// True when the booking's payment method equals the one in BookingDefaults(), including
        /// when both are null.
        /// </summary>
        public bool IsDefaultPaymentMethod
        {
            get { return CurBooking?.PaymentMethod == BookingDefaults()?.PaymentMethod; }
        }

        /// <summary>
        /// Builds the uppercase label, number and minutes text with no space before the minutes,
        /// using the singular unit for values of 1 or less. The first occurrence of the number is
        /// enlarged 1.5 times, so 15 gives a span covering the two digits.
        /// </summary>
        private SpannableString EtaDescription(int eta)
        {
            var minsLabel = this.Resources.GetString(eta > 1 ? Resource.String.mins : Resource.String.min).ToUpper();
            var etaLabel = this.Resources.GetString(Resource.String.eta).ToUpper();
            var description = string.Format("{0} {1}{2}", etaLabel, eta, minsLabel).ToUpper();
            var etaText = string.Format("{0}", eta);
            var start = description.IndexOf(etaText, StringComparison.Ordinal);
            var spannable = new SpannableString(description.ToUpper());
            spannable.SetSpan(new Android.Text.Style.RelativeSizeSpan(1.5f), start, start + etaText.Length, SpanTypes.ExclusiveExclusive);
            return spannable;
        }

        /// <summary>
        /// Handles a split-payment prompt: it clears any other visible screen, stops if details may
        /// not load, shows an error alert when a message is given, and otherwise opens the booking
        /// status screen for the split booking. The flag is cleared before the screen starts, so
        /// repeat prompts are ignored until OnCreateView runs again.
        /// </summary>
        private void OnPromptForSplitPaymentBooking(object sender, string errorMessage)
        {
            if (!FragmentsManager.Instance.IsHomeFragmentVisible((AndroidX.AppCompat.App.AppCompatActivity)Activity))
            {
                FragmentsManager.Instance.ClearVisibleActivity();
            }

            lock (_bookingDetailsLock)
            {
                if (!_canLoadDetails)
                {
                    return;
                }
            }

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                var splitPaymentErrorDialog = new LORRIRIAAlertDialogFragment(this.Resources.GetString(Resource.String.split_payments), errorMessage, null);
                splitPaymentErrorDialog.Show(ParentFragmentManager, "Split Payment Error");
                return;
            }

            if (GlobalBookerModel.Instance.SplitBooking != null)
            {
                lock (_bookingDetailsLock)
                {
                    _canLoadDetails = false;
                }
                StartActivity(new Intent(Activity, typeof(BookingStatusActivity)));
            }
        }

        /// <summary>
        /// Waits three seconds after logon and then hands the same message to ShowSplitPayment.
        /// </summary>
        private void OnOnLogonPromptForSplitPaymentBooking(object sender, string errorMessage)
        {
            Task.Delay(TimeSpan.FromSeconds(3)).ContinueWith(t =>
            {
                ShowSplitPayment(errorMessage);
            });
        }
    }
}
