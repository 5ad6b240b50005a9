/*
 * Drives a horizontal carousel of booking-feature cards, such as fare estimate, tips, car type,
 * remarks, payment, bid, preferred service and promo code. On each bind it reads live booking
 * state from the HomeFragment that the callback returns, and picks one of two looks: a default
 * icon-and-label view, or a highlighted header-and-detail view showing the chosen value. Each list
 * position gets its own view type, so OnCreateViewHolder can inflate the fare-estimate layout or
 * the generic layout for that exact feature. The holder bound to the fare estimate is kept, so
 * UpdateEstimate and ResetEstimate can later redraw that card in place without going through the
 * adapter. Card clicks flow from the holder back through OnClick to the matching fragment handler.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Content.Res;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.ResponseData;
using System;
using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Adapters
{
    /// <summary>
    /// Serves the carousel RecyclerView and also takes swipe callbacks through ITouchHelperAdapter;
    /// the list itself is never changed by those callbacks.
    /// </summary>
    public class CarousalCardAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, ITouchHelperAdapter
    {
        /// <summary>
        /// The caller's list is stored by reference, not copied, so any change the caller makes to
        /// it needs a matching Notify call before the carousel reflects it.
        /// </summary>
        public readonly List<BookingFeature> BookingFeatures;
        /// <summary>
        /// Called on every bind, estimate update and click rather than once, so each of these sees
        /// the fragment current at that moment; most uses allow it to return null.
        /// </summary>
        private readonly Func<HomeFragment> _callbackFunc;
        /// <summary>
        /// Set only when the FareEstimate position is bound, and stays null until then, so
        /// UpdateEstimate and ResetEstimate do nothing before the first such bind.
        /// </summary>
        private CarousalViewHolder _estimateViewHolder;
        /// <summary>
        /// Remembered alongside the estimate holder so that later estimate redraws can fall back to
        /// its Description for the label.
        /// </summary>
        private BookingFeature _estimateBookingFeature;
        /// <summary>
        /// Read once when the adapter is built, in device pixels, from the application context;
        /// later changes in width are not picked up by UpdateLayoutParams.
        /// </summary>
        private readonly int _screenWidth = global::Android.App.Application.Context.Resources.DisplayMetrics.WidthPixels;

        public CarousalCardAdapter(List<BookingFeature> bookingFeatures, Func<HomeFragment> callbackFunc)
        {
            BookingFeatures = bookingFeatures;
            _callbackFunc = callbackFunc;
        }

        /// <summary>
        /// Rebuilds one card from scratch, because a holder is rebound whenever its feature's state
        /// may have changed. Every branch below sets visibility explicitly, or relies on the reset
        /// just before the switch.
        /// </summary>
        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // On an empty or null list nothing is bound. This also keeps UpdateLayoutParams from
            // dividing by a zero count.
            if (BookingFeatures == null || BookingFeatures.Count <= 0)
                return;

            var viewHolder = holder as CarousalViewHolder;
            // Sizes the card before filling it, so width depends only on screen width and item
            // count, not on the feature.
            UpdateLayoutParams(viewHolder.ParentView);
            var bookingFeature = BookingFeatures[position];
            // For every feature except the estimate, each bind starts in the default look. The
            // branches below only switch to the highlighted look when a value is set, so a
            // recycled holder never keeps a stale highlighted state.
            if (bookingFeature.BookingFeatureType != BookingFeatureType.FareEstimate)
            {
                viewHolder.DefaultView.Visibility = ViewStates.Visible;
                viewHolder.ModifiedView.Visibility = ViewStates.Gone;
            }
            // Fetched once per bind and shared by all branches; fleet stays null when there is no
            // fragment.
            var fragment = _callbackFunc.Invoke();
            var fleet = fragment?.BookingFleet();
            switch (bookingFeature.BookingFeatureType)
            {
                case BookingFeatureType.FareEstimate:
                    // Captures this holder so that estimate results arriving later can be drawn
                    // straight into it.
                    _estimateViewHolder = viewHolder;
                    _estimateBookingFeature = bookingFeature;
                    // If the fragment already holds an estimate, the card is redrawn through
                    // UpdateEstimate. Its amount check can still put the card back into the
                    // default look when the total rounds to zero.
                    if (fragment?.Estimate != null)
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        UpdateEstimate(fragment?.Estimate);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Visible;
                        viewHolder.ModifiedView.Visibility = ViewStates.Gone;
                        // The icon is drawn into a 25 by 25 rectangle using the highlight color
                        // resource. The same pattern is used for every feature's default icon
                        // below.
                        var estimateImgBitmap = AppStyle.ImageOfEstimateFareCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.CarousalImage.SetImageBitmap(estimateImgBitmap);
                        // When a fleet exists and has price quotes enabled, the label shows the
                        // quote string; in every other case, including no fragment, it shows the
                        // feature's Description.
                        viewHolder.LblCarousal.Text = fleet != null ? (fleet.PriceQuoteEnabled ? global::Android.App.Application.Context.Resources.GetString(Resource.String.quote) : bookingFeature.Description) : bookingFeature.Description;
                    }
                    break;

                case BookingFeatureType.Tips:
                    // The flag chooses which tip is checked: the default tip normally, or the
                    // booking's own tip right after the tips carousel was used.
                    var tipsCarouselSelected = fragment?.TipsCarouselSelected ?? false;
                    // True means no tip to show, so the default look is used. A missing tip object
                    // counts the same as a zero amount. Example: flag false with DefaultTip.Amount
                    // 0 gives true; flag true with CurBooking.Tip.Amount 5 gives false.
                    var validateTip = !tipsCarouselSelected ? ((fragment?.DefaultTip != null) ? fragment?.DefaultTip?.Amount == 0 : true) : ((fragment?.CurBooking?.Tip != null) ? fragment?.CurBooking?.Tip?.Amount == 0 : true);
                    if (validateTip)
                    {
                        var tipsImgBitmap = AppStyle.ImageOfFastTrackFeeCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.LblCarousal.Text = bookingFeature.Description;
                        viewHolder.CarousalImage.SetImageBitmap(tipsImgBitmap);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        // Background and text colors here come from string resources parsed with
                        // Color.ParseColor, unlike the icon tint, which comes from a color
                        // resource; ParseColor throws if the string is not a color it accepts.
                        viewHolder.ModifiedView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalHighlightColor)));
                        viewHolder.LblHeader.Text = bookingFeature.Description;
                        viewHolder.LblHeader.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        // The detail text is always taken from the booking's tip name, whichever
                        // tip source decided the branch.
                        viewHolder.LblDetail.Text = fragment?.CurBooking?.Tip?.Name;
                        viewHolder.LblDetail.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        viewHolder.ModifiedView.Invalidate();
                    }
                    // Cleared after every tips bind, so the booking-tip check applies only to the
                    // single bind that follows a tips selection.
                    if (fragment != null) fragment.TipsCarouselSelected = false;
                    break;

                case BookingFeatureType.CarType:
                    // Only an explicit true keeps the default look; a null fragment leads to the
                    // highlighted look with an empty alias.
                    if (fragment?.IsDefaultCarType == true)
                    {
                        var carTypeBitmap = AppStyle.ImageOfCarTypeCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.LblCarousal.Text = bookingFeature.Description;
                        viewHolder.CarousalImage.SetImageBitmap(carTypeBitmap);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        viewHolder.ModifiedView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalHighlightColor)));
                        viewHolder.LblHeader.Text = bookingFeature.Description;
                        viewHolder.LblHeader.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        viewHolder.LblDetail.Text = fragment?.CarTypeAlias();
                        viewHolder.LblDetail.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                    }
                    break;

                case BookingFeatureType.Remarks:
                    // Blank or missing remark text, at any level of the chain, leaves the card in
                    // its default look.
                    var remarksValidate = string.IsNullOrWhiteSpace(fragment?.CurBooking?.Pickup?.Remark?.Name);
                    if (remarksValidate)
                    {
                        var remarkBitmap = AppStyle.ImageOfRemarksCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.LblCarousal.Text = bookingFeature.Description;
                        viewHolder.CarousalImage.SetImageBitmap(remarkBitmap);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        viewHolder.ModifiedView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalHighlightColor)));
                        viewHolder.LblHeader.Text = bookingFeature.Description;
                        viewHolder.LblHeader.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        // Long remarks are cut to their first 40 characters. For example, a
                        // 55-character remark shows characters 0 to 39; one of 40 or fewer is
                        // shown whole.
                        viewHolder.LblDetail.Text = fragment.CurBooking.Pickup.Remark.Name.Length > 40 ? fragment.CurBooking.Pickup.Remark.Name.Substring(0, 40) : fragment.CurBooking.Pickup.Remark.Name;
                        viewHolder.LblDetail.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                    }
                    break;

                case BookingFeatureType.PaymentMethod:
                    // Cash counts as the default look. Any other method, and also no booking at
                    // all (null compares unequal to Cash), switches to the highlighted look.
                    var paymentValidate = fragment?.CurBooking?.PaymentMethod == BookingPaymentMethod.Cash;
                    if (paymentValidate)
                    {
                        var paymentImgBitmap = AppStyle.ImageOfPaymentTypeCash(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.LblCarousal.Text = bookingFeature.Description;
                        viewHolder.CarousalImage.SetImageBitmap(paymentImgBitmap);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        viewHolder.ModifiedView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalHighlightColor)));
                        viewHolder.LblHeader.Text = global::Android.App.Application.Context.Resources.GetString(Resource.String.payment);
                        viewHolder.LblHeader.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        var paymentMethodString = string.Empty;
                        // Maps the method to its localized name. None and a null value match no
                        // string case, so the detail stays empty.
                        switch (fragment?.CurBooking?.PaymentMethod)
                        {
                            case BookingPaymentMethod.None: break;
                            case BookingPaymentMethod.Cash: paymentMethodString = global::Android.App.Application.Context.Resources.GetString(Resource.String.cash); break;
                            case BookingPaymentMethod.Account: paymentMethodString = global::Android.App.Application.Context.Resources.GetString(Resource.String.account); break;
                            case BookingPaymentMethod.Card: paymentMethodString = global::Android.App.Application.Context.Resources.GetString(Resource.String.card); break;
                            case BookingPaymentMethod.Other: paymentMethodString = global::Android.App.Application.Context.Resources.GetString(Resource.String.other); break;
                        }
                        viewHolder.LblDetail.Text = paymentMethodString;
                        viewHolder.LblDetail.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                    }
                    break;

                // Bid has no selected-value state; it always shows its icon and description after
                // the reset above.
                case BookingFeatureType.Bid:
                    var bidImgBitmap = AppStyle.ImageOfBidCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                    viewHolder.LblCarousal.Text = bookingFeature.Description;
                    viewHolder.CarousalImage.SetImageBitmap(bidImgBitmap);
                    break;

                case BookingFeatureType.PreferredService:
                    // Only an explicit false shows the default look. True, or a null booking or
                    // fragment, shows the highlighted "using" text.
                    if (fragment?.CurBooking?.IsPreferredService == false)
                    {
                        var preferredServiceImgBitmap = AppStyle.ImageOfPreferredService(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.LblCarousal.Text = bookingFeature.Description;
                        viewHolder.CarousalImage.SetImageBitmap(preferredServiceImgBitmap);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        viewHolder.LblHeader.Text = bookingFeature.Description;
                        viewHolder.ModifiedView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalHighlightColor)));
                        viewHolder.LblHeader.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        viewHolder.LblDetail.Text = global::Android.App.Application.Context.Resources.GetString(Resource.String.@using);
                        viewHolder.LblDetail.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                    }
                    break;

                case BookingFeatureType.PromoCode:
                    // Any non-blank promo code switches to the highlighted look and shows the code
                    // itself as the detail.
                    var promoCodeValidate = string.IsNullOrWhiteSpace(fragment?.CurBooking?.PromoCode);
                    if (promoCodeValidate)
                    {
                        var promocodeImgBitmap = AppStyle.ImageOfPromocodeCarousel(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                        viewHolder.LblCarousal.Text = bookingFeature.Description;
                        viewHolder.CarousalImage.SetImageBitmap(promocodeImgBitmap);
                    }
                    else
                    {
                        viewHolder.DefaultView.Visibility = ViewStates.Gone;
                        viewHolder.ModifiedView.Visibility = ViewStates.Visible;
                        viewHolder.LblHeader.Text = bookingFeature.Description;
                        viewHolder.ModifiedView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalHighlightColor)));
                        viewHolder.LblHeader.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                        viewHolder.LblDetail.Text = fragment.CurBooking?.PromoCode;
                        viewHolder.LblDetail.SetTextColor(global::Android.Graphics.Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.carousalNormalColor)));
                    }
                    break;
            }
        }

        /// <summary>
        /// Redraws the remembered estimate card in one of three states: loading (isRequesting),
        /// showing an amount, or back to default when there is no usable amount. It is called from
        /// OnBindViewHolder and can also be called later with fresh results.
        /// </summary>
        public void UpdateEstimate(ServiceEstimateResponseData estimate, bool isRequesting = false)
        {
            // With no estimate card bound yet there is nothing to draw into; the call is silently
            // dropped.
            if (_estimateViewHolder == null)
                return;

            var fragment = _callbackFunc.Invoke();
            var fleet = fragment?.BookingFleet();
            // The loading state keeps the default look and its label, but swaps the icon for the
            // progress bar.
            if (isRequesting)
            {
                _estimateViewHolder.DefaultView.Visibility = ViewStates.Visible;
                _estimateViewHolder.ModifiedView.Visibility = ViewStates.Gone;
                var estimateImgBitmap = AppStyle.ImageOfEstimateFareCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                _estimateViewHolder.CarousalImage.SetImageBitmap(estimateImgBitmap);
                _estimateViewHolder.LblCarousal.Text = fleet != null ? (fleet.PriceQuoteEnabled ? global::Android.App.Application.Context.Resources.GetString(Resource.String.quote) : _estimateBookingFeature?.Description) : _estimateBookingFeature?.Description;
                // Hides the icon so only the spinner shows in its place; the non-requesting
                // default branch reverses both.
                _estimateViewHolder.CarousalImage.Visibility = ViewStates.Gone;
                _estimateViewHolder.EstimateProgressBar.Visibility = ViewStates.Visible;
            }
            else
            {
                // Both amounts start at zero, so a null estimate or non-positive values leave the
                // total at zero and fall through to the default look.
                double incTollsAmount = 0, excTollsAmount = 0;
                long totalAmount = 0;
                // Math.Round with no mode rounds halves to even. For example, 12.5 becomes 12 and
                // 13.5 becomes 14.
                if (estimate != null && estimate.IncTolls > 0)
                    incTollsAmount = Math.Round((double)estimate?.IncTolls);

                if (estimate != null && estimate.ExcTolls > 0)
                    excTollsAmount = Math.Round((double)estimate?.ExcTolls);

                // The card shows the larger of the two rounded figures. For example, IncTolls 24.6
                // and ExcTolls 19.2 round to 25 and 19, so the header reads the currency symbol,
                // then 25.
                totalAmount = (long)Math.Max(incTollsAmount, excTollsAmount);
                // A total of zero, from a missing estimate or amounts under 0.5, is treated as no
                // estimate.
                if (totalAmount > 0)
                {
                    _estimateViewHolder.DefaultView.Visibility = ViewStates.Gone;
                    _estimateViewHolder.ModifiedView.Visibility = ViewStates.Visible;
                    _estimateViewHolder.LblHeader.Text = $"{estimate?.CurrencySymbol} {totalAmount}";
                    // Under the amount, the detail reuses the quote-or-description rule that
                    // labels the default look.
                    _estimateViewHolder.LblDetail.Text = fleet != null ? (fleet.PriceQuoteEnabled ? global::Android.App.Application.Context.Resources.GetString(Resource.String.quote) : _estimateBookingFeature?.Description) : _estimateBookingFeature?.Description;
                }
                else
                {
                    _estimateViewHolder.DefaultView.Visibility = ViewStates.Visible;
                    _estimateViewHolder.ModifiedView.Visibility = ViewStates.Gone;
                    var estimateImgBitmap = AppStyle.ImageOfEstimateFareCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
                    _estimateViewHolder.CarousalImage.SetImageBitmap(estimateImgBitmap);
                    _estimateViewHolder.LblCarousal.Text = fleet != null ? (fleet.PriceQuoteEnabled ? global::Android.App.Application.Context.Resources.GetString(Resource.String.quote) : _estimateBookingFeature?.Description) : _estimateBookingFeature?.Description;
                    _estimateViewHolder.CarousalImage.Visibility = ViewStates.Visible;
                    _estimateViewHolder.EstimateProgressBar.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Returns the estimate card to its default icon and label with the spinner hidden,
        /// whatever state it was in. Like UpdateEstimate, it does nothing before the estimate card
        /// has been bound.
        /// </summary>
        public void ResetEstimate()
        {
            if (_estimateViewHolder == null)
                return;

            var fragment = _callbackFunc.Invoke();
            var fleet = fragment?.BookingFleet();
            _estimateViewHolder.DefaultView.Visibility = ViewStates.Visible;
            _estimateViewHolder.ModifiedView.Visibility = ViewStates.Gone;
            var estimateImgBitmap = AppStyle.ImageOfEstimateFareCarouselCanvas(new RectF(0, 0, 25, 25), AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.carousalHighlightColor));
            _estimateViewHolder.CarousalImage.SetImageBitmap(estimateImgBitmap);
            _estimateViewHolder.LblCarousal.Text = fleet != null ? (fleet.PriceQuoteEnabled ? global::Android.App.Application.Context.Resources.GetString(Resource.String.quote) : _estimateBookingFeature?.Description) : _estimateBookingFeature?.Description;
            _estimateViewHolder.CarousalImage.Visibility = ViewStates.Visible;
            _estimateViewHolder.EstimateProgressBar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The viewType is the list position (see GetItemViewType), so it is used directly as an
        /// index to choose the layout and to tell the holder which feature it serves.
        /// </summary>
        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bookingFeature = BookingFeatures[viewType];
            // Only FareEstimate uses the layout that contains the progress bar; every other
            // feature uses the shared carousel item layout.
            var itemView = LayoutInflater.From(parent.Context).Inflate(bookingFeature.BookingFeatureType == BookingFeatureType.FareEstimate ? Resource.Layout.EstimateFareItem : Resource.Layout.CarousalItem, parent, false);
            var viewHolder = new CarousalViewHolder(itemView, bookingFeature, OnClick);
            return viewHolder;
        }

        /// <summary>
        /// Sets both the minimum width and the layout width of a card. Few items share the screen
        /// evenly without padding; many items use a fractional divisor so that part of the next
        /// card shows, plus 5 pixels.
        /// </summary>
        private void UpdateLayoutParams(View itemView)
        {
            var minimumSize = 100;
            var needPadding = true;
            // Narrow screens show about three and a half cards at most; wider screens show up to
            // four and a half.
            if (_screenWidth < 700)
            {
                if (BookingFeatures?.Count > 3)
                {
                    // For example, with a width of 600 and 5 items, 600 / 3.5 = 171.4, truncated
                    // to 171, then padding makes it 176.
                    minimumSize = (int)(_screenWidth / 3.5);
                }
                else
                {
                    // Integer division splits the width evenly. For example, 600 / 3 gives 200
                    // with no padding. The count is never zero here because binding returns early
                    // on an empty list.
                    minimumSize = _screenWidth / BookingFeatures.Count;
                    needPadding = false;
                }
            }
            else
            {
                if (BookingFeatures?.Count > 4)
                {
                    // For example, with a width of 1080 and 6 items, 1080 / 4.5 = 240, which
                    // padding raises to 245; with exactly 4 items, the branch below gives 308 + 5
                    // = 313.
                    minimumSize = (int)(_screenWidth / 4.5);
                }
                else if (BookingFeatures?.Count > 3)
                {
                    minimumSize = (int)(_screenWidth / 3.5);
                }
                else
                {
                    minimumSize = _screenWidth / BookingFeatures.Count;
                    needPadding = false;
                }
            }
            if (needPadding)
                minimumSize += 5;
            itemView.SetMinimumWidth(minimumSize);
            // Writes straight into the existing LayoutParameters, so the inflated view must
            // already have them; inflating with the parent supplies them.
            itemView.LayoutParameters.Width = minimumSize;
        }

        /// <summary>
        /// Follows the stored list, so the count reflects the caller's current list contents.
        /// </summary>
        public override int ItemCount => BookingFeatures.Count;

        /// <summary>
        /// Returning the position makes every item its own view type. Holders are then never reused
        /// across positions, which OnCreateViewHolder relies on to look up the feature by viewType.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        /// <summary>
        /// Receives the holder's current adapter position and forwards the tap to the fragment
        /// handler for that feature type; nothing happens when the callback returns no fragment.
        /// </summary>
        void OnClick(int position)
        {
            var bookingFeature = BookingFeatures[position];
            var fragment = _callbackFunc.Invoke();
            switch (bookingFeature.BookingFeatureType)
            {
                case BookingFeatureType.FareEstimate:
                    fragment?.EstimatePressed(true);
                    break;

                case BookingFeatureType.Tips:
                    fragment?.TipsPressed();
                    break;

                case BookingFeatureType.CarType:
                    fragment?.CarTypePressed();
                    break;

                case BookingFeatureType.Remarks:
                    fragment?.RemarksPressed();
                    break;

                case BookingFeatureType.PaymentMethod:
                    fragment?.PaymentMethodPressed();
                    break;

                case BookingFeatureType.Bid:
                    fragment?.BidPressed();
                    break;

                case BookingFeatureType.PreferredService:
                    fragment?.PreferredServicePressed();
                    break;

                case BookingFeatureType.PromoCode:
                    fragment?.PromocodePressed();
                    break;
            }
        }

        /// <summary>
        /// The list is left untouched; rebinding the item puts the swiped card back in its place.
        /// </summary>
        public void OnItemDismiss(int position)
        {
            NotifyItemChanged(position);
        }

        /// <summary>
        /// Rebinds just that position, so the card redraws from current booking state.
        /// </summary>
        public void OnItemUndo(int position)
        {
            NotifyItemChanged(position);
        }

        /// <summary>
        /// Rebinds every card, which also re-runs sizing and re-captures the estimate holder.
        /// </summary>
        public void UndoItems()
        {
            NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// Holds the views of one carousel card. Both layouts provide the default and highlighted
    /// containers and labels; only the estimate layout's holder looks up EstimateProgressBar, which
    /// stays null for other features.
    /// </summary>
    public class CarousalViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        public View ParentView { get; }
        public RelativeLayout DefaultView { get; }
        public ImageView CarousalImage { get; }
        public TextView LblCarousal { get; }
        public RelativeLayout ModifiedView { get; }
        public TextView LblHeader { get; }
        public TextView LblDetail { get; }
        public ProgressBar EstimateProgressBar { get; }

        /// <summary>
        /// The feature is used only to decide which views to look up, and the listener is wired to
        /// the whole card.
        /// </summary>
        public CarousalViewHolder(View itemView, BookingFeature feature, Action<int> listener) : base(itemView)
        {
            ParentView = itemView;
            if (feature.BookingFeatureType == BookingFeatureType.FareEstimate)
            {
                DefaultView = itemView.FindViewById<RelativeLayout>(Resource.Id.rlDefaultValue);
                CarousalImage = itemView.FindViewById<ImageView>(Resource.Id.imgItem);
                LblCarousal = itemView.FindViewById<TextView>(Resource.Id.lblCarousal);
                LblCarousal.Gravity = GravityFlags.CenterHorizontal;
                EstimateProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.estimateProgressBar);
                // This assignment replaces the horizontal-only gravity set just above, so the
                // estimate label ends up centered both ways.
                LblCarousal.Gravity = GravityFlags.CenterHorizontal | GravityFlags.CenterVertical;
                ModifiedView = itemView.FindViewById<RelativeLayout>(Resource.Id.rlModifiedValue);
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
                LblHeader.Gravity = GravityFlags.CenterHorizontal;
                LblDetail = itemView.FindViewById<TextView>(Resource.Id.lblDetail);
                LblDetail.Gravity = GravityFlags.CenterHorizontal;

                // AdapterPosition is read at click time rather than captured here, so the listener
                // gets the card's current position.
                itemView.Click += (s, e) => listener(AdapterPosition);
            }
            else
            {
                // Same lookups as the estimate branch, minus the progress bar and with a
                // horizontally centered label only.
                DefaultView = itemView.FindViewById<RelativeLayout>(Resource.Id.rlDefaultValue);
                CarousalImage = itemView.FindViewById<ImageView>(Resource.Id.imgItem);
                LblCarousal = itemView.FindViewById<TextView>(Resource.Id.lblCarousal);
                LblCarousal.Gravity = GravityFlags.CenterHorizontal;
                ModifiedView = itemView.FindViewById<RelativeLayout>(Resource.Id.rlModifiedValue);
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
                LblHeader.Gravity = GravityFlags.CenterHorizontal;
                LblDetail = itemView.FindViewById<TextView>(Resource.Id.lblDetail);
                LblDetail.Gravity = GravityFlags.CenterHorizontal;

                itemView.Click += (s, e) => listener(AdapterPosition);
            }
        }
    }
}
