/*
 * Shows a menu of booking actions that the user cannot cancel away, where each action is an
 * optional callback supplied by the caller. The constructor stores the callbacks with the currency
 * symbol and tip data. OnCreateView hides every row whose callback is null, builds the tip label,
 * and wires each button to run its callback and then dismiss. OnCreateDialog turns off back-press
 * and outside-touch cancelling, so only a button, including Cancel, closes the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using NordeRo.GlobalBooker.Models;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class BookingOptionsDialogFragment : DialogFragment
    {
        private readonly Action _splitFareAction;
        private readonly Action _trackMyTaxiAction;
        private readonly Action _updateTipAction;
        private readonly string _currencySymbol;
        private readonly TipInfo _tipInfo;
        private readonly Action _driverRemarksAction;

        /// <summary>
        /// Any of the four actions may be null, and a null action removes its button and separator
        /// from the menu. _tipInfo may also be null.
        /// </summary>
        public BookingOptionsDialogFragment(Action splitFareAction, Action trackMyTaxiAction, Action updateTipAction, string currencySymbol, TipInfo tipInfo, Action driverRemarksAction)
        {
            _splitFareAction = splitFareAction;
            _trackMyTaxiAction = trackMyTaxiAction;
            _updateTipAction = updateTipAction;
            _currencySymbol = currencySymbol;
            _tipInfo = tipInfo;
            _driverRemarksAction = driverRemarksAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("");

            var view = inflater.Inflate(Resource.Layout.BookingOptionsDialogFragment, container, false);

            var btnDriverRemarks = view.FindViewById<TextView>(Resource.Id.btnDriverRemarks);
            var splitDriverRemarksSeparator = view.FindViewById<View>(Resource.Id.splitDriverRemarksSeparator);
            // Each optional row follows the same pattern: the button and its separator are
            // collapsed together, so no stray divider line is left when the row is gone.
            if (_driverRemarksAction == null)
            {
                btnDriverRemarks.Visibility = ViewStates.Gone;
                splitDriverRemarksSeparator.Visibility = ViewStates.Gone;
            }


            var btnSplitFare = view.FindViewById<TextView>(Resource.Id.btnSplitFare);
            var splitFareSeparator = view.FindViewById<View>(Resource.Id.splitFareSeparator);
            if (_splitFareAction == null)
            {
                btnSplitFare.Visibility = ViewStates.Gone;
                splitFareSeparator.Visibility = ViewStates.Gone;
            }

            var btnTrackMyTaxi = view.FindViewById<TextView>(Resource.Id.btnTrackMyTaxi);
            var trackMyTaxiSeparator = view.FindViewById<View>(Resource.Id.trackMyTaxiSeparator);
            if (_trackMyTaxiAction == null)
            {
                btnTrackMyTaxi.Visibility = ViewStates.Gone;
                trackMyTaxiSeparator.Visibility = ViewStates.Gone;
            }

            var btnUpdateTip = view.FindViewById<TextView>(Resource.Id.btnUpdateTip);
            var updateTipSeparator = view.FindViewById<View>(Resource.Id.updateTipSeparator);
            if (_updateTipAction == null)
            {
                btnUpdateTip.Visibility = ViewStates.Gone;
                updateTipSeparator.Visibility = ViewStates.Gone;
            }
            else if (_tipInfo == null || _tipInfo.Amount <= 0)
            {
                btnUpdateTip.Text = Resources.GetString(Resource.String.add_tip);
            }
            else
            {
                // A fixed tip gets the currency symbol in front, and a percentage tip gets %
                // after. For example, 10 as a percentage gives "<update_tip_from> 10%", while 10
                // with symbol "£" and a non-percentage type gives "<update_tip_from> £10".
                btnUpdateTip.Text = $"{Resources.GetString(Resource.String.update_tip_from)} {(_tipInfo.TipType == TipType.Percentage ? string.Empty : _currencySymbol)}{_tipInfo.Amount}{(_tipInfo.TipType == TipType.Percentage ? "%" : string.Empty)}";
            }

            var btnCancel = view.FindViewById<TextView>(Resource.Id.btnCancel);

            // Handlers are attached even to hidden rows. The null-conditional Invoke keeps a click
            // from throwing when no action was given, and each handler dismisses after its action
            // runs.
            btnDriverRemarks.Click += (sender, args) =>
            {
                _driverRemarksAction?.Invoke();
                Dismiss();
            };

            btnSplitFare.Click += (sender, args) =>
            {
                _splitFareAction?.Invoke();
                Dismiss();
            };

            btnTrackMyTaxi.Click += (sender, args) =>
            {
                _trackMyTaxiAction?.Invoke();
                Dismiss();
            };

            btnUpdateTip.Click += (sender, args) =>
            {
                _updateTipAction?.Invoke();
                Dismiss();
            };

            btnCancel.Click += (sender, args) =>
            {
                Dismiss();
            };

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // Both the Dialog and the fragment's Cancelable flag are set to false, so back-press
            // and outside touches are ignored.
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
