using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Activities
{
    /// <summary>
    /// Hosts the side-menu screens that have no activity of their own (profile, settings, promo
    /// codes, track my taxi, RidePay); the intent's "Screen" extra names the one to show.
    /// </summary>
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MenuActivity : AppCompatActivity
    {
        public const string ScreenExtra = "Screen";

        const int RcContactsPermission = 1002;

        public enum Screen
        {
            Profile,
            Settings,
            PromoCodes,
            TrackMyTaxi,
            RidePay
        }

        TrackingDetailsFragment _trackingDetailsFragment;
        bool _contactsLoaded;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MenuActivity);

            FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer, CreateScreen((Screen)Intent.GetIntExtra(ScreenExtra, 0)));

            FragmentsManager.Instance.OnCallFinish += (sender, activity) =>
            {
                if (activity == this)
                {
                    Finish();
                }
            };
        }

        AndroidX.Fragment.App.Fragment CreateScreen(Screen screen)
        {
            switch (screen)
            {
                case Screen.Settings:
                    return new SettingsFragment();
                case Screen.PromoCodes:
                    return new PromoCodesFragment(null, null);
                case Screen.RidePay:
                    return new RidePayFragment();
                case Screen.TrackMyTaxi:
                    var permissionGranted = CheckSelfPermission(Manifest.Permission.ReadContacts) == Permission.Granted;
                    if (!permissionGranted)
                    {
                        RequestPermissions(new[] { Manifest.Permission.ReadContacts }, RcContactsPermission);
                    }
                    _trackingDetailsFragment = new TrackingDetailsFragment(GlobalBookerModel.Instance.TrackMyTaxiContacts?.Contacts ?? new List<TrackMyTaxiData>(), true, permissionGranted, null);
                    return _trackingDetailsFragment;
                default:
                    return new ProfileFragment();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete += InstanceOnOnSplitPaymentBookingComplete;

            // The tracker screen names its contacts from the phone's contacts once it has a view.
            if (CheckSelfPermission(Manifest.Permission.ReadContacts) == Permission.Granted)
            {
                LoadContacts();
            }
        }

        protected override void OnPause()
        {
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            base.OnPause();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == RcContactsPermission && grantResults.Length == 1 && grantResults[0] == Permission.Granted)
            {
                LoadContacts();
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        void LoadContacts()
        {
            if (_trackingDetailsFragment != null && !_contactsLoaded)
            {
                _contactsLoaded = true;
                _trackingDetailsFragment.GetContacts(true);
            }
        }

        private void InstanceOnOnSplitPaymentBookingComplete(object sender, SplitPaymentMessage splitPaymentMessage)
        {
            RunOnUiThread(() => new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.split_payments), splitPaymentMessage?.Message)
                .Show(SupportFragmentManager, "Split Payment Complete"));
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer) is IBackButton currentFragment)
            {
                currentFragment.OnBackButtonClick();
                SupportFragmentManager.ExecutePendingTransactions();
                return;
            }

            // The screen's root closes the activity, as the menu's other screens do.
            if (FragmentsManager.Instance.BackStackCount(this) == 1)
            {
                Finish();
            }
            base.OnBackPressed();
        }
    }
}
