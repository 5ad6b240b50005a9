/*
 * Shows a non-cancelable dialog with two NumberPickers for choosing a default tip: one picks the
 * tip type, the other picks a tip of that type by name. The constructor splits the home service's
 * tips into fixed-amount and percentage lists, removes a lone entry of either type whose
 * Identifier converts to a negative number, and keeps the first tip of each type to fill the type
 * picker. OnCreateView wires the pickers and buttons, then BindTipTypesAndAmount fills them, and
 * picker indexes map back into these lists. The chosen TipInfo, or null on cancel, goes to the
 * callback and the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class DefaultTipSelectionDialogFragment : DialogFragment
    {
        private readonly Action<TipInfo> _callbackAction;
        private readonly List<TipInfo> _fixedTips;
        private readonly List<TipInfo> _percentageTips;
        private readonly List<TipInfo> _allTips;
        private readonly List<TipInfo> _uniqueTips;

        private TipInfo _bookingTip;
        private NumberPicker _tipTypePicker;
        private NumberPicker _tipPicker;
        private Button _selectButton;
        private Button _cancelButton;

        /// <summary>
        /// Starts from the type of the tip already on the booking note, or Unknown when there is
        /// none; the constructor and BindTipTypesAndAmount may replace it.
        /// </summary>
        private TipType _selectedTipType = GlobalBookerModel.Instance?.BookingNoteTip?.TipType ?? TipType.Unknown;

        public DefaultTipSelectionDialogFragment(Action<TipInfo> callbackAction)
        {
            _callbackAction = callbackAction;

            var serviceDetails = GlobalBookerModel.Instance.HomeServiceDetails;

            _allTips = serviceDetails?.Tips?.ToList();
            _fixedTips = serviceDetails?.Tips?.Where(t => t.TipType == TipType.Amount).ToList();

            // With no amount tips, the fixed list gets one entry with Amount 0; _allTips does not
            // receive that entry.
            if(_fixedTips?.Count == 0)
            {
                _fixedTips = new List<TipInfo> { new TipInfo
                {
                    Amount = 0,
                }};
            }

            // A single amount tip whose Identifier converts to a negative number is removed from
            // both lists, which leaves only percentages and forces that type.
            if(_fixedTips?.Count == 1 && Convert.ToInt32(_fixedTips[0].Identifier) < 0)
            {
                _allTips?.Remove(_fixedTips[0]);

                _fixedTips.Clear();

                _selectedTipType = TipType.Percentage;
            }

            _percentageTips = serviceDetails?.Tips?.Where(t => t.TipType == TipType.Percentage).ToList();

            // Same rule for percentages: a lone entry with a negative Identifier is removed and
            // the type becomes Amount.
            if (_percentageTips?.Count == 1 && Convert.ToInt32(_percentageTips[0].Identifier) < 0)
            {
                _allTips?.Remove(_percentageTips[0]);

                _percentageTips.Clear();

                _selectedTipType = TipType.Amount;
            }

            // Keeps one tip per TipType in first-appearance order, so index i of the type picker
            // maps to _uniqueTips[i].TipType.
            _uniqueTips = _allTips?.GroupBy(t => t.TipType).Select(t => t.First()).ToList();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var dialogView = inflater.Inflate(Resource.Layout.DefaultTipPicker, container, false);
            _tipTypePicker = dialogView.FindViewById<NumberPicker>(Resource.Id.tipTypePicker);
            _tipTypePicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            _tipTypePicker.ValueChanged += (sender, args) =>
            {
                var newValue = args.NewVal;

                _selectedTipType = _uniqueTips[newValue].TipType;
                // Resets the amount picker before rebinding so its value lies inside the new,
                // possibly shorter, range; the first tip of the new type becomes the selection.
                _tipPicker.Value = 0;
                var typeTips = _allTips.FindAll(i => i.TipType == _selectedTipType).ToList();
                BindTipAmount(typeTips);
                _bookingTip = typeTips.FirstOrDefault();
            };

            // The type picker is shown only when both the fixed and percentage lists have entries.
            _tipTypePicker.Visibility = _fixedTips?.Count > 0 && _percentageTips?.Count > 0 ?
                ViewStates.Visible : ViewStates.Gone;

            _tipPicker = dialogView.FindViewById<NumberPicker>(Resource.Id.tipPicker);
            _tipPicker.ValueChanged += (sender, args) =>
            {
                var newValue = args.NewVal;

                // The amount picker index refers to the list of the selected type, which follows
                // _allTips order for that type.
                _bookingTip = _selectedTipType == TipType.Amount ? _fixedTips[newValue] : _percentageTips[newValue];
            };
            _tipPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;

            _selectButton = dialogView.FindViewById<Button>(Resource.Id.btnSelect);
            _selectButton.Click += (sender, args) =>
            {
                // If the amount picker was never moved, the tip currently shown is used.
                var tip = _bookingTip ?? _allTips?.FindAll(i => i.TipType == _selectedTipType).ElementAtOrDefault(_tipPicker.Value);
                _callbackAction.Invoke(tip);
                Dismiss();
            };

            _cancelButton = dialogView.FindViewById<Button>(Resource.Id.btnCancel);
            _cancelButton.Click += (sender, args) =>
            {
                // Cancel reports null so the caller can tell that nothing was chosen.
                _callbackAction.Invoke(null);
                Dismiss();
            };

            BindTipTypesAndAmount();

            return dialogView;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            // Both the dialog and the fragment are marked non-cancelable, so back and taps outside
            // don't close it; only the two buttons dismiss it.
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }

        private void BindTipTypesAndAmount()
        {
            // Type names are bound only when there are at least two types; with a single type the
            // type picker is left unbound.
            if (_uniqueTips?.Count > 1)
            {
                BindNumberPicker(_tipTypePicker, _uniqueTips.Select(t => t.TipType.ToString()).ToArray());
            }

            if(_bookingTip != null)
            {
                if (_uniqueTips?.Count > 0)
                {
                    _tipTypePicker.Value = _uniqueTips.FindIndex(i => i.TipType == _bookingTip.TipType);
                    _selectedTipType = _uniqueTips[_tipTypePicker.Value].TipType;
                }
            }

            // When neither the booking note nor the constructor set a type, the first type in
            // _uniqueTips is used.
            if (_selectedTipType == TipType.Unknown && _uniqueTips?.Count > 0)
            {
                _selectedTipType = _uniqueTips[0].TipType;
            }

            // isInitialLoad lets BindTipAmount move to the tip whose amount matches the current
            // booking tip instead of staying on the first one.
            BindTipAmount(_allTips.FindAll(i => i.TipType == _selectedTipType).ToList(), true);
        }

        private void BindTipAmount(List<TipInfo> amounts, bool isInitialLoad = false)
        {
            BindNumberPicker(_tipPicker, amounts.Select(a => a.Name).ToArray());

            if (isInitialLoad && _bookingTip != null && _bookingTip.Amount >= 0)
            {
                _tipPicker.Value = amounts.FindIndex(a => a.Amount == _bookingTip.Amount);
            }
        }

        private void BindNumberPicker(NumberPicker np, string[] items)
        {
            // An empty array returns early, leaving the picker showing its previous values.
            if (!items.Any())
                return;

            var prevMaxValue = np.MaxValue;

            np.MinValue = 0;
            np.Value = 0;

            // When growing, the longer array is set before MaxValue is raised; when shrinking,
            // MaxValue is lowered before the shorter array is set, so the displayed array always
            // covers 0..MaxValue. Example: going from 5 items to 3, MaxValue drops from 4 to 2,
            // then the 3 names are set.
            if (items.Length - 1 > prevMaxValue)
            {
                np.SetDisplayedValues(items);
                np.MaxValue = items.Length - 1;
            }
            else
            {
                np.MaxValue = items.Length - 1;
                np.SetDisplayedValues(items);
            }
        }
    }
}
