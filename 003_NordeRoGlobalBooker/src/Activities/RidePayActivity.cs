using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Activities
{
    /// <summary>
    /// Hosts RidePay, which closes its own activity once the booking's status screen is open.
    /// </summary>
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class RidePayActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RidePayActivity);

            FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer, new RidePayFragment());

            // The handler is detached in OnDestroy, so the singleton does not call a destroyed
            // activity.
            FragmentsManager.Instance.OnCallFinish += InstanceOnOnCallFinish;
        }

        private void InstanceOnOnCallFinish(object sender, AppCompatActivity activity)
        {
            if (activity == this)
            {
                Finish();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Removing before adding keeps exactly one subscription across repeated resumes.
            // OnPause does not detach the handler; only OnDestroy does.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete += InstanceOnOnSplitPaymentBookingComplete;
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
            FragmentsManager.Instance.OnCallFinish -= InstanceOnOnCallFinish;
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            // Clears the fragments this activity added to FragmentsManager's stack.
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            // The last fragment closes this screen.
            if (FragmentsManager.Instance.BackStackCount(this) == 1)
            {
                Finish();
            }

            base.OnBackPressed();
        }

        private void InstanceOnOnSplitPaymentBookingComplete(object sender, SplitPaymentMessage splitPaymentMessage)
        {
            RunOnUiThread(() => new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.split_payments), splitPaymentMessage?.Message)
                .Show(SupportFragmentManager, "Split Payment Complete"));
        }
    }
}
