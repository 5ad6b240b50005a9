/*
 * Shows the customer's booking history as current, future and past bookings in one scrolling list,
 * and opens a booking's details when it is tapped. OnCreateView builds the adapter over the three
 * lists this fragment owns and fills them from whatever history the model holds already. It then
 * subscribes to the history's change events and asks the model for the history again. Each change
 * posts BindBookings to the UI thread, and OnDestroyView detaches both handlers.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The customer's bookings, current, future and past, from the booking history; a tapped
    /// booking opens its details.
    /// </summary>
    public class BookingsFragment : Fragment
    {
        // The adapter keeps these lists, so they are refilled rather than replaced.
        private readonly List<Booking> _currentBookings = new List<Booking>();
        private readonly List<Booking> _futureBookings = new List<Booking>();
        private readonly List<Booking> _pastBookings = new List<Booking>();
        private BookingsListAdapter _bookingsListAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.BookingsFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // The adapter must exist before BindBookings, which calls into it; OpenBooking is its
            // row-tap callback.
            _bookingsListAdapter = new BookingsListAdapter(_currentBookings, _futureBookings, _pastBookings, OpenBooking);
            var rvBookings = view.FindViewById<RecyclerView>(Resource.Id.rvBookings);
            rvBookings.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvBookings.SetAdapter(_bookingsListAdapter);
            BindBookings();

            var model = GlobalBookerModel.Instance;
            // Handlers attach only to the history object present now, and both events share one
            // handler because either change needs the same rebind.
            if (model.BookingHistory != null)
            {
                model.BookingHistory.BookingHistoryChanged += OnBookingHistoryChanged;
                model.BookingHistory.ActiveBookingsChanged += OnBookingHistoryChanged;
            }
            // The history is always requested with true, and again with false only when the app
            // configuration enables roaming.
            model.RetrieveBookingHistory(true);
            if (model.AppConfiguration?.RoamingEnabled == true)
            {
                model.RetrieveBookingHistory(false);
            }
            return view;
        }

        public override void OnDestroyView()
        {
            var history = GlobalBookerModel.Instance.BookingHistory;
            if (history != null)
            {
                history.BookingHistoryChanged -= OnBookingHistoryChanged;
                history.ActiveBookingsChanged -= OnBookingHistoryChanged;
            }
            base.OnDestroyView();
        }

        private void OnBookingHistoryChanged(object sender, EventArgs e)
        {
            // The rebind is posted to the UI thread; once Activity is null the update is dropped.
            Activity?.RunOnUiThread(BindBookings);
        }

        private void BindBookings()
        {
            var history = GlobalBookerModel.Instance.BookingHistory;
            // A null history, or a null list within it, leaves the matching list empty.
            Refill(_currentBookings, history?.CurrentBookings);
            Refill(_futureBookings, history?.FutureBookings);
            Refill(_pastBookings, history?.PastBookings);
            // UpdateData is called only after all three lists hold their new contents, and the
            // full redraw follows it.
            _bookingsListAdapter.UpdateData();
            _bookingsListAdapter.NotifyDataSetChanged();
        }

        private static void Refill(List<Booking> list, List<Booking> bookings)
        {
            list.Clear();
            if (bookings != null)
            {
                list.AddRange(bookings);
            }
        }

        private void OpenBooking(Booking booking)
        {
            var activity = (AppCompatActivity)Activity;
            // The details screen's close callback removes that same fragment through the activity
            // captured here, and it ignores the driver-rating flag.
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer,
                new BookingDetailsFragment(booking, false, (fragment, showDriverRating) => FragmentsManager.Instance.RemoveFragment(activity, fragment)), true);
        }
    }
}
