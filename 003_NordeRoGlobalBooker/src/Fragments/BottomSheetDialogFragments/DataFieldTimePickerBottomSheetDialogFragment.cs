/*
 * Bottom sheet that lets the user pick a date and time for a DataField and writes the result back
 * as formatted text. The chosen moment is kept in _selectedDateTime as UTC. The date and time
 * buttons convert it to local time in _timeZone for the pickers and labels, and convert picker
 * results back to UTC. Picking a new date opens the time picker straight away, while the time
 * button opens only the time picker. Done raises the value to no earlier than now, stores the
 * formatted text in FieldContent and runs the callback; Cancel closes without touching the field.
 */
using System;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Utils;
using GlobalBooker;

namespace NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments
{
    public class DataFieldTimePickerBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        /// <summary>
        /// Held in UTC; every label and picker reads it through GetLocalTime with _timeZone.
        /// </summary>
        DateTime? _selectedDateTime;
        BookingDateType _dateType;
        readonly Action _callbackAction;

        TextView _btnDateSelection;
        TextView _btnTimeSelection;

        readonly TimeZoneInfo _timeZone;
        /// <summary>
        /// Receives the result: Description supplies the title and FieldContent takes the formatted
        /// date and time on Done.
        /// </summary>
        readonly DataField _dataField;

        public DataFieldTimePickerBottomSheetDialogFragment(TimeZoneInfo timeZone, DataField dataField, Action callbackAction)
        {
            _timeZone = timeZone;
            _dataField = dataField;
            // Always starts at the current UTC moment; the field's existing FieldContent is not
            // read, so reopening the sheet does not restore an earlier choice.
            this._selectedDateTime = DateTime.UtcNow;


            _callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.DataFieldTimePickupBottomSheetFragmentLayout, container, false);
            var title = view.FindViewById<TextView>(Resource.Id.lblTitle);
            title.Text = _dataField.Description;

            var btnCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
            btnCancel.Click += (sender, args) =>
            {
                Dismiss();
            };

            var btnDone = view.FindViewById<Button>(Resource.Id.btnDone);
            btnDone.Click += (sender, args) =>
            {
                // A moment that is already past, for example one picked and then left for a while,
                // is replaced with the current time, so the stored value is never earlier than the
                // moment Done is pressed.
                if (!_selectedDateTime.HasValue || _selectedDateTime.Value < DateTime.UtcNow)
                {
                    _selectedDateTime = DateTime.UtcNow;
                }
                var friendlyRequestDateTime = Utils.Utils.Instance.FriendlyLocalRequestedDateTime(_timeZone, _selectedDateTime.Value);
                _dataField.FieldContent = friendlyRequestDateTime;

                // The callback takes no arguments, so the caller reads the new value from the
                // DataField it passed in.
                _callbackAction?.Invoke();

                Dismiss();
            };

            _btnDateSelection = view.FindViewById<TextView>(Resource.Id.btnDateSelection);
            // The field has a value here because the constructor sets it.
            _btnDateSelection.Text = Utils.Utils.Instance.HomeScreenDate(_timeZone, _selectedDateTime.Value);
            _btnDateSelection.Click += (sender, args) =>
            {
                // Captured on each click, so the comparison below is against the date shown when
                // the picker opened.
                var requestDate = Utils.Utils.Instance.GetLocalTime(_timeZone, _selectedDateTime.Value);
                var datePickerDialogFragment = new DatePickerDialogFragment(requestDate, null,
                    updatedDate =>
                    {
                        // Picking the same date again does nothing; only a different day, month or
                        // year updates the value and opens the time picker.
                        if (updatedDate.Day != requestDate.Day || updatedDate.Month != requestDate.Month ||
                            updatedDate.Year != requestDate.Year)
                        {
                            // Keeps the previous local hour and minute on the new date and drops
                            // the seconds.
                            var localDateTime = new DateTime(updatedDate.Year,
                                updatedDate.Month, updatedDate.Day, requestDate.Hour, requestDate.Minute, 0, DateTimeKind.Unspecified);
                            var updatedDateTime = Utils.Utils.Instance.GetUtcTime(_timeZone, localDateTime);

                            // The UTC date, hour and minute all come from the conversion, so the
                            // local time is kept across offset changes. Example: 23:30 local in
                            // UTC+2 is 21:30 UTC, so the UTC date stays the local date.
                            _selectedDateTime = new DateTime(updatedDateTime.Year, updatedDateTime.Month,
                                updatedDateTime.Day, updatedDateTime.Hour, updatedDateTime.Minute, 0, DateTimeKind.Utc);
                            // If the fragment has no Activity, the label update is skipped while
                            // the stored value still changes.
                            Activity?.RunOnUiThread(() =>
                            {
                                _btnDateSelection.Text = Utils.Utils.Instance.HomeScreenDate(_timeZone, _selectedDateTime.Value);

                            });
                            // Opens the time picker right after the date change, seeded with the
                            // new local time and the current local time.
                            var requestTime = Utils.Utils.Instance.GetLocalTime(_timeZone, _selectedDateTime.Value);
                            var currentTime = Utils.Utils.Instance.GetLocalTime(_timeZone, DateTime.UtcNow);
                            var timePickerDialogFragment = new TimePickerDialogFragment(requestTime, currentTime,
                                updatedTime =>
                                {
                                    _selectedDateTime =
                                        Utils.Utils.Instance.GetUtcTime(_timeZone, updatedTime);
                                    Activity?.RunOnUiThread(() =>
                                    {
                                        _btnTimeSelection.Text = Utils.Utils.Instance.HomeScreenTime(_timeZone, _selectedDateTime.Value);

                                    });
                                });

                            timePickerDialogFragment.Show(ParentFragmentManager, "Time Picker");
                        }
                    });
                datePickerDialogFragment.Show(ParentFragmentManager, "Date Picker");
            };

            // Same flow as the second half of the date callback, without changing the date first.
            _btnTimeSelection = view.FindViewById<TextView>(Resource.Id.btnTimeSelection);
            _btnTimeSelection.Text = Utils.Utils.Instance.HomeScreenTime(_timeZone, _selectedDateTime.Value);
            _btnTimeSelection.Click += (sender, args) =>
            {
                var requestTime = Utils.Utils.Instance.GetLocalTime(_timeZone, _selectedDateTime.Value);
                var currentTime = Utils.Utils.Instance.GetLocalTime(_timeZone, DateTime.UtcNow);
                var timePickerDialogFragment = new TimePickerDialogFragment(requestTime, currentTime,
                    time =>
                    {
                        _selectedDateTime =
                                           Utils.Utils.Instance.GetUtcTime(_timeZone, time);
                        Activity?.RunOnUiThread(() =>
                        {
                            _btnTimeSelection.Text = Utils.Utils.Instance.HomeScreenTime(_timeZone, _selectedDateTime.Value);
                        });
                    });

                timePickerDialogFragment.Show(ParentFragmentManager, "Time Picker");
            };

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false); // set false to avoid that dialog is closed when user touches outside.
            // The fragment's own flag is set as well, since DialogFragment applies it to its
            // dialog when shown; this also blocks the back button, so the sheet closes through its
            // buttons.
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }
    }
}
