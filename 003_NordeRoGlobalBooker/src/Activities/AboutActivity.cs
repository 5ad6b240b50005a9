/*
 * Hosts the about screen: OnCreate inflates the layout and loads AboutFragment into frameContainer
 * through the shared FragmentsManager. It then listens to the manager's OnCallFinish event so
 * other code can close this activity. OnResume attaches a split-payment completion handler to the
 * GlobalBookerModel singleton, and OnDestroy detaches both handlers and clears this activity's
 * back stack in the manager. Back presses go first to a fragment that implements IBackButton, then
 * to back-stack logic.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Activities
{
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class AboutActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AboutActivity);

            FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer, new AboutFragment());

            FragmentsManager.Instance.OnCallFinish += InstanceOnOnCallFinish;
        }

        /// <summary>
        /// OnCallFinish is raised on the shared manager for every subscribed activity, so the
        /// reference comparison makes only the targeted activity close.
        /// </summary>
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
            // Subscribed on each resume, replacing any earlier subscription; removed in OnDestroy.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete += InstanceOnOnSplitPaymentBookingComplete;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    {
                        Finish();
                        break;
                    }
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            // Both publishers are singletons that outlive the activity, and their events hold
            // references to these handlers until they are removed here.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            FragmentsManager.Instance.OnCallFinish -= InstanceOnOnCallFinish;
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer);

            // A fragment that handles back itself takes the press; running pending transactions
            // applies whatever it committed before returning.
            if (currentFragment is IBackButton)
            {
                ((IBackButton)currentFragment).OnBackButtonClick();
                SupportFragmentManager.ExecutePendingTransactions();
                return;
            }

            // On the last entry of this activity's stack, finish if the manager counts more than
            // one activity; otherwise open LoggedOutActivity first. base.OnBackPressed still runs
            // after either path.
            if (FragmentsManager.Instance.BackStackCount(this) == 1)
            {
                if (FragmentsManager.Instance.ActivityCount > 1)
                {
                    Finish();
                }
                else
                {
                    StartActivity(new global::Android.Content.Intent(this, typeof(LoggedOutActivity)));
                    Finish();
                }
            }

            base.OnBackPressed();
        }
    }
}
