/*
 * Hosts the bookings list by placing a BookingsFragment in the layout's frameContainer through the
 * shared FragmentsManager, whose OnCallFinish event can close this activity from elsewhere. While
 * alive, the activity also listens to the split-payment completion event of the GlobalBookerModel
 * singleton. Both subscriptions end in OnDestroy, together with the manager's back stack for this
 * activity. Back handling defers to an IBackButton fragment before checking the stack.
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
    public partial class BookingsActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BookingsActivity);

            FragmentsManager.Instance.LoadFragment(this, Resource.Id.frameContainer, new BookingsFragment());

            FragmentsManager.Instance.OnCallFinish += InstanceOnOnCallFinish;
        }

        /// <summary>
        /// The event is shared by all subscribed activities; comparing references limits Finish to
        /// the one it names.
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
            // Attached once per resume without duplicates and removed in OnDestroy.
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete += InstanceOnOnSplitPaymentBookingComplete;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The action bar's up arrow finishes the screen, and the base handler still runs
                // afterwards.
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
            GlobalBookerModel.Instance.OnSplitPaymentBookingComplete -= InstanceOnOnSplitPaymentBookingComplete;
            FragmentsManager.Instance.OnCallFinish -= InstanceOnOnCallFinish;
            FragmentsManager.Instance.ClearBackStack(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.frameContainer);

            // A fragment implementing IBackButton takes the press; pending fragment transactions
            // are run immediately so its change is applied before returning.
            if(currentFragment is IBackButton)
            {
                ((IBackButton)currentFragment).OnBackButtonClick();
                SupportFragmentManager.ExecutePendingTransactions();
                return;
            }

			// With one entry left, finish directly if other activities are counted; otherwise
			// LoggedOutActivity is opened first. base.OnBackPressed runs after either path.
			if(FragmentsManager.Instance.BackStackCount(this) == 1)
			{
				if(FragmentsManager.Instance.ActivityCount > 1)
				{
					Finish();
				}
				else
				{
					StartActivity(new Intent( this, typeof( LoggedOutActivity ) ) );
					Finish();
				}
			}

			base.OnBackPressed();
		}
    }
}
