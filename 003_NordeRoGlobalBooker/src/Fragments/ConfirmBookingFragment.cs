using System;
using System.Collections.Generic;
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
    /// ETA and the pickup remark, which can still be changed. The booking goes back through onDone.
    /// serviceDetails and dataFieldsChecked are taken for the place data fields, which this screen
    /// does not show.
    /// </summary>
    public class ConfirmBookingFragment : Fragment, IBackButton
    {
        readonly BookingDetails _booking;
        readonly int _eta;
        readonly FleetServiceSettings _fleetServiceSettings;
        readonly List<NameIdentifierPair> _remarks;
        readonly Action<BookingDetails, ConfirmBookingFragment> _onDone;
        TextView _lblRemarks;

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
            view.FindViewById<TextView>(Resource.Id.lblEta).Text = $"{Resources.GetString(Resource.String.eta)} {_eta}{Resources.GetString(_eta > 1 ? Resource.String.mins : Resource.String.min)}".ToUpper();

            _lblRemarks = view.FindViewById<TextView>(Resource.Id.lblRemarks);
            _lblRemarks.Text = _booking.Pickup?.Remark?.Name ?? Resources.GetString(Resource.String.none);
            _lblRemarks.Click += (sender, args) => ChangeRemark();

            view.FindViewById<Button>(Resource.Id.btnConfirm).Click += (sender, args) => _onDone?.Invoke(_booking, this);
            return view;
        }

        void ChangeRemark()
        {
            var activity = (AppCompatActivity)Activity;
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer,
                new RemarksFragment(_booking.Pickup?.Remark?.Clone() as NameIdentifierPair, _remarks, (remark, fragment) =>
                {
                    _booking.Pickup.Remark = remark?.Clone() as NameIdentifierPair;
                    _lblRemarks.Text = remark?.Name ?? Resources.GetString(Resource.String.none);
                    FragmentsManager.Instance.RemoveFragment(activity, fragment);
                }));
        }

        public void OnBackButtonClick()
        {
            _onDone?.Invoke(_booking, this);
        }
    }
}
