// Stand-in for androidx.appcompat.app: AppCompatActivity with its support action bar (a Toolbar), ActionBar, and the AppCompat AlertDialog type.
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.Fragment.App;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace AndroidX.AppCompat.App
{
	public class AppCompatActivity : FragmentActivity
	{
		public ActionBar SupportActionBar { get; private set; }

		/// <summary>The toolbar becomes the action bar: with home-as-up, a tap on its navigation button is OnOptionsItemSelected(Home), unless the code listens to NavigationClick itself.</summary>
		public void SetSupportActionBar(Toolbar toolbar)
		{
			SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
		}

		internal override bool PerformHomeTap(View view)
		{
			if (SupportActionBar == null || view != SupportActionBar.Toolbar || !SupportActionBar.HomeAsUp || SupportActionBar.Toolbar.HasNavigationListener)
			{
				return false;
			}
			OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home));
			return true;
		}
	}

	public class ActionBar : Java.Lang.Object
	{
		internal ActionBar(Toolbar toolbar)
		{
			Toolbar = toolbar;
		}

		internal Toolbar Toolbar { get; }

		internal bool HomeAsUp { get; private set; }

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
		{
			HomeAsUp = showHomeAsUp;
		}

		/// <summary>The icon is not drawn.</summary>
		public void SetHomeAsUpIndicator(Drawable indicator)
		{
		}
	}

	/// <summary>Only named by the code (in a using alias).</summary>
	public class AlertDialog : Dialog
	{
		protected AlertDialog(Context context)
			: base(context)
		{
		}
	}
}
