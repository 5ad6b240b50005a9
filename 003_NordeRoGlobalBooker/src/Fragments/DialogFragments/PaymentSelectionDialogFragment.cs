/*
 * Lets the user choose a payment method from a list supplied by the caller, shown on a
 * NumberPicker, and returns the chosen BookingPaymentMethod through a callback. The wheel shows
 * each entry's Label, and its positions map one-to-one onto _paymentTypes. Whenever the wheel
 * moves, that entry's PaymentFacility becomes _selectedPaymentMethod. BindPaymentTypes sets the
 * starting position from the default method; Select hands back the current selection, while Cancel
 * closes without a callback. A co-payment flag changes only the title.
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
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class PaymentSelectionDialogFragment : DialogFragment
    {
        private readonly Action<BookingPaymentMethod> _callbackAction;
        private NumberPicker _npPaymentTypes;
        private Button _selectButton;
        private Button _cancelButton;
        /// <summary>
        /// Starts as the default method and is changed by the wheel, or by BindPaymentTypes when
        /// the default is not offered.
        /// </summary>
        private BookingPaymentMethod _selectedPaymentMethod;
        private readonly BookingPaymentMethod _defaultPaymentMethod;
        private readonly bool _isCoPaymentUpdate;
        private readonly IList<BookingPaymentFacility> _paymentTypes;

        public PaymentSelectionDialogFragment(FleetServiceSettings fleetSettings, BookingPaymentMethod defaultPaymentMethod, bool isCoPaymentUpdate, IList<BookingPaymentFacility> paymentTypes, Action<BookingPaymentMethod> callbackAction)
        {
            _selectedPaymentMethod = defaultPaymentMethod;
            _defaultPaymentMethod = defaultPaymentMethod;
            _paymentTypes = paymentTypes;
            _isCoPaymentUpdate = isCoPaymentUpdate;
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PaymentTypePicker, container, false);
            var txtTitle = view.FindViewById<TextView>(Resource.Id.lblTitle);
            // The co-payment flag only switches the title text; the list and the callback work the
            // same either way.
            txtTitle.Text = _isCoPaymentUpdate ? Application.Context.Resources.GetString(Resource.String.select_copayment_type) : Application.Context.Resources.GetString(Resource.String.select_payment_type);

            _npPaymentTypes = view.FindViewById<NumberPicker>(Resource.Id.npPaymentTypes);
            _npPaymentTypes.ValueChanged += (sender, args) =>
            {
                // NewVal indexes _paymentTypes directly, because the displayed labels were built
                // from that list in the same order.
                _selectedPaymentMethod = _paymentTypes[args.NewVal].PaymentFacility;
            };

            _selectButton = view.FindViewById<Button>(Resource.Id.btnSelect);
            _selectButton.Click += (sender, args) =>
            {
                // When the wheel is never moved, the starting method is returned, or the first
                // entry when the starting method is not in the list.
                _callbackAction?.Invoke(_selectedPaymentMethod);
                Dismiss();
            };

            _cancelButton = view.FindViewById<Button>(Resource.Id.btnCancel);
            _cancelButton.Click += (sender, args) => { Dismiss(); };

            BindPaymentTypes();

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // Back-press and outside touches are ignored, so Select or Cancel must be used.
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

        private void BindPaymentTypes()
        {
            BindNumberPicker(_npPaymentTypes, _paymentTypes.Select(pt => pt.Label).ToArray());
            // The starting method is matched with ==; when it is not found, the wheel shows the
            // first entry and the selection is updated to it.
            var paymentTypeIndex = _paymentTypes.ToList().FindIndex(pt => pt.PaymentFacility == _selectedPaymentMethod);
            if (paymentTypeIndex < 0 && _paymentTypes.Count > 0) _selectedPaymentMethod = _paymentTypes[0].PaymentFacility;
            // For example, with labels Cash, Card, Account and a default matching Card, the wheel
            // opens at 1, and Select returns Card's method unless the wheel is moved.
            _npPaymentTypes.Value = paymentTypeIndex >= 0 ? paymentTypeIndex : 0;
        }

        private void BindNumberPicker(NumberPicker np, string[] items)
        {
            // An empty list leaves the picker unconfigured, and Select then returns the default
            // method unchanged.
            if (!items.Any()) return;
            np.SetDisplayedValues(items);
            np.MinValue = 0;
            np.MaxValue = items.Length - 1;
            // Wrapping is off, so the wheel stops at both ends.
            np.WrapSelectorWheel = false;
        }
    }
}
