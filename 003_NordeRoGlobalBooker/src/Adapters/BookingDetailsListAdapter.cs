/*
 * Drives a booking details RecyclerView whose rows are a list of BookingItemType values. Each
 * position is its own view type, so OnCreateViewHolder looks the item up by viewType and picks one
 * of five layouts. BookingsDetailViewHolder then finds only the views that layout has.
 * OnBindViewHolder asks the IBookingDetails supplier for fresh data and fills those same views, so
 * the two switches must agree on which views exist for each item type, since the rest stay null.
 * Taps arrive as positions and are passed on as item types.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Console = System.Diagnostics.Debug;
using Task = System.Threading.Tasks.Task;

namespace NordeRo.GlobalBooker.Adapters
{
    public class BookingDetailsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        private readonly List<BookingItemType> _bookingItems;
        /// <summary>
        /// Invoked on each bind rather than stored, so rows always show the details as they are
        /// when rebound, for example after UndoItems.
        /// </summary>
        private readonly Func<IBookingDetails> _callbackFunc;
        private readonly Action<BookingItemType> _callbackAction;

        public BookingDetailsListAdapter(List<BookingItemType> bookingItems, Func<IBookingDetails> callbackFunc, Action<BookingItemType> callbackAction )
        {
            _bookingItems = bookingItems;
            _callbackFunc = callbackFunc;
            _callbackAction = callbackAction;
        }

        /// <summary>
        /// Binding only touches the views the holder found for this item type: an Eta row sets
        /// LblEta only, since its LblTitle is null.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is BookingsDetailViewHolder bookingViewHolder))
            {
                return;
            }

            
            var bookingItem = _bookingItems[position];
            // Fetched once per bind and shared by all the cases below.
            var bookingDetail = _callbackFunc();
            switch (bookingItem)
            {
                case BookingItemType.Details:
                    // The mapping is inverted: when HideDetailsViewVisible is true the frame is
                    // set to Gone, and when it is false the frame is shown.
                    bookingViewHolder.HideDetails.Visibility = bookingDetail.HideDetailsViewVisible ? ViewStates.Gone : ViewStates.Visible;
                    break;
                case BookingItemType.Eta:

                    // Stores the ETA text as a spannable buffer, which keeps any style spans it
                    // carries.
                    bookingViewHolder.LblEta.SetText(bookingDetail.EtaDescription, Android.Widget.TextView.BufferType.Spannable);
                    break;
                case BookingItemType.PickupTime:
                    bookingViewHolder.LblPickupTime.Text = bookingDetail.PickupTimeDescription;
                    break;
                case BookingItemType.BookingNumber:
                    // BookingNumber has no case of its own in OnCreateViewHolder or the holder, so
                    // it gets the default layout, whose title and value labels are the ones set
                    // here.
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.booking);
                    bookingViewHolder.LblDetail.Text = bookingDetail.BookingNumberDescription; 
                    break;
                case BookingItemType.SplitPayment:
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.split_payments);
                    bookingViewHolder.LblDetail.Text = bookingDetail.BookingSplitPaymentDescription;
                    break;
                case BookingItemType.TrackMyTaxi:
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.track_my_taxi);
                    // The tracker count must parse as a positive integer to draw a badge. "3"
                    // draws an 80 by 80 badge showing 3 in the split payment fill colour, while
                    // "0", an empty string or non-numeric text clears the image.
                    if (int.TryParse(bookingDetail.ParentTrackerDescription, out var enteredNum) && enteredNum > 0)
                    {
                        var trackerImage = AppStyle.ImageOfTrackMyTaxi(new RectF(0, 0, 80, 80), ContextCompat.GetColor(Application.Context, Resource.Color.splitPaymentFillColor), bookingDetail.ParentTrackerDescription);
                        bookingViewHolder.ImgTrackerCount.SetImageBitmap(trackerImage);
                    }
                    else
                    {
                        // Clearing the bitmap matters because the holder can be rebound, and a
                        // badge from an earlier count would otherwise stay.
                        bookingViewHolder.ImgTrackerCount.SetImageBitmap(null);
                    }

                    // Forces the image view to redraw with the new or cleared bitmap.
                    bookingViewHolder.ImgTrackerCount.Invalidate();
                    break;
                case BookingItemType.PaymentType:
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.payment_type);
                    bookingViewHolder.LblDetail.Text = bookingDetail.PaymentDescription;
                    break;
                case BookingItemType.CarNumber:
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.car_number);
                    bookingViewHolder.LblDetail.Text = bookingDetail.CarTypeDescription;
                    break;
                case BookingItemType.CarType:
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.car_type);
                    bookingViewHolder.LblDetail.Text = bookingDetail.CarTypeDescription;
                    break;
                case BookingItemType.Tip:
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.tip);
                    bookingViewHolder.LblDetail.Text = bookingDetail.TipDescription;
                    break;
                case BookingItemType.Remarks:
                    
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.remarks);
                    bookingViewHolder.LblDetail.Text = bookingDetail.RemarksDescription;
                    break;
                case BookingItemType.Bid:
                    
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.bid);
                    bookingViewHolder.LblDetail.Text = bookingDetail.BidDescription;
                    break;
                case BookingItemType.Quote:
                    
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.accepted_quote);
                    bookingViewHolder.LblDetail.Text = bookingDetail.QuoteDescription;
                    break;
                case BookingItemType.PreferredService:
                    
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.preferred_service);
                    bookingViewHolder.LblDetail.Text = bookingDetail.PreferredServiceDescription;
                    break;
                case BookingItemType.PreferredDriver:
                    
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.preferred_driver);
                    bookingViewHolder.LblDetail.Text = bookingDetail.PreferredDriverDescription;
                    break;
                case BookingItemType.Promocode:
                    
                    bookingViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.promocode);
                    bookingViewHolder.LblDetail.Text = bookingDetail.PromoCodeDescription;
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType equals the position (see GetItemViewType), so with items [Details, Eta,
            // Tip] a viewType of 2 yields Tip, which falls to the default BookingItemLayout.
            var bookingItemType = _bookingItems[viewType];
            switch (bookingItemType)
            {
                // Details, Eta, PickupTime and TrackMyTaxi each have a dedicated layout whose view
                // ids match what the holder looks up for that type.
                case BookingItemType.Details:
                {
                    var itemView = LayoutInflater.From(parent.Context)
                                                 ?.Inflate(Resource.Layout.BookingDetailsItemLayout, parent, false);
                    var viewHolder = new BookingsDetailViewHolder(itemView, bookingItemType, OnClick);
                    return viewHolder;
                }
                case BookingItemType.Eta:
                {
                    var itemView = LayoutInflater.From(parent.Context)
                                                 ?.Inflate(Resource.Layout.BookingEtaItemLayout, parent, false);
                    var viewHolder = new BookingsDetailViewHolder(itemView, bookingItemType, OnClick);
                    return viewHolder;
                }
                case BookingItemType.PickupTime:
                {
                    var itemView = LayoutInflater.From(parent.Context)
                                                 ?.Inflate(Resource.Layout.BookingPickupTimeItemLayout, parent, false);
                    var viewHolder = new BookingsDetailViewHolder(itemView, bookingItemType, OnClick);
                    return viewHolder;
                }
                case BookingItemType.TrackMyTaxi:
                {
                    var itemView = LayoutInflater.From(parent.Context)
                                                 ?.Inflate(Resource.Layout.BookingParentTrackerItemLayout, parent, false);
                    var viewHolder = new BookingsDetailViewHolder(itemView, bookingItemType, OnClick);
                    return viewHolder;
                }
                // Every other item type, including SplitPayment, Tip, Remarks and the plain
                // title/value rows, shares the generic title and value layout.
                default:
                {
                    var itemView = LayoutInflater.From(parent.Context)
                                                 ?.Inflate(Resource.Layout.BookingItemLayout, parent, false);
                    var viewHolder = new BookingsDetailViewHolder(itemView, bookingItemType, OnClick);
                    return viewHolder;
                }
            }
        }

        public override int ItemCount => _bookingItems.Count;

        /// <summary>
        /// One view type per position lets OnCreateViewHolder recover the item type, at the cost of
        /// holders never being shared between positions.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        /// <summary>
        /// Only rows whose holder wired a click listener reach here; see BookingsDetailViewHolder
        /// for which item types those are.
        /// </summary>
        private void OnClick(int position)
        {
            var bookingItem = _bookingItems[position];
            _callbackAction?.Invoke(bookingItem);
        }

        /// <summary>
        /// Dismiss and undo only rebind the single row, so a swiped row snaps back and the list
        /// keeps all its items.
        /// </summary>
        public void OnItemDismiss(int position)
        {
            NotifyItemChanged(position);
        }

        public void OnItemUndo(int position)
        {
            NotifyItemChanged(position);
        }

        /// <summary>
        /// Rebinds every row, which also asks the supplier again for current booking details.
        /// </summary>
        public void UndoItems()
        {
            NotifyDataSetChanged();
        }
    }
}
