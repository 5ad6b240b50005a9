/*
 * Shows current, future and past bookings as one RecyclerView list, with a header row before each
 * non-empty group. UpdateData turns the three list sizes into header positions. Binding, view-type
 * selection and clicks all use those positions to map a flat position back to a group and an
 * index. The lists are shared by reference with the caller, so after changing them the caller must
 * run UpdateData and then a Notify method before the list matches. Swipe callbacks only trigger
 * rebinding and never remove bookings.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using static Android.App.Application;

namespace NordeRo.GlobalBooker.Adapters
{
    public class BookingsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        /// <summary>
        /// Receives the booking behind a tapped row; when it is null, taps do nothing.
        /// </summary>
        private readonly Action<Booking> _callbackAction;

        /// <summary>
        /// Sizes of the three lists as of the last UpdateData; ItemCount and all position math use
        /// these, not the live lists.
        /// </summary>
        private int _currentBookingsCount;
        private int _futureBookingsCount;
        private int _pastBookingsCount;

        /// <summary>
        /// -1 means the group is empty and has no header; otherwise the value is the flat position
        /// of that group's header.
        /// </summary>
        private int _currentBookingsHeaderIndex = -1;
        private int _futureBookingsHeaderIndex = -1;
        private int _pastBookingsHeaderIndex = -1;

        /// <summary>
        /// The constructor replaces these initial lists with the caller's lists, which are then
        /// read without copying.
        /// </summary>
        private readonly List<Booking> _currentBookings = new List<Booking>();
        private readonly List<Booking> _futureBookings = new List<Booking> { };
        private readonly List<Booking> _pastBookings = new List<Booking> { };

        public BookingsListAdapter(List<Booking> currentBookings, List<Booking> futureBookings, List<Booking> pastBookings, Action<Booking> callbackAction)
        {
            _currentBookings = currentBookings;
            _futureBookings = futureBookings;
            _pastBookings = pastBookings;

            _callbackAction = callbackAction;

            UpdateData();
        }

        /// <summary>
        /// Recomputes the counts and header positions without notifying the RecyclerView. Example:
        /// 2 current, 3 future and 1 past booking give headers at 0, 3 and 7, with rows at 1-2, 4-6
        /// and 8, for nine items.
        /// </summary>
        public void UpdateData(bool clearAll = false)
        {
            _currentBookingsHeaderIndex = -1;
            _currentBookingsCount = 0;
            _futureBookingsHeaderIndex = -1;
            _futureBookingsCount = 0;
            _pastBookingsHeaderIndex = -1;
            _pastBookingsCount = 0;

            // With clearAll, every count stays 0 and every header stays -1, so ItemCount becomes 0
            // even though the lists keep their items.
            if (clearAll)
            {
                return;
            }

            _currentBookingsCount = _currentBookings.Count;
            _futureBookingsCount = _futureBookings.Count;
            _pastBookingsCount = _pastBookings.Count;

            if (_currentBookingsCount > 0)
            {
                _currentBookingsHeaderIndex = 0;
            }

            if (_futureBookingsCount > 0)
            {
                // The future header follows the current header and its rows when current bookings
                // exist; otherwise it starts at 0.
                _futureBookingsHeaderIndex = _currentBookingsHeaderIndex == 0 ? _currentBookingsCount + 1 : 0;
            }

            // The past header starts where the current group ends, or at 0. It then moves past the
            // future header and its rows when future bookings exist; with only past bookings it
            // stays at 0.
            if (_pastBookingsCount > 0)
            {
                if (_currentBookingsCount > 0)
                {
                    _pastBookingsHeaderIndex = _currentBookingsHeaderIndex == 0 ? _currentBookingsCount + 1 : 0;
                }

                if (_futureBookingsCount > 0)
                {
                     _pastBookingsHeaderIndex = _pastBookingsHeaderIndex >= 0 ? _pastBookingsHeaderIndex + _futureBookingsCount + 1 : _futureBookingsCount + 1;
                } else
                {
                    _pastBookingsHeaderIndex = _pastBookingsHeaderIndex >= 0 ? _pastBookingsHeaderIndex : 0;
                }
            }
        }

        /// <summary>
        /// ItemCount is computed from the cached counts, so this must run before UpdateData(true)
        /// zeroes them if the old rows are to be reported as removed.
        /// </summary>
        public void Clear()
        {
            NotifyItemRangeRemoved(0, ItemCount);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is not BookingViewHolder holderView)
            {
                return;
            }

            // Headers are matched first; an empty group's header index is -1 and never equals a
            // position.
            if (position == _currentBookingsHeaderIndex)
            {
                holderView.LblHeader.Text = Context.Resources.GetString(Resource.String.current);
                return;
            }

            if (position == _pastBookingsHeaderIndex)
            {
                holderView.LblHeader.Text = Context.Resources.GetString(Resource.String.past);
                return;
            }

            if (position == _futureBookingsHeaderIndex)
            {
                holderView.LblHeader.Text = Context.Resources.GetString(Resource.String.future);
                return;
            }

            // A header holder whose position is no longer a header gets nothing bound, since its
            // booking views are null.
            if (holderView.IsHeader)
            {
                return;
            }

            if (_currentBookingsHeaderIndex >= 0 && position > _currentBookingsHeaderIndex && position <= _currentBookingsHeaderIndex + _currentBookingsCount)
            {
                // When current bookings exist, their header is always at 0, so row n maps to index
                // n-1.
                int index = position - 1;

                Booking booking = _currentBookings[index];

                UpdateUI(booking, holderView);
                return;
            }

            if (_futureBookingsHeaderIndex >= 0 && position > _futureBookingsHeaderIndex && position <= _futureBookingsHeaderIndex + _futureBookingsCount)
            {
                int index = position - (_futureBookingsHeaderIndex + 1);
                Booking booking = _futureBookings[index];

                UpdateUI(booking, holderView);
                return;
            }

            // Past is the last group, so any remaining position is read as a past row, with no
            // upper-bound check.
            if (_pastBookingsHeaderIndex >= 0)
            {
                int index = position - (_pastBookingsHeaderIndex + 1);

                Booking booking = _pastBookings[index];
                UpdateUI(booking, holderView);
            }
        }

        private void UpdateUI(Booking booking, BookingViewHolder viewHolder)
        {
            if (booking == null)
            {
                return;
            }

            // Pending and Future are blue, PickedUp is orange, Completed is green and Accepted is
            // purple; Cancelled, NoPickup and any other status are red.
            switch (booking.DisplayStatus)
            {
                case DispatchStatus.Pending:
                case DispatchStatus.Future:
                    viewHolder.BkStatusView.SetFillColor((int)Color.Blue);
                    break;
                case DispatchStatus.PickedUp:
                    viewHolder.BkStatusView.SetFillColor((int)Color.Orange);
                    break;
                case DispatchStatus.Completed:
                    viewHolder.BkStatusView.SetFillColor((int)Color.Green);
                    break;
                case DispatchStatus.Cancelled:
                case DispatchStatus.NoPickup:
                    viewHolder.BkStatusView.SetFillColor((int)Color.Red);
                    break;
                case DispatchStatus.Accepted:
                    viewHolder.BkStatusView.SetFillColor((int)Color.Purple);
                    break;
                default:
                    viewHolder.BkStatusView.SetFillColor((int)Color.Red);
                    break;

            }

            // Asks the status circle to redraw with the new fill color.
            viewHolder.BkStatusView.Invalidate();

            viewHolder.LblBookingTitle.Text = booking.HistoryTitle;
            // A null Pickup or Address leaves the label text null instead of throwing.
            viewHolder.LblPickupAddress.Text = booking.Pickup?.Address?.HistoryAddress;
            viewHolder.LblStatus.Text = booking.DisplayStatusText;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;

            // The view type carries the position, so a position matching a header index gets the
            // header layout.
            int position = viewType / 2;
            if (position == _currentBookingsHeaderIndex || position == _futureBookingsHeaderIndex || position == _pastBookingsHeaderIndex)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
            }
            else
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.BookingsItemLayout, parent, false);
            }

            // Passes the position, not the encoded view type, because the holder compares its
            // argument with the header positions to choose header or row views.
            BookingViewHolder bookingViewHolder = new BookingViewHolder(view, position, OnClick, _currentBookingsHeaderIndex, _futureBookingsHeaderIndex, _pastBookingsHeaderIndex);

            return bookingViewHolder;
        }

        public override int ItemCount
        {
            get
            {
                // Each non-empty group adds one header row to its bookings; for example, 2, 0 and
                // 1 bookings give 2+0+1 plus 2 headers = 5.
                return _currentBookingsCount + _futureBookingsCount + _pastBookingsCount + (_currentBookingsCount > 0 ? 1 : 0) + (_futureBookingsCount > 0 ? 1 : 0) + (_pastBookingsCount > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// Every position is its own view type, split by header or row, so holders are never
        /// recycled between rows and header rows never reuse booking layouts.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            bool isHeader = position == _currentBookingsHeaderIndex || position == _futureBookingsHeaderIndex || position == _pastBookingsHeaderIndex;
            // Example: position 3 gives 6 as a header and 7 as a row; OnCreateViewHolder halves
            // either value to get 3 back.
            return position * 2 + (isHeader ? 0 : 1);
        }

        /// <summary>
        /// Uses the same position-to-group mapping as OnBindViewHolder, so a change to one must be
        /// mirrored in the other. Taps on header positions are ignored.
        /// </summary>
        private void OnClick(int position)
        {
            if (position == _currentBookingsHeaderIndex || position == _pastBookingsHeaderIndex || position == _futureBookingsHeaderIndex)
            {
                return;
            }

            if (_currentBookingsHeaderIndex >= 0 && position > _currentBookingsHeaderIndex && position <= _currentBookingsHeaderIndex + _currentBookingsCount)
            {
                int index = position - 1;
               
                var item = _currentBookings[index];
                _callbackAction?.Invoke(item);
                return;
            }

            if (_futureBookingsHeaderIndex >= 0 && position > _futureBookingsHeaderIndex && position <= _futureBookingsHeaderIndex + _futureBookingsCount)
            {
                int index = position - (_futureBookingsHeaderIndex + 1);
                var item = _futureBookings[index];

                _callbackAction?.Invoke(item);
                return;
            }

            if (_pastBookingsHeaderIndex >= 0)
            {
                int index = position - (_pastBookingsHeaderIndex + 1);
                var item = _pastBookings[index];
                _callbackAction?.Invoke(item);
            }
        }

        /// <summary>
        /// Rebinds the swiped row to its unchanged booking; no booking is removed from the lists.
        /// </summary>
        public void OnItemDismiss(int position)
        {
            NotifyItemChanged(position);
        }

        /// <summary>
        /// Like a dismiss, this only rebinds the row at that position.
        /// </summary>
        public void OnItemUndo(int position)
        {
            NotifyItemChanged(position);
        }

        /// <summary>
        /// Rebinds every row from the cached counts and the shared lists.
        /// </summary>
        public void UndoItems()
        {
            NotifyDataSetChanged();
        }
    }
}
