/*
 * Builds a tip chooser from the home service's tip list: one wheel picks the tip type and a second
 * picks a tip of that type. Select hands the chosen TipInfo to the callback, while Cancel returns
 * nothing. The constructor splits the tips into _allTips and separate fixed-amount and percentage
 * lists. For a live booking update, it keeps only tips at or above the current tip's amount and
 * locks the type to the current one. OnCreateView wires the wheels, then BindTipTypesAndAmount
 * fills them and preselects the booking's tip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class TipSelectionDialogFragment : DialogFragment
	{
		private readonly Action<TipInfo> _callbackAction;

		private readonly List<TipInfo> _fixedTips;
		private readonly List<TipInfo> _percentageTips;
		private readonly List<TipInfo> _allTips;

		private readonly List<TipInfo> _uniqueTips;
		private TipInfo _bookingTip;

		private NumberPicker _tipTypePicker, _tipPicker;
		private Button _selectButton, _cancelButton;

		private TipType _selectedTipType;

		public TipSelectionDialogFragment(TipInfo bookingTip, bool isLiveBookingUpdate, Action<TipInfo> callbackAction)
		{
			_bookingTip = bookingTip;
			_selectedTipType = _bookingTip?.TipType ?? TipType.Amount;
			_callbackAction = callbackAction;
			ServiceDetails serviceDetails = GlobalBookerModel.Instance.HomeServiceDetails;

			int minimumTip = 0;
			if (isLiveBookingUpdate && _bookingTip != null)
			{
				minimumTip = _bookingTip.Amount;
			}

			_allTips = serviceDetails?.Tips?.Where(t => t.Amount >= minimumTip)?.ToList();
			_fixedTips = serviceDetails?.Tips?.Where(t => t.TipType == TipType.Amount && t.Amount >= minimumTip)?.ToList();

			// An empty fixed list gets a placeholder with Amount 0, which is not in _allTips, so
			// the list is never empty.
			if (_fixedTips?.Count == 0)
			{
				List<TipInfo> tipInfos = new List<TipInfo>();
				tipInfos.Add(new TipInfo()
				{
					Amount = 0,
				});
				_fixedTips = tipInfos;
			}

			// A lone fixed entry whose Identifier converts to a negative number means fixed tips
			// are not offered, so it is removed and the type becomes Percentage. A live update of
			// a percentage tip also empties the fixed list.
			if ((_fixedTips?.Count == 1 && Convert.ToInt32(_fixedTips[0].Identifier) < 0) || (isLiveBookingUpdate && _bookingTip != null && _bookingTip.TipType == TipType.Percentage))
			{
				_allTips?.Remove(_fixedTips[0]);
				_fixedTips.Clear();
				_selectedTipType = TipType.Percentage;
			}

			_percentageTips = serviceDetails?.Tips?.Where(t => t.TipType == TipType.Percentage && t.Amount >= minimumTip)?.ToList();

			if (_percentageTips?.Count == 0)
			{
				List<TipInfo> tipInfos = new List<TipInfo>();
				tipInfos.Add(new TipInfo()
				{
					Amount = 0,
				});
				_percentageTips = tipInfos;
			}

			// Mirrors the fixed-tip check above. When both checks match, this later assignment
			// leaves Amount selected.
			if ((_percentageTips?.Count == 1 && Convert.ToInt32(_percentageTips[0].Identifier) < 0) || (isLiveBookingUpdate && _bookingTip != null && _bookingTip.TipType == TipType.Amount))
			{
				_allTips?.Remove(_percentageTips[0]);
				_percentageTips.Clear();
				_selectedTipType = TipType.Amount;
			}


			// Keeps one representative per tip type, in order of first appearance, so a type-wheel
			// index maps straight into this list.
			_uniqueTips = _allTips?.GroupBy(t => t.TipType)?.Select(t => t.First())?.ToList();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate(Resource.Layout.TipPicker, container, false);

			TextView lblTitle = v.FindViewById<TextView>(Resource.Id.lblTitle);
			lblTitle.Text = Application.Context.Resources.GetString(Resource.String.select_tip);

			_tipTypePicker = v.FindViewById<NumberPicker>(Resource.Id.tipTypePicker);
			_tipTypePicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
			_tipTypePicker.ValueChanged += delegate (object sender, NumberPicker.ValueChangeEventArgs args)
			{
				int index = args.NewVal;
				_selectedTipType = _uniqueTips[index].TipType;
				_tipPicker.Value = 0;
				BindTipAmount(_allTips.FindAll(i => i.TipType == _selectedTipType).ToList());
				// Setting the value raises no ValueChanged, so the tip now shown is taken here.
				_bookingTip = _selectedTipType == TipType.Amount ? _fixedTips[_tipPicker.Value] : _percentageTips[_tipPicker.Value];
			};
			// Placeholders count as entries here, so the type wheel is hidden only when the marker
			// or live-update checks emptied one list.
			_tipTypePicker.Visibility = _fixedTips?.Count > 0 && _percentageTips?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;

			_tipPicker = v.FindViewById<NumberPicker>(Resource.Id.tipPicker);
			_tipPicker.ValueChanged += delegate (object sender, NumberPicker.ValueChangeEventArgs args)
			{
				int index = args.NewVal;
				// The index fits the typed list because both that list and the wheel's rows come
				// from the same tip list filtered by type in the same order.
				_bookingTip = _selectedTipType == TipType.Amount ? _fixedTips[index] : _percentageTips[index];
			};
			_tipPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;

			_selectButton = v.FindViewById<Button>(Resource.Id.btnSelect);
			_selectButton.Click += delegate (object sender, EventArgs args)
			{
				_callbackAction.Invoke(_bookingTip);
				this.Dismiss();
			};
			_cancelButton = v.FindViewById<Button>(Resource.Id.btnCancel);
			_cancelButton.Click += delegate (object sender, EventArgs args)
			{
				this.Dismiss();
			};

			BindTipTypesAndAmount();
			return v;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			Dialog dialog = base.OnCreateDialog(savedInstanceState);
			dialog.SetCancelable(false);
			Cancelable = false;
			dialog.SetCanceledOnTouchOutside(false);
			return dialog;
		}

		private void BindTipTypesAndAmount()
		{
			//Tip Types
			if (_uniqueTips?.Count > 1)
			{
				BindNumberPicker(_tipTypePicker, _uniqueTips.Select(t=>t.TipType.ToString()).ToArray());
			}

			if (_bookingTip != null)
			{
				if (_uniqueTips?.Count > 0)
				{
					_tipTypePicker.Value = _uniqueTips.FindIndex(i => i.TipType == _bookingTip.TipType);
					_selectedTipType = _uniqueTips[_tipTypePicker.Value].TipType;
				}
			}

			//Tip Amount
			List<TipInfo> amounts = _allTips?.FindAll(i => i.TipType == _selectedTipType)?.ToList();
			BindTipAmount(amounts, isInitialLoad: true);
			if (_bookingTip == null)
			{
				// With no booking tip given, the first tip of the selected type is what Select
				// returns until a wheel moves.
				_bookingTip = amounts?.FirstOrDefault();
			}
		}

		private void BindTipAmount(List<TipInfo> amounts, bool isInitialLoad = false)
		{
			BindNumberPicker(_tipPicker, amounts.Select(a => a.Name).ToArray());
			// Preselects the row whose Amount equals the booking tip's. This happens only on the
			// first bind, because a type switch resets to row 0.
			if (isInitialLoad && _bookingTip != null && _bookingTip.Amount >= 0)
			{
				_tipPicker.Value = amounts.FindIndex(a => a.Amount == _bookingTip.Amount);
			}
		}

		private void BindNumberPicker(NumberPicker np, string[] items)
		{
			if (!items.Any())
			{
				return;
			}
			// Value goes to 0 so it fits any narrower range. The displayed array must cover the
			// whole range, so a longer array is set before MaxValue rises, and a shorter one after
			// MaxValue drops. For example, going from 5 rows (MaxValue 4) to 2 lowers MaxValue to
			// 1 before the 2-item array is set.
			int maxValue = np.MaxValue;
			np.MinValue = 0;
			np.Value = 0;
			if ((items.Length - 1) > maxValue)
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
