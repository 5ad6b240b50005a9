/*
 * Shows the status of one booking and closes itself once the user is done with it. On each resume
 * it chooses what to show from the GlobalBookerModel singleton, in priority order: a pending split
 * booking, then a finished booking, then the first current booking. Booking-details and
 * trip-summary fragments are loaded through the shared FragmentsManager with callbacks that end in
 * DoFinish. A lock-guarded flag records that the activity has chosen to finish, so the manager's
 * OnCallFinish event does not finish it a second time.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using System.Linq;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Activities
{
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class BookingStatusActivity : AppCompatActivity
    {
        /// <summary>
        /// Guards _finishedCalled, which DoFinish and the back-press path write and the
        /// OnCallFinish handler reads.
        /// </summary>
        readonly object _finishLock = new object();
        bool _finishedCalled;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BookingStatusActivity);

            FragmentsManager.Instance.OnCallFinish += InstanceOnOnCallFinish;
        }

        /// <summary>
        /// Reacts only when the event targets this instance; if DoFinish or a back press already
        /// set the flag, it returns without logging or finishing.
        /// </summary>
        private void InstanceOnOnCallFinish(object sender, AppCompatActivity activity)
        {
            if (activity == this)
            {
                lock (_finishLock)
                {
                    if (_finishedCalled)
                    {
                        return;
                    }
                }

                // Logged only for finishes requested through the manager, not for ones the
                // activity starts itself.
                LoggingManager.Log(new System.Collections.Generic.Dictionary<string, string> { { "BookingStatusActivity", "Finish1" } });

                Finish();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete += InstanceOnOnSplitPaymentBookingComplete;

            // The branch order sets the priority: a split booking wins over a finished booking,
            // which wins over current bookings. When none is present, nothing is loaded.
            if (GlobalBookerModel.Instance.SplitBooking != null)
            {
                // The booking is cloned and the model field cleared before loading, so the
                // fragment keeps its own copy and a later resume does not show the same split
                // booking again.
                var bookingToDisplay = GlobalBookerModel.Instance.SplitBooking?.Clone() as Booking;

                GlobalBookerModel.Instance.SplitBooking = null;

                FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer,
                    new BookingDetailsFragment(bookingToDisplay, true, (fragment, showDriverRating) =>
                    {
                        // When showDriverRating is true, the trip summary is added and finishing
                        // waits for that summary's callback; otherwise the activity finishes at
                        // once.
                        if (showDriverRating)
                        {
                            FragmentsManager.Instance.AddTripSummaryFragment(this, Resource.Id.frameContainer,
                                new TripSummaryFragment(bookingToDisplay, (summaryFragment) =>
                                {
                                    DoFinish();
                                }));
                        }
                        else
                        {
                            DoFinish();
                        }
                    }));
            }
            else if (GlobalBookerModel.Instance.FinishedBooking != null)
            {
                // The finished booking stays in the model until the summary's callback clears it,
                // so a resume before then shows the summary again.
                FragmentsManager.Instance.AddTripSummaryFragment(this, Resource.Id.frameContainer,
                    new TripSummaryFragment(GlobalBookerModel.Instance.FinishedBooking, (summaryFragment) =>
                    {
                        GlobalBookerModel.Instance.FinishedBooking = null;
                        DoFinish();
                    }));
            }
            else if (GlobalBookerModel.Instance.BookingHistory?.CurrentBookings?.Count > 0)
            {
                // Only the first current booking is shown; the Count > 0 check above ensures
                // ElementAt(0) has an element.
                var bookingToDisplay = GlobalBookerModel.Instance.BookingHistory?.CurrentBookings?.ElementAt(0);

                FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer,
                    new BookingDetailsFragment(bookingToDisplay, true, (fragment, showDriverRating) =>
                    {
                        if (showDriverRating)
                        {
                            FragmentsManager.Instance.AddTripSummaryFragment(this, Resource.Id.frameContainer,
                                new TripSummaryFragment(bookingToDisplay, (summaryFragment) =>
                                {
                                    DoFinish();
                                }));
                        }
                        else
                        {
                            DoFinish();
                        }
                    }));
            }
        }

        /// <summary>
        /// Sets the flag before Finish so that an OnCallFinish aimed at this activity sees it and
        /// skips its own Finish.
        /// </summary>
        private void DoFinish()
        {
            lock (_finishLock)
            {
                _finishedCalled = true;
            }
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    {
                        DoFinish();
                        break;
                    }
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            // Both singletons hold references to this activity's handlers until they are removed;
            // the manager's back stack for this activity is also cleared.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            FragmentsManager.Instance.OnCallFinish -= InstanceOnOnCallFinish;
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer);

            // A fragment implementing IBackButton takes the press, and its pending transactions
            // are run before returning.
            if (currentFragment is IBackButton)
            {
                ((IBackButton)currentFragment).OnBackButtonClick();
                SupportFragmentManager.ExecutePendingTransactions();
                return;
            }

            // On the last stack entry, the flag is set before either Finish for the same reason as
            // in DoFinish. When the manager counts no other activity, LoggedOutActivity is started
            // first.
            if (FragmentsManager.Instance.BackStackCount(this) == 1)
            {
                if (FragmentsManager.Instance.ActivityCount > 1)
                {
                    lock (_finishLock)
                    {
                        _finishedCalled = true;
                    }
                    Finish();
                }
                else
                {
                    StartActivity(new global::Android.Content.Intent(this, typeof(LoggedOutActivity)));
                    lock (_finishLock)
                    {
                        _finishedCalled = true;
                    }
                    Finish();
                }
            }

            base.OnBackPressed();
        }
    }
}
