using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The about screen: the app's version and the disclaimer of the app configuration.
    /// </summary>
    public class AboutFragment : Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AboutFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            var model = GlobalBookerModel.Instance;
            view.FindViewById<TextView>(Resource.Id.lblAppVersion).Text = string.Format(Resources.GetString(Resource.String.version), model.AppVersion);

            var btnDisclaimer = view.FindViewById<Button>(Resource.Id.btnDisclaimer);
            btnDisclaimer.Visibility = string.IsNullOrWhiteSpace(model.AppConfiguration?.Disclaimer) ? ViewStates.Gone : ViewStates.Visible;
            btnDisclaimer.Click += (sender, args) => new DisclaimerDialogFragment().Show(ParentFragmentManager, "Disclaimer");

            return view;
        }
    }
}
