/*
 * Handles taps on the home screen's booking-feature cards, rebuilds the carousel of features
 * offered for the current booking, and opens booking confirmation and the trip status screen. Each
 * handler returns early when there is no CurBooking. It then either clears a value on the booking
 * directly or opens a dialog or fragment whose callback sets it, and calls BindBookingFeatures so
 * the carousel reflects the change. BindBookingFeatures starts from the app-configured feature
 * list and drops each entry whose conditions fail for the current fleet, payment method, location
 * and remark settings. It then sorts the rest by Order and refills the adapter's list.
 * ConfirmBooking hands the booking to a confirmation fragment whose callback stores the edited
 * booking and calls SubmitBooking, while ShowTripSummary starts the status activity only while
 * _canLoadDetails is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;

using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;

using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Fragments.DialogFragments;

namespace NordeRo.GlobalBooker.Fragments
{
    public partial class HomeFragment : AndroidX.Fragment.App.Fragment,
        IOnMapReadyCallback,
        GoogleMap.IOnCameraMoveListener,
        GoogleMap.IOnCameraIdleListener,
        GoogleMap.IOnMyLocationButtonClickListener,
        GoogleMap.IOnCameraMoveStartedListener,
        IBackButton
    {
        #region Booking Feature Events

        public void PreferredServicePressed()
        {
            if (CurBooking == null)
            {
                return;
            }
            
            // Settings are matched by ordinal identifier against BookingFleet(). The result is
            // null when there are no service details or no matching fleet, and that case falls
            // into the alert branch below.
            FleetServiceSettings fleetServiceSettings = _serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, BookingFleet()?.Identifier) == 0);
            // An empty or whitespace message counts as the service not being offered for the
            // selected car type, so the user gets an alert and the booking is left unchanged.
            if (string.IsNullOrWhiteSpace(fleetServiceSettings?.PreferredServiceMessage))
            {
                MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.preferred_service),
                    Resources.GetString(Resource.String.service_not_available_for_selected_car_type),
                    Activity,
                    false);
                return;
            }
            
            // Pressing while the service is already on switches it off with no dialog; only
            // switching it on asks for confirmation.
            if (CurBooking?.IsPreferredService ?? false)
            {
                CurBooking.IsPreferredService = false;
                
                BindBookingFeatures();
                return;
            }
            
            string title = Resources.GetString(Resource.String.preferred_service);
            string message = fleetServiceSettings.PreferredServiceMessage;
            LORRIRIAAlertDialogWithTwoButtons dialog = new LORRIRIAAlertDialogWithTwoButtons(title, 
                message, 
                Resources.GetString(Resource.String.cancel), 
                Resources.GetString(Resource.String.ok),
                () =>
                {
                   // Cancel leaves IsPreferredService as it was and does not rebind.
                   return; 
                },
                () =>
                {
                    // OK sets the flag and rebinds, so the card shows its new state.
                    CurBooking.IsPreferredService = true;
                
                    BindBookingFeatures();
                });
            
            dialog.Show(ParentFragmentManager, "Preferred Service Dialog");
        }

        public void RemarksPressed()
        {
            if (CurBooking == null)
            {
                return;
            }

            // Each entry of _remarks is passed through Clone and added to a new list. A null entry
            // adds null, and an empty or null _remarks gives an empty list.
            List<NameIdentifierPair> remarks = new List<NameIdentifierPair>();
            if (_remarks?.Count > 0)
            {
                foreach (NameIdentifierPair remark in _remarks)
                {
                    remarks.Add(remark?.Clone() as NameIdentifierPair);
                }
            }

            // A pickup remark with a name but no identifier is free text. If the first list entry
            // also has no identifier, it takes that text. For example, a pickup remark Name "Gate
            // 3" with an empty Identifier fills the first entry's Name with "Gate 3".
            if (!string.IsNullOrWhiteSpace(CurBooking?.Pickup?.Remark?.Name))
            {
                if (string.IsNullOrWhiteSpace(CurBooking?.Pickup?.Remark?.Identifier))
                {
                    if (remarks?.ElementAtOrDefault(0) != null)
                    {
                        if (string.IsNullOrWhiteSpace(remarks?.ElementAt(0).Identifier))
                        {
                            remarks.ElementAt(0).Name = CurBooking?.Pickup?.Remark?.Name;
                        }
                    }
                }
            }
            
            // The callback stores the chosen remark in both _selectedRemark and the pickup, closes
            // the remarks fragment, then rebinds the carousel.
            FragmentsManager.Instance.AddFragment((AppCompatActivity)Activity, 
                    Resource.Id.frameContainer, 
                    new RemarksFragment(CurBooking?.Pickup?.Remark?.Clone() as NameIdentifierPair, remarks,
                        (remark, fragment) =>
                        {
                            _selectedRemark = remark?.Clone() as NameIdentifierPair;
                            CurBooking.Pickup.Remark = remark?.Clone() as NameIdentifierPair;
                            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, fragment);
                            BindBookingFeatures();
                        }));
        }

        public void BidPressed()
        {
            
        }

        public void PromocodePressed()
        {
            if (CurBooking == null)
            {
                return;
            }

            // A second press on an applied promo code removes it instead of opening the picker.
            if (CurBooking?.PromoCode != null)
            {
                CurBooking.PromoCode = null; 
                
                BindBookingFeatures();
                return;
            }
            
            // The picker opens with no preselected code. Its callback sets the code, closes the
            // picker and posts the rebind to the UI thread; the rebind is skipped if Activity is
            // null.
            FragmentsManager.Instance.AddFragment((AppCompatActivity)Activity, 
                Resource.Id.frameContainer, 
                new PromoCodesFragment(promocode: null,
                    (promocode, fragment) =>
                    {
                        CurBooking.PromoCode = promocode;
                        FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, fragment);
                        
                        Activity?.RunOnUiThread(BindBookingFeatures);
                    }));
        }
        
        #endregion
        
        #region Private Functions

        private bool IsHomeBooking()
        {
            // Uses the pickup location when it is valid, otherwise the model's last known
            // location. Home versus roaming then picks which remarks and defaults apply.
            bool rtn = GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation?.IsValidLocation() == true ? CurBooking?.Pickup?.Address?.GEOLocation : new GEOLocation
            {
                Latitude = GlobalBookerModel.Instance.LastLocation.Latitude,
                Longitude = GlobalBookerModel.Instance.LastLocation.Longitude
            });

            return rtn;
        }
        
        private void BindBookingFeatures()
        {
            FleetServiceSettings fleetServiceSettings = _serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, BookingFleet()?.Identifier) == 0);
            
            List<BookingFeature> displayedBookingFeatures = new List<BookingFeature>();
            // A new list is filled so the removals and sorting below leave the configured list
            // itself untouched.
            foreach (BookingFeature bookingFeature in GlobalBookerModel.Instance.AppConfiguration?.BookingFeatures)
            {
                displayedBookingFeatures.Add(bookingFeature.Clone() as BookingFeature);
            }

            //if estimate fare is off remove the feature
            if (_serviceDetails?.ServiceSettings?.EstimateFareEnabled != true)
            {
                BookingFeature fareEstimate = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.FareEstimate);
                if (fareEstimate != null) displayedBookingFeatures.Remove(fareEstimate);
            }

            //if tips are off remove the feature
            if (CurBooking?.PaymentMethod != BookingPaymentMethod.Card || fleetServiceSettings?.TipsEnabled != true)
            {
                // Tips stay only for card payment with TipsEnabled true. Missing fleet settings
                // remove the card.
                BookingFeature tips = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.Tips);
                if (tips != null) displayedBookingFeatures.Remove(tips);
            }
            
            //if have no car types remove the car type feature
            List<FleetDetails> fleets = _serviceDetails?.GetActiveFleetsForArea(_hostConfiguration?.Fleets);
            // A null fleet list keeps the car-type card. An empty list, or one where no fleet has
            // car types, removes it, because Any returns false.
            if (fleets != null)
            {
                if (!fleets.Any(f => f.CarTypes?.Count > 0))
                {
                    BookingFeature carType = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.CarType);
                    if (carType != null) displayedBookingFeatures.Remove(carType);
                }
            }

            bool enabled = false;
            // Remarks are enabled when the home or roaming context has predefined pickup remarks.
            // Failing that, the matching booking defaults must allow free-form remarks.
            var predefRemarks = IsHomeBooking()
                ? GlobalBookerModel.Instance.HomeRemarks?.Pickup
                : GlobalBookerModel.Instance.RoamingRemarks?.Pickup;
            enabled = predefRemarks != null && predefRemarks.Count > 0;
            if (!enabled)
            {
                var bookingDefaults = IsHomeBooking()
                    ? GlobalBookerModel.Instance.HomeBookingDefaults
                    : GlobalBookerModel.Instance.RoamingBookingDefaults;
                enabled = bookingDefaults?.AllowFreeFormRemarks == true;
            }
             
            //if remarks are off remove the feature
            if (!enabled)
            {
                BookingFeature remarks = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.Remarks);
                if (remarks != null) displayedBookingFeatures.Remove(remarks);
            }
            
            //if there are not at least two payment methods remove the feature...
            if (fleetServiceSettings?.PaymentMethods == null || fleetServiceSettings.PaymentMethods.Count <= 1)
            {
                // Fewer than two payment methods leaves nothing to choose, so a Count of 1 or
                // missing settings removes the card.
                BookingFeature paymentMethod = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.PaymentMethod);
                if (paymentMethod != null) displayedBookingFeatures.Remove(paymentMethod);
            }

            //if bidding is off remove the feature
            if (fleetServiceSettings?.FixedPriceBidEnabled != true || !(CurBooking?.Price?.Estimate > 0))
            {   
                // Bid stays only when fixed-price bidding is enabled and the estimate is above
                // zero. A null price or estimate fails the check and removes the card.
                BookingFeature bid = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.Bid);
                if (bid != null) displayedBookingFeatures.Remove(bid);
            }

            //if preferred service is off remove the feature
            if (CurBooking?.PaymentMethod != BookingPaymentMethod.Card || fleetServiceSettings?.PreferredServiceEnabled == false)
            {
                // This test uses "== false", so missing fleet settings keep the card as long as
                // payment is by card; only an explicit false or a non-card payment removes it.
                BookingFeature preferredService = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.PreferredService);
                if (preferredService != null) displayedBookingFeatures.Remove(preferredService);
            }

            //if promocode is off remove the feature...only for a home booking
            if (GlobalBookerModel.Instance.AppConfiguration?.PromocodeEnabled == false || !IsHomeBooking())
            {
                // A null configuration keeps the promo card here, but any non-home booking removes
                // it.
                BookingFeature promocode = displayedBookingFeatures.FirstOrDefault(bf => bf.BookingFeatureType == BookingFeatureType.PromoCode);
                if (promocode != null) displayedBookingFeatures.Remove(promocode);
            }
         
            // OrderBy is stable, so features with equal Order keep their configured sequence.
            displayedBookingFeatures = displayedBookingFeatures?.OrderBy(bf => bf.Order).ToList();
            
            // The existing list object is cleared and refilled rather than reassigned.
            _bookingFeatures?.Clear();
            _bookingFeatures?.AddRange(displayedBookingFeatures);
            
            // Old carousel views are dropped and the scroll listener is reset before the adapter
            // redraws from the new list.
            _rvCarousel.Invalidate();
            _rvCarousel?.RemoveAllViews();
            _onScrollListener.Reset();
            _carousalCardAdapter?.NotifyDataSetChanged();
        }
        
        private void ConfirmBooking()
        {
            FleetDetails bookingFleet = BookingFleet();
            // Fleet settings for the booking fleet are passed to the confirmation screen alongside
            // _eta.
            FleetServiceSettings eta = _serviceDetails?.FleetSettings?.FirstOrDefault(s => string.CompareOrdinal(s.Identifier, bookingFleet?.Identifier) == 0);
            
            FragmentsManager.Instance.AddFragment((AppCompatActivity)Activity, 
                Resource.Id.frameContainer, 
                new ConfirmBookingFragment(CurBooking, _eta, eta, _serviceDetails, _remarks, _dataFieldsChecked,
                    (booking, fragment) =>
                    {
                        // CurBooking is replaced by the booking returned from the confirmation
                        // screen before the fragment closes, so SubmitBooking sends the edited
                        // version.
                        CurBooking = booking;
                        
                        FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, fragment);
                        SubmitBooking();
                    }));
        }
        
        private void ShowTripSummary(Booking booking)
        {
            // The booking is stored on the shared model before the status activity is started.
            GlobalBookerModel.Instance.FinishedBooking = booking;

            // The two branches differ only in clearing the visible activity first and in the log
            // tag.
            if (FragmentsManager.Instance.IsHomeFragmentVisible((AppCompatActivity)Activity))
            {
                lock (_bookingDetailsLock)
                {
                    // Once _canLoadDetails is false, the method returns here. The flag is cleared
                    // just below, so repeated calls do not start the activity again until the flag
                    // is set back to true.
                    if (!_canLoadDetails) return;
                }

                lock (_bookingDetailsLock)
                    _canLoadDetails = false;
                LoggingManager.Log(new Dictionary<string, string>()
                    {{"BookingStatusActivity", "SplitBooking5555555"}});
                StartActivity(new Intent(Activity, typeof(BookingStatusActivity)));
            }
            else
            {
                // When the home fragment is not visible, the visible activity is cleared before
                // the status activity is started.
                FragmentsManager.Instance.ClearVisibleActivity();
                lock (_bookingDetailsLock)
                {
                    if (!_canLoadDetails) return;
                }

                lock (_bookingDetailsLock)
                    _canLoadDetails = false;
                LoggingManager.Log(new Dictionary<string, string>()
                    {{"BookingStatusActivity", "SplitBooking666666"}});
                StartActivity(new Intent(Activity, typeof(BookingStatusActivity)));
            }
        }
        
        #endregion
    }
}
