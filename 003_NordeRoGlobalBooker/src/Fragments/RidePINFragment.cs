/*
 * Shows one switch for requiring a passenger verification code, seeded from the home booking
 * defaults and off when those defaults are missing. Done reports the switch's current state
 * through the callback. The toolbar navigation and OnBackButtonClick report the stored default
 * instead, so toggling without pressing Done changes nothing. The callback also receives the
 * fragment so the caller can dismiss it.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Models;
using System;

namespace NordeRo.GlobalBooker.Fragments
{
    public class RidePINFragment : AndroidX.Fragment.App.Fragment
    {
        RelativeLayout _rootLayout;
        SwitchCompat _switchVerifyPINEnabled;
        Button _btnDone;
        /// <summary>
        /// Null when the parameterless constructor is used, and then neither Done nor back reports
        /// anything.
        /// </summary>
        Action<bool, RidePINFragment> _callbackAction;

        public RidePINFragment()
        {
        }

        public RidePINFragment(Action<bool, RidePINFragment> callbackAction)
        {
            this._callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.RidePINFragment, null);

            _rootLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            var toolbar = rootView.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            }

            (Activity as AppCompatActivity).SetSupportActionBar(toolbar);
            var actionBar = (Activity as AppCompatActivity).SupportActionBar;
            // Navigation taps reuse the back path, so both discard the switch state.
            toolbar.NavigationClick += (sender, args) =>
            {
                OnBackButtonClick();
            };
            actionBar.SetDisplayHomeAsUpEnabled(true);

            _switchVerifyPINEnabled = rootView.FindViewById<SwitchCompat>(Resource.Id.switchVerifyPINEnabled);
            _switchVerifyPINEnabled.Checked = GlobalBookerModel.Instance.HomeBookingDefaults?.MandatedPassengerVerificationCodeEnabled ?? false;

            _btnDone = rootView.FindViewById<Button>(Resource.Id.btnDone);
            _btnDone.Click += (sender, args) =>
            {
                DoneClicked();
            };

            return rootView;
        }

        void DoneClicked()
        {
            _callbackAction?.Invoke(_switchVerifyPINEnabled.Checked, this);
        }

        void CloseActivity()
        {
            // Empties the fragment back stack before finishing the host activity, so nothing
            // stacked on it is left behind.
            Managers.FragmentsManager.Instance.ClearBackStack(Activity as AppCompatActivity);
            Activity?.Finish();
        }

        public void OnBackButtonClick()
        {
            if (_callbackAction != null)
            {
                // Reads the model again rather than the switch, so the value returned is whatever
                // the defaults hold at that moment.
                _callbackAction(GlobalBookerModel.Instance.HomeBookingDefaults?.MandatedPassengerVerificationCodeEnabled ?? false, this);
            }
        }
    }
}
