/*
 * Shows a date picker and hands the chosen date to a callback when OK is pressed. The fragment
 * registers itself as the picker's date-change listener, so OnDateChanged keeps _selectedDate
 * current and the OK handler passes whatever value it holds at that moment. Back-press and outside
 * touches are ignored, so only OK or Cancel closes the dialog, and Cancel skips the callback.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class DatePickerDialogFragment : DialogFragment, DatePicker.IOnDateChangedListener
    {
        private DateTime _selectedDate;
        private readonly long? _minDate;
        private readonly Action<DateTime> _onDoneAction;
        private DatePicker _datePicker;
        private Button _okButton;
        private Button _cancelButton;

        /// <summary>
        /// The parameterless form starts at today with no minimum date and no callback, so OK only
        /// dismisses.
        /// </summary>
        public DatePickerDialogFragment()
        {
            _selectedDate = DateTime.Today;
        }

        public DatePickerDialogFragment(DateTime selectedDate, long? minDate, Action<DateTime> onDoneAction)
        {
            _selectedDate = selectedDate;
            _minDate = minDate;
            _onDoneAction = onDoneAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.DatePickerDialogFragmentLayout, container, false);
            _datePicker = view.FindViewById<DatePicker>(Resource.Id.datePicker);
            _datePicker.Init(_selectedDate.Year, _selectedDate.Month, _selectedDate.Day, this);
            // When set, _minDate becomes the picker's MinDate, which Android reads as milliseconds
            // since the Unix epoch.
            if (_minDate.HasValue)
                _datePicker.MinDate = _minDate.Value;
            _datePicker.DateTime = _selectedDate;

            _okButton = view.FindViewById<Button>(Resource.Id.btnOk);
            _okButton.Click += (sender, args) =>
            {
                _onDoneAction?.Invoke(_selectedDate);
                Dismiss();
            };

            _cancelButton = view.FindViewById<Button>(Resource.Id.btnCancel);
            _cancelButton.Click += (sender, args) => { Dismiss(); };
            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // DatePicker reports months from zero, so 1 is added; for example, monthOfYear 0 with
            // day 15 gives 15 January. The time is midnight with an unspecified kind.
            _selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth, 0, 0, 0, DateTimeKind.Unspecified);
        }
    }
}
