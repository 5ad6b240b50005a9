/*
 * Shows a non-cancelable 12-hour time picker that edits the time of day of a given date and keeps
 * it from going below a minimum time on that date. Each change is checked against the minimum and
 * then copied into _localTime with the date kept and seconds set to zero. OK passes that value to
 * the callback; Cancel closes without calling it.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class TimePickerDialogFragment : DialogFragment
    {
        private readonly DateTime _minTime;
        private readonly Action<DateTime> _onDoneAction;

        /// <summary>
        /// Holds the last accepted value; the TimeChanged handler reverts to it when the new hour
        /// is too early.
        /// </summary>
        private DateTime _localTime;
        private TimePicker _timePicker;
        private Button _okButton;
        private Button _cancelButton;

        public TimePickerDialogFragment(DateTime localTime, DateTime minTime,

            Action<DateTime> onDoneAction)
        {
            _localTime = localTime;
            _minTime = minTime;
            _onDoneAction = onDoneAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var dialogView = inflater.Inflate(Resource.Layout.TimePickerDialogFragmentLayout, container, false);

            _timePicker = dialogView.FindViewById<TimePicker>(Resource.Id.timePicker);
            _timePicker.SetIs24HourView((Java.Lang.Boolean)false);
            _timePicker.Hour = _localTime.Hour;
            _timePicker.Minute = _localTime.Minute;
            _timePicker.TimeChanged += (sender, args) =>
            {
                // The limit applies only when the date is in the minimum's year and on or before
                // its day of year; in any other year no limit is enforced.
                if (_localTime.Year == _minTime.Year)
                {
                    if (_localTime.DayOfYear <= _minTime.DayOfYear)
                    {
                        // Example: minimum 14:30, current 15:10. Picking 13:xx reverts to 15:10;
                        // picking 14:05 sets the minute to max(10, 30) = 30, giving 14:30.
                        if (args.HourOfDay < _minTime.Hour)
                        {
                            _timePicker.Hour = _localTime.Hour;
                            _timePicker.Minute = _localTime.Minute;
                        }
                        else if (args.HourOfDay == _minTime.Hour)
                        {
                            // In the minimum hour, only the minute is reverted, never below the
                            // minimum minute, so the hour change stays.
                            if (args.Minute < _minTime.Minute)
                            {
                                _timePicker.Minute = Math.Max(_localTime.Minute, _minTime.Minute);
                            }
                        }
                    }
                }
                // Reads the hour and minute back from the picker, so any revert above is what gets
                // stored.
                _localTime = new DateTime(_localTime.Year, _localTime.Month, _localTime.Day, _timePicker.Hour, _timePicker.Minute, 0);
            };

            _okButton = dialogView.FindViewById<Button>(Resource.Id.btnOk);
            _okButton.Click += (sender, args) =>
            {
                _onDoneAction?.Invoke(_localTime);
                Dismiss();
            };

            _cancelButton = dialogView.FindViewById<Button>(Resource.Id.btnCancel);
            // Cancel closes without invoking _onDoneAction.
            _cancelButton.Click += (sender, args) => { Dismiss(); };

            return dialogView;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }
    }
}
