using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// A booking's status and details, kept up to date with its status updates. It is also the
    /// IBookingDetails source that the details adapter reads its row texts from.
    /// </summary>
    public class BookingDetailsFragment : Fragment, IBackButton, IBookingDetails
    {
        readonly Booking _booking;
        readonly bool _closeWhenFinished;
        readonly Action<BookingDetailsFragment, bool> _onDone;
        readonly List<BookingItemType> _bookingItemTypes = new List<BookingItemType>();
        FleetServiceSettings _fleetServiceSettings;
        BookingDetailsListAdapter _bookingDetailsListAdapter;
        TextView _lblStatus;
        bool _finished;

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
            var serviceDetails = model.IsHomeLocation(_booking.Pickup?.Address?.GEOLocation) ? model.HomeServiceDetails : model.RoamingServiceDetails;
            _fleetServiceSettings = serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, _booking.Fleet?.Identifier) == 0);

            _lblStatus = view.FindViewById<TextView>(Resource.Id.lblStatus);
            _bookingDetailsListAdapter = new BookingDetailsListAdapter(_bookingItemTypes, () => this, null);
            var rvBookingDetails = view.FindViewById<RecyclerView>(Resource.Id.rvBookingDetails);
            rvBookingDetails.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvBookingDetails.SetAdapter(_bookingDetailsListAdapter);

            _booking.OnStatusUpdate += OnStatusUpdate;
            UpdateStatus();
            if (_booking.IsActive)
            {
                model.BookingStatusUpdate(_booking);
            }
            return view;
        }

        public override void OnDestroyView()
        {
            _booking.OnStatusUpdate -= OnStatusUpdate;
            base.OnDestroyView();
        }

        void OnStatusUpdate(object sender, Booking booking)
        {
            Activity?.RunOnUiThread(UpdateStatus);
        }

        void UpdateStatus()
        {
            _lblStatus.Text = _booking.DisplayStatusText;
            UpdateBookingItemTypes();
            _bookingDetailsListAdapter.NotifyDataSetChanged();

            if (_closeWhenFinished && !_finished && !_booking.IsActive)
            {
                _finished = true;
                _onDone?.Invoke(this, _booking.Status == DispatchStatus.Completed && _booking.CanRateTrip && !_booking.DriverRatingSubmitted);
            }
        }

        /// <summary>
        /// The rows the booking has something to show for, in the order of the trip summary.
        /// </summary>
        void UpdateBookingItemTypes()
        {
            _bookingItemTypes.Clear();
            if (_booking.VehicleETAInMinutes.HasValue && (_booking.Status == DispatchStatus.Accepted || _booking.Status == DispatchStatus.Dispatched))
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
            _bookingItemTypes.Add(hasVehicle ? BookingItemType.CarNumber : BookingItemType.CarType);
            if (_booking.Tip != null)
            {
                _bookingItemTypes.Add(BookingItemType.Tip);
            }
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
            if (_booking.IsSplitPayment || _booking.BookingStatus?.IsSplitPayment == true)
            {
                _bookingItemTypes.Add(BookingItemType.SplitPayment);
            }
            if (_booking.TrackingContacts?.Count > 0)
            {
                _bookingItemTypes.Add(BookingItemType.TrackMyTaxi);
            }
        }

        public void OnBackButtonClick()
        {
            _onDone?.Invoke(this, false);
        }

        public bool HideDetailsViewVisible => true;

        public SpannableString EtaDescription =>
            new SpannableString($"{Resources.GetString(Resource.String.eta)} {(int)(_booking.VehicleETAInMinutes ?? 0)}{Resources.GetString(Resource.String.mins)}".ToUpper());

        public string PickupTimeDescription => _booking.BookingDetailTimeDescription?.ToUpper();

        public string BookingNumberDescription => '#' + _booking.Identifier?.UserBookingReference;

        public string BookingSplitPaymentDescription => (_booking.SplitPaymentsList?.Count ?? 0).ToString();

        public string ParentTrackerDescription => (_booking.TrackingContacts?.Count ?? 0).ToString();

        public string PaymentDescription
        {
            get
            {
                var description = _fleetServiceSettings?.PaymentMethodDescription(_booking.PaymentMethod) ?? string.Empty;
                return _booking.PaymentMethod != BookingPaymentMethod.Card || string.IsNullOrWhiteSpace(_booking.Card?.CardName)
                    ? description
                    : description + " - " + _booking.Card.CardName;
            }
        }

        public string CarTypeDescription =>
            !string.IsNullOrWhiteSpace(_booking.VehicleDescription) ? _booking.VehicleDescription
            : !string.IsNullOrWhiteSpace(_booking.BookingStatus?.Vehicle?.Description) ? _booking.BookingStatus.Vehicle.Description
            : _booking.CarType?.Name;

        public string TipDescription => !(_booking.Tip?.Amount > 0) ? Resources.GetString(Resource.String.none) : _booking.Tip.Name;

        public string RemarksDescription => _booking.Pickup?.Remark?.Name;

        public string BidDescription => $"{_booking.CurrencySymbol}{(int)(_booking.Price?.Amount ?? 0)}";

        public string QuoteDescription => $"{_booking.CurrencySymbol}{(int)(_booking.Price?.Amount ?? 0)}";

        public string PreferredServiceDescription =>
            Resources.GetString(_booking.IsPreferredService ? Resource.String.@using : Resource.String.not_using);

        public string PreferredDriverDescription => _booking.PreferredDriverNumber;

        public string PromoCodeDescription => _booking.PromoCode;
    }
}
