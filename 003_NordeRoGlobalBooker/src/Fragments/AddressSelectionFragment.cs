using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Networking.GeocodeService;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// Address search for a pickup or a destination: the recent locations and the favourites of
    /// the area first, then the places the geocode service finds for the typed text. The chosen
    /// address goes to onAddressSelected as a booking location.
    /// </summary>
    public class AddressSelectionFragment : Fragment, IBackButton
    {
        private readonly GEOLocation _location;
        private readonly BookingLocation _bookingLocation;
        private readonly bool _isPickup;
        private readonly bool _showAddressDetails;
        private readonly IGeocodeService _geocodeService;
        private readonly Action<BookingLocation, AddressSelectionFragment> _onAddressSelected;
        private readonly Action<AddressSelectionFragment> _backButtonClicked;
        private readonly bool _isHomeBooking;

        // The adapter keeps this list: the favourites, then the search results.
        private readonly List<object> _addresses = new List<object>();
        private AddressListAdapter _addressListAdapter;
        private RecyclerView _rvRecentLocations;
        private ProgressBar _progressBar;
        private string _searchText;

        /// <summary>
        /// location biases the search; with showAddressDetails the chosen address opens its details
        /// (number, building, remark) before it is handed back; the callers pass isHomeBooking true
        /// for a booking away from home, which lists the roaming favourites, else the home ones;
        /// Home and Work are listed first.
        /// </summary>
        public AddressSelectionFragment(GEOLocation location, BookingLocation bookingLocation, bool isPickup, bool showAddressDetails, IGeocodeService geocodeService,
            Action<BookingLocation, AddressSelectionFragment> onAddressSelected, Action<AddressSelectionFragment> backButtonClicked, bool isHomeBooking)
        {
            _location = location;
            _bookingLocation = bookingLocation;
            _isPickup = isPickup;
            _showAddressDetails = showAddressDetails;
            _geocodeService = geocodeService;
            _onAddressSelected = onAddressSelected;
            _backButtonClicked = backButtonClicked;
            _isHomeBooking = isHomeBooking;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AddressSelectionFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            view.FindViewById<TextView>(Resource.Id.lblTitle).Text = Resources.GetString(_isPickup ? Resource.String.pickup_address : Resource.String.destination_address);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            // Google's place search needs the area to look in.
            if (_geocodeService is GoogleGeocodeAddressService googleGeocodeService)
            {
                var centre = new LatLng(_location.Latitude, _location.Longitude);
                googleGeocodeService.SetGeocodeClient(null, new LatLngBounds(centre, centre));
            }

            _rvRecentLocations = view.FindViewById<RecyclerView>(Resource.Id.rvRecentLocations);
            _rvRecentLocations.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            _rvRecentLocations.SetAdapter(new RecentLocationsListAdapter(location => SelectLocation(location?.Clone() as BookingLocation)));

            _addressListAdapter = new AddressListAdapter(_addresses, OnAddressClicked);
            var rvAddresses = view.FindViewById<RecyclerView>(Resource.Id.rvAddresses);
            rvAddresses.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvAddresses.SetAdapter(_addressListAdapter);
            ShowFavorites();

            var txtSearch = view.FindViewById<EditText>(Resource.Id.txtSearch);
            txtSearch.Hint = _bookingLocation?.Address?.HomeScreenAddress;
            txtSearch.TextChanged += (sender, args) => Search(txtSearch.Text);
            return view;
        }

        private void ShowFavorites()
        {
            var model = GlobalBookerModel.Instance;
            _addresses.Clear();
            _addresses.AddRange(new[] { model.HomeFavorite, model.WorkFavorite }.Where(f => f != null)
                .Concat((_isHomeBooking ? model.FavoriteRoamingLocations : model.FavoriteHomeLocations) ?? Enumerable.Empty<FavoriteLocation>())
                .Select(f => f.Address));
            _rvRecentLocations.Visibility = ViewStates.Visible;
            _addressListAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// An empty search shows the recent locations and favourites again; otherwise the places
        /// found replace them, unless a newer search has started meanwhile.
        /// </summary>
        private void Search(string searchText)
        {
            _searchText = searchText?.Trim();
            if (string.IsNullOrWhiteSpace(_searchText))
            {
                ShowFavorites();
                return;
            }

            var query = _searchText;
            _progressBar.Visibility = ViewStates.Visible;
            _geocodeService.RetrievePlace(query, _isPickup ? LocationType.Pickup : LocationType.Destination, places => Activity?.RunOnUiThread(() =>
            {
                if (query != _searchText)
                {
                    return;
                }
                _progressBar.Visibility = ViewStates.Gone;
                _rvRecentLocations.Visibility = ViewStates.Gone;
                _addresses.Clear();
                if (places != null)
                {
                    _addresses.AddRange(places);
                }
                _addressListAdapter.NotifyDataSetChanged();
            }));
        }

        /// <summary>
        /// A full address is taken as it is; a place suggestion is looked up first.
        /// </summary>
        private void OnAddressClicked(Address address, string placeId)
        {
            if (address != null)
            {
                SelectAddress(address);
                return;
            }
            _progressBar.Visibility = ViewStates.Visible;
            _geocodeService.RetrievePlaceDetail(placeId, placeAddress => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (placeAddress != null)
                {
                    SelectAddress(placeAddress);
                }
            }));
        }

        private void SelectAddress(Address address)
        {
            SelectLocation(new BookingLocation { Address = address.Clone() as Address, AddressType = LocationAddressType.Address });
        }

        private void SelectLocation(BookingLocation location)
        {
            if (!_showAddressDetails)
            {
                _onAddressSelected?.Invoke(location, this);
                return;
            }

            var activity = (AppCompatActivity)Activity;
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer,
                new AddressDetailsFragment(location, _isPickup ? LocationType.Pickup : LocationType.Destination, (detailedLocation, fragment) =>
                {
                    FragmentsManager.Instance.RemoveFragment(activity, fragment);
                    _onAddressSelected?.Invoke(detailedLocation, this);
                }));
        }

        /// <summary>
        /// Called by reflection (FragmentsManager.ForceCloseFragment) when another screen takes
        /// over; it closes this screen as back does.
        /// </summary>
        public void ForceCloseFragment()
        {
            _backButtonClicked?.Invoke(this);
        }

        public void OnBackButtonClick()
        {
            _backButtonClicked?.Invoke(this);
        }
    }
}
