/*
 * Shows the caller's booking, lets the remark and pickup place data fields be edited, and either
 * returns it or leaves it. The constructor keeps the booking, and OnCreateView binds its values to
 * labels and wires the taps. The remarks and place detail screens are opened on top through
 * FragmentsManager, and their callbacks write straight into that booking before closing
 * themselves. Confirm returns the same object, edits included. Back closes this screen itself
 * rather than through a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The booking about to be made, for a last look: pickup, destination, car type, payment, the
    /// ETA and the pickup remark, which can still be changed, and, where the home system asks for
    /// them, the pickup place's data fields. Confirm hands the booking back through onDone; back
    /// leaves without booking. serviceDetails and dataFieldsChecked are taken but not used.
    /// </summary>
    public class ConfirmBookingFragment : Fragment, IBackButton
    {
        /// <summary>
        /// The caller's booking object, not a copy: remark and data field edits land on it at once,
        /// before confirm or back.
        /// </summary>
        private readonly BookingDetails _booking;
        /// <summary>
        /// Minutes to pickup; -1 hides the ETA label.
        /// </summary>
        private readonly int _eta;
        private readonly FleetServiceSettings _fleetServiceSettings;
        /// <summary>
        /// The choices offered on the remarks screen; they are passed on as they are.
        /// </summary>
        private readonly List<NameIdentifierPair> _remarks;
        private readonly Action<BookingDetails, ConfirmBookingFragment> _onDone;
        private TextView _lblRemarks;
        private ProgressBar _progressBar;

        public ConfirmBookingFragment(BookingDetails booking, int eta, FleetServiceSettings fleetServiceSettings, ServiceDetails serviceDetails,
            List<NameIdentifierPair> remarks, bool dataFieldsChecked, Action<BookingDetails, ConfirmBookingFragment> onDone)
        {
            _booking = booking;
            _eta = eta;
            _fleetServiceSettings = fleetServiceSettings;
            _remarks = remarks;
            _onDone = onDone;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ConfirmBookingFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            view.FindViewById<TextView>(Resource.Id.lblPickupAddress).Text = _booking.Pickup?.Address?.HomeScreenAddress;
            view.FindViewById<TextView>(Resource.Id.lblDestinationAddress).Text = _booking.Destination?.Address?.HomeScreenAddress ?? Resources.GetString(Resource.String.none);
            view.FindViewById<TextView>(Resource.Id.lblCarType).Text = _booking.CarType?.Name ?? Resources.GetString(Resource.String.any);
            view.FindViewById<TextView>(Resource.Id.lblPaymentMethod).Text = _fleetServiceSettings?.PaymentMethodDescription(_booking.PaymentMethod);
            var lblEta = view.FindViewById<TextView>(Resource.Id.lblEta);
            // The unit is singular unless _eta is above 1, so 0 and 1 read as min and 2 as mins;
            // the whole line is upper-cased.
            lblEta.Text = $"{Resources.GetString(Resource.String.eta)} {_eta}{Resources.GetString(_eta > 1 ? Resource.String.mins : Resource.String.min)}".ToUpper();
            lblEta.Visibility = _eta == -1 ? ViewStates.Gone : ViewStates.Visible;

            _lblRemarks = view.FindViewById<TextView>(Resource.Id.lblRemarks);
            _lblRemarks.Text = _booking.Pickup?.Remark?.Name ?? Resources.GetString(Resource.String.none);
            _lblRemarks.Click += (sender, args) => ChangeRemark();

            // Place data fields are offered when they are enabled and the pickup is a named place.
            var lblPlaceDetails = view.FindViewById<TextView>(Resource.Id.lblPlaceDetails);
            // Comparing with true keeps the row hidden when the app configuration is null.
            lblPlaceDetails.Visibility = GlobalBookerModel.Instance.AppConfiguration?.DataFieldsEnabled == true && !string.IsNullOrWhiteSpace(_booking.Pickup?.Address?.Place) ? ViewStates.Visible : ViewStates.Gone;
            lblPlaceDetails.Click += (sender, args) => ShowPlaceDetails();
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            // HomeFragment makes the returned booking its current one and submits it.
            view.FindViewById<Button>(Resource.Id.btnConfirm).Click += (sender, args) => _onDone?.Invoke(_booking, this);
            return view;
        }

        private void ChangeRemark()
        {
            var activity = (AppCompatActivity)Activity;
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer,
                new RemarksFragment(_booking.Pickup?.Remark?.Clone() as NameIdentifierPair, _remarks, (remark, fragment) =>
                {
                    // Clones are stored so the booking shares no object with the remarks screen; a
                    // null remark clears the pickup remark and shows none.
                    _booking.Pickup.Remark = remark?.Clone() as NameIdentifierPair;
                    _lblRemarks.Text = remark?.Name ?? Resources.GetString(Resource.String.none);
                    FragmentsManager.Instance.RemoveFragment(activity, fragment);
                }));
        }

        /// <summary>
        /// Fetches the pickup place's data fields and opens them; Save puts the edited fields on the
        /// booking, back keeps what it had.
        /// </summary>
        private void ShowPlaceDetails()
        {
            var activity = (AppCompatActivity)Activity;
            _progressBar.Visibility = ViewStates.Visible;
            // The activity is read once at tap time, and the lookup's callback is posted to the UI
            // thread before touching views. When no place is found, the spinner stops and nothing
            // opens.
            GlobalBookerModel.Instance.GetPlaceByID(_booking.Pickup.Address.Place, place => activity.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (place == null)
                {
                    return;
                }
                FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer,
                    new PlaceDetailFragment(_booking.Pickup.Address.GEOLocation, _booking.DataFields ?? place.DataFields ?? new List<DataField>(), (fragment, dataFields) =>
                    {
                        // The saved fields are copied to a new list; a null result leaves the
                        // booking's fields unchanged.
                        _booking.DataFields = dataFields?.ToList() ?? _booking.DataFields;
                        FragmentsManager.Instance.RemoveFragment(activity, fragment);
                    }));
            }));
        }

        public void OnBackButtonClick()
        {
            // Back books nothing, and the place's data fields filled in here are dropped.
            _booking.DataFields = null;
            // onDone is not called, so HomeFragment does not submit; a remark changed here stays
            // on the booking.
            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this);
        }
    }
}
