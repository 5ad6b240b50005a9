/*
 * Runs part of the home screen's booking flow, plus a scroll listener that decides which carousel
 * arrows to show. Before a booking is created, a privacy dialog lists the tracker contacts. If
 * contacts permission is missing, the flow requests it, and OnRequestPermissionsResult calls back
 * with checkPermission false so the dialog shows even when the request is denied.
 * OnCreateBookingCompleted handles the create result: it opens booking details on success, or
 * offers a retry with the co-payment method after a failed external verification. _bookingLock
 * guards _submittingBooking, and _bookingDetailsLock guards _bookingDetailsFragment and
 * _canLoadDetails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics.Drawables;
using Android.Icu.Text;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using GeoTimeZone;
using Microsoft.AppCenter.Crashes;
using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.Classes;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.NetworkOperations;
using Newtonsoft.Json;
using Application = Android.App.Application;

namespace NordeRo.GlobalBooker.Fragments
{
    public partial class HomeFragment : AndroidX.Fragment.App.Fragment, IOnMapReadyCallback, GoogleMap.IOnCameraMoveListener
        , GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMyLocationButtonClickListener,
        GoogleMap.IOnCameraMoveStartedListener, IBackButton
    {
        #region Private Methods
        /// <summary>
        /// The submitting flag is cleared in every path. The dialog shows when permission is held,
        /// or when checkPermission is false, in which case contact names aren't looked up and only
        /// numbers are listed. Otherwise permission is requested, and the result handler calls back
        /// here.
        /// </summary>
        private void ShowParentPrivacyPolicyAndAddContacts(bool permissionGranted = false, bool checkPermission = true)
        {

            // When Activity is null, the comparison is null against Granted, which is false, so
            // permission counts as missing.
            if (!permissionGranted)
                permissionGranted = Activity?.CheckSelfPermission(Android.Manifest.Permission.ReadContacts) ==
                                    Permission.Granted;
            lock (_bookingLock)
            {
                _submittingBooking = false;
            }
            // Callers pass checkPermission false after a permission answer, so a denial shows the
            // dialog instead of asking again.
            if (permissionGranted || !checkPermission)
            {
             
                var addedTrackMyTaxiDatas=new List<TrackMyTaxiData>();
                var phoneContacts = new List<Contact>();
                var displayData = string.Empty;
                
                if (permissionGranted)
                {
                    
                    // When the shared ContactsManager list is empty, a new ContactsManager is
                    // built and its list read instead; either way each contact is taken via Clone.
                    if (ContactsManager.Instance.ContactsList.Count == 0)
                    {
                        var contactsManager = new ContactsManager();
                        foreach (var contact in contactsManager.ContactsList)
                        {
                            phoneContacts.Add(contact?.Clone() as Contact);
                        }
                    }
                    else
                    {
                        foreach (var contact in ContactsManager.Instance.ContactsList)
                        {
                            phoneContacts.Add(contact?.Clone() as Contact);
                        }
                    }
                }

                // A missing tracker list is treated as empty. UserName below is written to these
                // clones, not to the entries read from GlobalBookerModel.
                foreach (var trackMyTaxiData in GlobalBookerModel.Instance.TrackMyTaxiContacts?.Contacts ?? new List<TrackMyTaxiData>())
                {
                    addedTrackMyTaxiDatas.Add(trackMyTaxiData?.Clone() as TrackMyTaxiData);
                }


                foreach (var trackMyTaxiData in addedTrackMyTaxiDatas)
                {
                    // Trackers with a blank mobile are left out of the dialog text.
                    if (!String.IsNullOrWhiteSpace(trackMyTaxiData?.Mobile))
                    {
                        // Spaces are stripped and the number is wrapped in a Contact, so both
                        // sides are compared through the same MatchingPhoneNumberEx form with an
                        // exact ordinal match; the first match wins. For example, "07 12 34" is
                        // compared as "0712 34" minus its spaces, i.e. "071234".
                        var mobile=trackMyTaxiData?.Mobile?.Replace(" ", "");
                        Contact matchingContactNumber=new Contact(){PhoneNumber = mobile};
                        var phoneContact = phoneContacts?.FirstOrDefault(contact =>
                            string.CompareOrdinal(contact?.MatchingPhoneNumberEx,
                                matchingContactNumber?.MatchingPhoneNumberEx) == 0);
                        
                        if (phoneContact != null)
                        {
                            trackMyTaxiData.UserName = phoneContact.Name?.Clone() as string;
                            // Each entry starts with a newline, so the text begins with "\n", e.g.
                            // "\nName (071234)"; unmatched numbers show alone.
                            displayData += "\n" + trackMyTaxiData.UserName  +" (" + trackMyTaxiData.MatchingPhoneNumber + ")";
                        }
                        else
                        {
                            displayData += "\n" + trackMyTaxiData.MatchingPhoneNumber ;
                        }

                    }
                }

                var message = Resources.GetString(Resource.String.parentTrackerPrivacyPolicyCreateBookingMessage);
                // The resource string is a format whose placeholder receives the built list.
                message = string.Format(message, displayData);

                // Yes continues booking creation; No closes the dialog without creating the
                // booking.
                new LORRIRIAAlertDialogWithTwoButtons(Resources.GetString(Resource.String.parent_tracker_privacy),
                        message, Resources.GetString(Resource.String.yes), Resources.GetString(Resource.String.no),
                        firstCallbackAction: () => { ContinueBookingCreate(); },
                        secondCallbackAction: () => { })
                    .Show(ParentFragmentManager, "ParentPolicyMessage");
            }
            else
            {
                Task.Factory.StartNew(() => RequestContactsPermission());
            }
        }

        private void RequestContactsPermission()
        {
            RequestPermissions(new[] {Android.Manifest.Permission.ReadContacts}, RcLastContactPermissionCheck);
        }

        /// <summary>
        /// GoingToSleepMode is set for every request code before the code is checked; the base
        /// handler is always called afterwards.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            GlobalBookerModel.Instance.GoingToSleepMode = true;
            if (requestCode == RcLastContactPermissionCheck)
            {
                // A cancelled request gives empty arrays, so the length check leaves
                // permissionGranted false.
                var permissionGranted = false;
                // If request is cancelled, the result arrays are empty.
                if (grantResults.Length == 1 && grantResults[0] == Permission.Granted &&
                    requestCode == RcLastContactPermissionCheck)
                {
                    permissionGranted = true;
                }

                ShowParentPrivacyPolicyAndAddContacts(permissionGranted, false);
            }

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        #endregion

        static int REASON_GESTURE = 1;

        #region Event Handlers

   /// <summary>
   /// The tip is copied into the current booking, and the features view is rebound to show it.
   /// </summary>
   private void OnTipSelected(NordeRo.GlobalBooker.Models.TipInfo tip)
{
TipsCarouselSelected = true;
CurBooking.Tip = tip?.Clone() as TipInfo;
BindBookingFeatures();
}
  /// <summary>
  /// The progress bar is hidden on the UI thread and the submitting flag is cleared first. A
  /// non-null booking means success, and null means failure, with message explaining it.
  /// </summary>
  private void OnCreateBookingCompleted(string message, NordeRo.GlobalBooker.Models.Booking booking, bool externalVerificationFailed)
{
((Android.App.Activity)base.Activity)?.RunOnUiThread((Action)(() =>
{
                this._progressBar.Visibility = ViewStates.Gone;
            }));
            lock (this._bookingLock)
            {
                _submittingBooking = false;
            }
            if (booking != null)
            {
                // With a success message, the booking is cleared only when the dialog's action
                // runs; otherwise it is cleared at once and booking details open.
                if (!String.IsNullOrWhiteSpace(message))
                {
                    new LORRIRIAAlertDialogFragment(this.Resources.GetString(Resource.String.booking_created),
                            message, (Action)(() => OnClearBooking(null, null)))
                        .Show(this.ParentFragmentManager, "Create Booking Success Dialog");
                }
                else
                {
                    OnClearBooking(null, null);
                    ((Activity)this.Activity)?.RunOnUiThread((Action)(() => this.UpdateCurrentLocation(true)));
                    // An existing details fragment stops here, so a second one isn't added on top.
                    lock (_bookingDetailsLock)
                    {
                        if (this._bookingDetailsFragment != null)
                        {
                            return;
                        }
                    }

                    this._bookingDetailsFragment = new BookingDetailsFragment(booking,
                        false,
                        new Action<BookingDetailsFragment, bool>((summaryFragment, summaryAccepted) =>
                        {
                            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, summaryFragment, raiseOnFragmentRemovedEven:
                                true,
                                checkClearAll: true);
                            lock (_bookingDetailsLock)
                            {
                                _canLoadDetails = true;
                            }
                        }));
                    FragmentsManager.Instance.AddFragment((AppCompatActivity)Activity, Resource.Id.frameContainer,
                        this._bookingDetailsFragment,
                        true);
                }
            }
            else
            {
                var bookingFleet = this.BookingFleet();
                var fleetSettings = this._serviceDetails?.FleetSettings
                    ?.FirstOrDefault(fs => String.CompareOrdinal(fs.Identifier, bookingFleet?.Identifier) == 0);

                // The retry offer applies only when external verification failed and a co-payment
                // method other than None is set; every other failure shows a plain dialog.
                if (externalVerificationFailed && CurBooking?.CoPaymentMethod !=
                    BookingPaymentMethod.None)
                {
                    // The fleet settings matched by identifier may give a fleet-specific name for
                    // the method; a blank name falls back to the generic strings below.
                    var paymentName = fleetSettings?.PaymentMethodDescription((CurBooking?.CoPaymentMethod).Value);

                    if (String.IsNullOrWhiteSpace(paymentName))
                    {
                        // A method outside Cash, Card and Other leaves the name blank, which leads
                        // to the plain failure dialog.
                        switch (CurBooking?.CoPaymentMethod)
                        {
                            case BookingPaymentMethod.Cash:
                                paymentName = this.Resources.GetString(Resource.String.cash);
                                break;
                            case BookingPaymentMethod.Card:
                                paymentName = this.Resources.GetString(Resource.String.card);
                                break;
                            case BookingPaymentMethod.Other:
                                paymentName = this.Resources.GetString(Resource.String.other);
                                break;
                        }
                    }

                    if (!String.IsNullOrWhiteSpace(paymentName))
                    {
                        // The first button retries: the co-payment method becomes the payment
                        // method, the co-payment is reset to None, the account is dropped, and
                        // CreateBooking(true) runs. The second button only closes the dialog.
                        new LORRIRIAAlertDialogWithTwoButtons(this.Resources.GetString(Resource.String.booking_failed),
                            message, this.Resources.GetString(Resource.String.create_booking_using) + " " +
                                     paymentName, this.Resources.GetString(Resource.String.cancel_booking),
                            firstCallbackAction: () =>
                            {                        CurBooking!.PaymentMethod = CurBooking.CoPaymentMethod.Value;
                                CurBooking.CoPaymentMethod = BookingPaymentMethod.None;
                                CurBooking.Account = null;
                                CreateBooking(true);}, secondCallbackAction: null).Show(ParentFragmentManager, "Create Booking Failed Dialog");
                    }
                    else
                    {
                        new LORRIRIAAlertDialogFragment(this.Resources.GetString(Resource.String.booking_failed),
                                message)
                            .Show(this.ParentFragmentManager, "Create Booking Failed Dialog");
                    }
                }
                else
                {
                    new LORRIRIAAlertDialogFragment(this.Resources.GetString(Resource.String.booking_failed),
                            message)
                        .Show(this.ParentFragmentManager, "Create Booking Failed Dialog");
                }
            }
}
private void HideProgressBar()
{
_progressBar.Visibility = ViewStates.Gone;
}
private void RefreshCurrentLocation()
{
UpdateCurrentLocation(true);
}

        /// <summary>
        /// The summary fragment is removed with its removed-event raised, and details loading is
        /// re-enabled under _bookingDetailsLock.
        /// </summary>
        private void OnTripSummaryClosed (NordeRo.GlobalBooker.Fragments.TripSummaryFragment summaryFragment)
{
FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, summaryFragment, raiseOnFragmentRemovedEven:
true,
checkClearAll: true);
lock (_bookingDetailsLock)
{
_canLoadDetails = true;
}
}
 private void RefreshCurrentLocationAfterSummary()
{
        UpdateCurrentLocation(true);
}

        /// <summary>
        /// Does the same steps as OnTripSummaryClosed for a dismissed summary.
        /// </summary>
        private void OnTripSummaryDismissed (NordeRo.GlobalBooker.Fragments.TripSummaryFragment summaryFragment)
{
FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, summaryFragment, raiseOnFragmentRemovedEven:
true,
checkClearAll: true);
lock (_bookingDetailsLock)
{
_canLoadDetails = true;
}
}
 /// <summary>
 /// Runs the same retry steps as the failure dialog's first button: promote the co-payment method,
 /// clear it and the account, then resubmit.
 /// </summary>
 private void RetryBookingWithCoPaymentMethod() {
                CurBooking!.PaymentMethod = CurBooking.CoPaymentMethod.Value;
                CurBooking.CoPaymentMethod = BookingPaymentMethod.None;
                CurBooking.Account = null;
                CreateBooking(true);
}

        #endregion

        /// <summary>
        /// Sums horizontal scroll to decide whether the left and right arrows should show,
        /// reporting both flags to the callback on each scroll event.
        /// </summary>
        protected class OnScrollListener : RecyclerView.OnScrollListener
        {
            private readonly Action<bool, bool> _callbackAction;
            /// <summary>
            /// A running sum of dx, not read back from the RecyclerView, so Reset is needed
            /// whenever the list returns to its start.
            /// </summary>
            private int _curXScroll;
            private GridLayoutManager _layoutManager;
            public bool IsLoading { get; set; }
            /// <summary>
            /// The screen width is read once, when the listener is constructed.
            /// </summary>
            private readonly int _screenWidth = Application.Context.Resources.DisplayMetrics.WidthPixels;

            public OnScrollListener(GridLayoutManager layoutManager, Action<bool, bool> callbackAction)
            {
                this._layoutManager = layoutManager;
                this._callbackAction = callbackAction;
            }

            public void Reset()
            {
                _curXScroll = 0;
            }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                base.OnScrolled(recyclerView, dx, dy);
                _curXScroll += dx;
                // Content width is estimated as the first visible child's layout width times the
                // item count, which assumes equal item widths. With no child the width is 0. For
                // example, with 5 items of 300px on a 1080px screen, the width is 1500 and the
                // right arrow hides once the offset reaches 420.
                var itemWidth = recyclerView.GetChildAt(0)?.LayoutParameters?.Width ?? 0;
                var recyclerWidth = itemWidth * recyclerView.GetAdapter().ItemCount;
                bool showLeft = true, showRight = true;
                // An offset at or below zero means the start, so the left arrow hides.
                if (_curXScroll <= 0)
                {
                    showLeft = false;
                }

                if (_curXScroll >= recyclerWidth - _screenWidth)
                {
                    showRight = false;
                }

                _callbackAction?.Invoke(showLeft, showRight);
            }
        }
    }
}
