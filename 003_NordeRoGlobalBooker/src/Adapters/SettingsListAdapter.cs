/*
 * Lists booking settings in a RecyclerView, one row per SettingType in the given list, each with
 * an icon, a title and usually a detail value. The current values come from the settings fragment,
 * fetched through a callback on every bind and queried with the home flag given at construction.
 * Card and ride-pin rows use a compact layout without a detail label, chosen when the holder is
 * created. Tapping a row maps its adapter position back to its SettingType and passes that to the
 * click callback. The swipe hooks only redraw rows and never remove them.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Helpers;
using NordeRo.GlobalBooker.Fragments;
using Android.App;
using Google.Android.Material.Snackbar;
using Android.Runtime;
using NordeRo.GlobalBooker.CustomControl;

namespace NordeRo.GlobalBooker.Adapters
{
    /// <summary>
    /// Holds the caller's settings list. ItemCount, binding, holder creation and clicks all index
    /// into it by position.
    /// </summary>
    public class SettingsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        //Methods
        public SettingsListAdapter(List<SettingType> settings, bool isHomeSettings, Func<SettingsFragment> callbackFunc, Action<SettingType> callbackAction)
        {
            _settings = settings;
            _isHomeSettings = isHomeSettings;
            _callbackFunc = callbackFunc;
            _callbackAction = callbackAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
           
            if (!(holder is SettingsViewHolder realHolder))
            {
                return;
            }

            var currentSetting = _settings[position];
            // The fragment is fetched again on every bind, so each row shows the fragment's
            // current defaults.
            var viewFragment = _callbackFunc();

            // Setting types not listed here bind nothing and leave the row's views as they were
            // inflated.
            switch (currentSetting)
            {

                // The detail text comes from the fragment. The icon is picked by payment method,
                // and Other reuses the cash icon.
                case SettingType.Payment:
                    var paymentMethod = viewFragment?.DefaultPaymentMethod(_isHomeSettings);
                    realHolder.LblDetail.Text = viewFragment?.PaymentMethodDescription(_isHomeSettings, paymentMethod.Value);

                    // The icon and title are set only when the fragment reports a method.
                    if (paymentMethod != null)
                    {
                       
                        switch (paymentMethod.Value)
                        {
                            case BookingPaymentMethod.Cash:
                                // Every settings icon is drawn into a 25 by 25 rectangle using the
                                // app's icon fill and inner fill colours.
                                var cashBitmap = AppStyle.ImageOfPaymentSettingsCashIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                                realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.payment);
                                realHolder.SettingImage.SetImageBitmap(cashBitmap);
                                break;
                            case BookingPaymentMethod.Account:
                                var accBitmap = AppStyle.ImageOfPaymentSettingsAccountIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                                realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.payment);
                                realHolder.SettingImage.SetImageBitmap(accBitmap);
                                break;
                            case BookingPaymentMethod.Card:
                                var cardBitmap = AppStyle.ImageOfPaymentSettingsCardIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                                realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.payment);
                                realHolder.SettingImage.SetImageBitmap(cardBitmap);
                                break;
                            case BookingPaymentMethod.Other:
                                var otherBitmap = AppStyle.ImageOfPaymentSettingsCashIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                                realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.payment);
                                realHolder.SettingImage.SetImageBitmap(otherBitmap);
                                break;

                        }
                       
                    }

                    break;

                case SettingType.CarType:
                    // The car type is looked up within the default fleet, so the fleet has to be
                    // read first.
                    var fleetDetail = viewFragment.DefaultFleet(_isHomeSettings);
                    var carType = viewFragment.DefaultCarType(fleetDetail, _isHomeSettings);
                    var carTypeBitmap = AppStyle.ImageOfCartypeSettingsIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                    realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.car_type);
                    // A missing or blank car type name shows the "any" string.
                    realHolder.LblDetail.Text = string.IsNullOrWhiteSpace(carType?.Name) ? Android.App.Application.Context.Resources.GetString(Resource.String.any) : carType.Name;
                    realHolder.SettingImage.SetImageBitmap(carTypeBitmap);
                    break;

                case SettingType.Tip:
                    var tipInfo = viewFragment.DefaultTip(_isHomeSettings);
                    var tipBitmap = AppStyle.ImageOfTipSettingsIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                    realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.tip);
                    // A missing or blank tip name shows the "none" string.
                    realHolder.LblDetail.Text = string.IsNullOrWhiteSpace(tipInfo?.Name) ? Android.App.Application.Context.Resources.GetString(Resource.String.none) : tipInfo.Name;
                    realHolder.SettingImage.SetImageBitmap(tipBitmap);
                    break;

                case SettingType.PreferredDriver:
                    var driverBitmap = AppStyle.ImageOfDriverSettingIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                    realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.driver);
                    realHolder.LblDetail.Text = viewFragment?.PreferredDriver(_isHomeSettings);
                    realHolder.SettingImage.SetImageBitmap(driverBitmap);
                    break;

                case SettingType.Account:
                    var accountBitmap = AppStyle.ImageOfPaymentSettingsAccountIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                    realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.account);
                    realHolder.LblDetail.Text = viewFragment?.AccountDetails(_isHomeSettings);
                    realHolder.SettingImage.SetImageBitmap(accountBitmap);
                    break;

                // Card rows use the compact layout, which has no detail label, so only the title
                // and icon are set.
                case SettingType.Card:
                    var cardDetailBitmap = AppStyle.ImageOfPaymentSettingsCardIcon(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                    realHolder.LblTitle.Text = viewFragment?.CardTitle(_isHomeSettings);
                    realHolder.SettingImage.SetImageBitmap(cardDetailBitmap);
                    break;
                case SettingType.RidePin:
                    var ridePinBitmap = AppStyle.ImageOfRidePin(new RectF(0, 0, 25, 25), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconFillColor), ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.iconInnerFillColor));
                    // The ride-pin row uses a fixed title from resources and no detail value.
                    realHolder.LblTitle.Text = Android.App.Application.Context.Resources.GetString(Resource.String.verify_your_trip);
                    realHolder.SettingImage.SetImageBitmap(ridePinBitmap);
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType equals the position (see GetItemViewType), so this reads the setting that
            // the row will show.
            var currentSetting = _settings[viewType];

            // Card and RidePin get the compact layout; all other settings get the layout with a
            // value label.
            if (currentSetting == SettingType.Card || currentSetting == SettingType.RidePin)
            {
                var cardView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CardSettingsItemLayout, parent, false);
                var cardViewHolder = new SettingsViewHolder(cardView, currentSetting, OnClick);
                return cardViewHolder;
            }
            else
            {
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SettingsItemLayout, parent, false);
                var viewHolder = new SettingsViewHolder(view, currentSetting, OnClick);
                return viewHolder;
            }
        }

        public override int ItemCount
        {
            get { return _settings.Count; }
        }

        /// <summary>
        /// Giving each position its own view type lets OnCreateViewHolder read the setting for that
        /// exact position.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        /// <summary>
        /// Called by a holder with its current adapter position when the row is tapped.
        /// </summary>
        private void OnClick(int position)
        {
            var currentSetting = _settings[position];
            _callbackAction?.Invoke(currentSetting);
        }

        public void OnItemDismiss(int position)
        {
            // Nothing is removed here. Dismiss and undo both only rebind the row at that position,
            // so a swiped row is drawn back in place.
            NotifyItemChanged(position);
        }

        public void OnItemUndo(int position)
        {
            NotifyItemChanged(position);
        }

        public void UndoItems()
        {
            // Rebinds every row.
            NotifyDataSetChanged();
        }

        //Fields
        private readonly List<SettingType> _settings;
        /// <summary>
        /// Returns the fragment that supplies current values; it is called once per bind.
        /// </summary>
        private readonly Func<SettingsFragment> _callbackFunc;
        /// <summary>
        /// Receives the SettingType of the tapped row.
        /// </summary>
        private readonly Action<SettingType> _callbackAction;
        /// <summary>
        /// Passed to every fragment query to choose which set of defaults is shown.
        /// </summary>
        private readonly bool _isHomeSettings;
    }

    /// <summary>
    /// Which views a holder looks up depends on its setting type; for Card and RidePin, LblDetail
    /// stays null.
    /// </summary>
    public class SettingsViewHolder : RecyclerView.ViewHolder
    {
        //Properties

        public ImageView SettingImage { get; }
        public TextView LblTitle { get; }
        public TextView LblDetail { get; }

        //Methods

        public SettingsViewHolder(View itemView, SettingType settingType, Action<int> listener) : base(itemView)
        {
            if (settingType == SettingType.Card || settingType == SettingType.RidePin)
            {
               
                SettingImage = itemView.FindViewById<ImageView>(Resource.Id.imgSettings);
                LblTitle = itemView.FindViewById<TextView>(Resource.Id.txtTitle);
                // AdapterPosition is read at tap time, so the listener gets the row's current
                // position.
                itemView.Click += (s, e) => listener(AdapterPosition);
            }
            else
            {
             

                SettingImage = itemView.FindViewById<ImageView>(Resource.Id.imgSettings);
                LblTitle = itemView.FindViewById<TextView>(Resource.Id.txtTitle);
                LblDetail = itemView.FindViewById<TextView>(Resource.Id.txtValue);

                itemView.Click += (s, e) => listener(AdapterPosition);
            }

        }

    }
}
