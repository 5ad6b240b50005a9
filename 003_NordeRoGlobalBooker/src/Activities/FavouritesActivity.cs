/*
 * Hosts the favourites screen: a FavoritesFragment is placed in frameContainer through the shared
 * FragmentsManager, and the manager's OnCallFinish event can close this activity on request. A
 * split-payment completion handler is kept on the GlobalBookerModel singleton while the activity
 * is alive. OnDestroy removes both handlers and clears the manager's back stack for this activity.
 * Back presses go to an IBackButton fragment first, then to back-stack rules.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Activities
{
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class FavouritesActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FavouritesActivity);

            FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer, new FavoritesFragment());

            FragmentsManager.Instance.OnCallFinish += InstanceOnOnCallFinish;
        }

        /// <summary>
        /// Every subscribed activity receives this event; only the instance passed as the argument
        /// finishes.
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
            // Removing before adding keeps a single subscription however many times OnResume runs.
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
            // The singletons would otherwise keep this destroyed activity's handlers in their
            // events.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            FragmentsManager.Instance.OnCallFinish -= InstanceOnOnCallFinish;
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer);

            // A fragment implementing IBackButton consumes the press, and its pending transactions
            // are executed before returning.
            if (currentFragment is IBackButton)
            {
                ((IBackButton)currentFragment).OnBackButtonClick();
                SupportFragmentManager.ExecutePendingTransactions();
                return;
            }

            // At the last stack entry, finish if the manager counts other activities; otherwise
            // start LoggedOutActivity first. base.OnBackPressed runs in both cases.
            if (FragmentsManager.Instance.BackStackCount(this) == 1)
            {
                if (FragmentsManager.Instance.ActivityCount > 1)
                {
                    Finish();
                }
                else
                {
                    StartActivity(new Intent(this, typeof(LoggedOutActivity)));
                    Finish();
                }
            }

            base.OnBackPressed();
        }
    }
}
