/*
 * Bottom sheet for choosing when a booking happens: now, or at a scheduled moment. The moment is
 * kept in _scheduledDateTime as UTC and shown as a local date and time in _timeZone. The date
 * button opens a date picker followed by a time picker, and the time button opens only the time
 * picker. Now and Done report the choice through the callback as a nullable UTC value plus a
 * BookingDateType, with null paired with NextAvailable and a value paired with UTC.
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

namespace NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments
{
    public class ScheduledTimePickupBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        DateTime? _scheduledDateTime;
        BookingDateType _dateType;
        /// <summary>
        /// Receives either (null, NextAvailable) or (a UTC moment not yet past, UTC); no other
        /// pairing is sent.
        /// </summary>
        readonly Action<DateTime?, BookingDateType> _callbackAction;

        TextView _btnDateSelection;
        TextView _btnTimeSelection;

        readonly TimeZoneInfo _timeZone;

        public ScheduledTimePickupBottomSheetDialogFragment(TimeZoneInfo timeZone, DateTime? scheduledDateTime, BookingDateType dateType, Action<DateTime?, BookingDateType> callbackAction)
        {
            _timeZone = timeZone;
            // A null start value falls back to the current UTC moment, so the labels below can
            // read .Value.
            _scheduledDateTime = scheduledDateTime ?? DateTime.UtcNow;
            _dateType = dateType;
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ScheduledTimePickupBottomSheetFragmentLayout, container, false);

            var btnNow = view.FindViewById<Button>(Resource.Id.btnNow);
            btnNow.Click += (sender, args) =>
            {
                // Now ignores whatever was picked and asks for the next available slot.
                _callbackAction?.Invoke(null, BookingDateType.NextAvailable);
                Dismiss();
            };

            var btnDone = view.FindViewById<Button>(Resource.Id.btnDone);
            btnDone.Click += (sender, args) =>
            {
                // A scheduled moment that has slipped into the past, even by seconds while the
                // sheet was open, is sent as NextAvailable instead.
                if (!_scheduledDateTime.HasValue || _scheduledDateTime.Value < DateTime.UtcNow)
                {
                    _callbackAction?.Invoke(null, BookingDateType.NextAvailable);
                }
                else
                {
                    _callbackAction?.Invoke(_scheduledDateTime, BookingDateType.UTC);
                }

                Dismiss();
            };

            _btnDateSelection = view.FindViewById<TextView>(Resource.Id.btnDateSelection);
            _btnDateSelection.Text = Utils.Utils.Instance.HomeScreenDate(_timeZone, _scheduledDateTime.Value);
            _btnDateSelection.Click += (sender, args) =>
            {
                // Local date captured at click time; the callback compares the picked date against
                // it.
                var scheduledDateTimeWithTimeZone = Utils.Utils.Instance.GetLocalTime(_timeZone, _scheduledDateTime.Value);

                // Milliseconds from the Unix epoch to now; for example, exactly one day after the
                // epoch gives 86,400,000. The 1970 DateTime has Unspecified kind, which
                // subtraction ignores, so the count starts at midnight UTC.
                var until = (long) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                var datePickerDialogFragment = new DatePickerDialogFragment(scheduledDateTimeWithTimeZone, until,
                    updatedDate =>
                    {
                        // Re-picking the shown date changes nothing and skips the time picker.
                        if (updatedDate.Day != scheduledDateTimeWithTimeZone.Day || updatedDate.Month != scheduledDateTimeWithTimeZone.Month ||
                            updatedDate.Year != scheduledDateTimeWithTimeZone.Year)
                        {
                            // Carries the previous local hour and minute onto the new date, with
                            // seconds set to zero.
                            var localDateTime = new DateTime(updatedDate.Year,
                                updatedDate.Month, updatedDate.Day, scheduledDateTimeWithTimeZone.Hour, scheduledDateTimeWithTimeZone.Minute, 0, DateTimeKind.Unspecified);

                            var updatedDateTime = Utils.Utils.Instance.GetUtcTime(_timeZone, localDateTime);

                            // The UTC date, hour and minute all come from the conversion.
                            _scheduledDateTime = new DateTime(updatedDateTime.Year, updatedDateTime.Month,
                                updatedDateTime.Day, updatedDateTime.Hour, updatedDateTime.Minute, 0, DateTimeKind.Utc);
                            // Skipped when the fragment has no Activity; the stored value has
                            // already changed.
                            Activity?.RunOnUiThread(() =>
                            {
                                _btnDateSelection.Text = Utils.Utils.Instance.HomeScreenDate(_timeZone, _scheduledDateTime.Value);

                            });
                            // The time picker opens straight after a date change, seeded with the
                            // new local time and the current local time.
                            var requestTime = Utils.Utils.Instance.GetLocalTime(_timeZone, _scheduledDateTime.Value);
                            var currentTime = Utils.Utils.Instance.GetLocalTime(_timeZone, DateTime.UtcNow);
                            var timePickerDialogFragment = new TimePickerDialogFragment(requestTime, currentTime,
                                updatedTime =>
                                {
                                    _scheduledDateTime =
                                         Utils.Utils.Instance.GetUtcTime(_timeZone, updatedTime);
                                    Activity?.RunOnUiThread(() =>
                                    {
                                        _btnTimeSelection.Text = Utils.Utils.Instance.HomeScreenTime(_timeZone, _scheduledDateTime.Value);

                                    });
                                });

                            // The new date was already stored above, so it stays even if no time
                            // is picked.
                            timePickerDialogFragment.Show(ParentFragmentManager, "Time Picker");
                        }
                    });
                datePickerDialogFragment.Show(ParentFragmentManager, "Date Picker");
            };

            _btnTimeSelection = view.FindViewById<TextView>(Resource.Id.btnTimeSelection);
            _btnTimeSelection.Text = Utils.Utils.Instance.HomeScreenTime(_timeZone, _scheduledDateTime.Value);
            _btnTimeSelection.Click += (sender, args) =>
            {

                // Reads the stored moment again on each click, so it reflects any earlier date
                // change.
                var curDateTime = Utils.Utils.Instance.GetLocalTime(_timeZone, _scheduledDateTime.Value);
                var now = Utils.Utils.Instance.GetLocalTime(_timeZone, DateTime.UtcNow);
                var timePickerDialogFragment = new TimePickerDialogFragment(curDateTime, now,
                    time =>
                    {
                        _scheduledDateTime =
                            Utils.Utils.Instance.GetUtcTime(_timeZone, time);
                        Activity?.RunOnUiThread(() =>
                        {
                            _btnTimeSelection.Text = Utils.Utils.Instance.HomeScreenTime(_timeZone, _scheduledDateTime.Value);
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
            // Set on the fragment too, because DialogFragment copies its own flag onto the dialog
            // when it is shown.
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }
    }
}
