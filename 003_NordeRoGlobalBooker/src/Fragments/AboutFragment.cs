using Android.Content;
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
    /// The about screen: the app's version, the disclaimer, the terms and the privacy policy of the
    /// app configuration, and the customer's rating of the app.
    /// </summary>
    public class AboutFragment : Fragment
    {
        private RatingBar _ratingBarApp;
        private ProgressBar _progressBar;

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

            // The terms are shown to be accepted, or read in full on their page.
            var configuration = model.AppConfiguration;
            var btnTermsAndConditions = view.FindViewById<Button>(Resource.Id.btnTermsAndConditions);
            btnTermsAndConditions.Visibility = string.IsNullOrWhiteSpace(configuration?.TermsAndConditions) ? ViewStates.Gone : ViewStates.Visible;
            btnTermsAndConditions.Click += (sender, args) =>
                new LORRIRIAAlertDialogWithTwoButtons(Resources.GetString(Resource.String.terms_and_conditions), configuration.TermsAndConditions,
                        Resources.GetString(Resource.String.accept), Resources.GetString(Resource.String.read_online),
                        AcceptTermsAndConditions, () => OpenUrl(configuration.TermsAndConditionsUrl))
                    .Show(ParentFragmentManager, "Terms and Conditions");

            var btnPrivacyPolicy = view.FindViewById<Button>(Resource.Id.btnPrivacyPolicy);
            btnPrivacyPolicy.Visibility = string.IsNullOrWhiteSpace(configuration?.PrivacyPolicyUrl) ? ViewStates.Gone : ViewStates.Visible;
            btnPrivacyPolicy.Click += (sender, args) => OpenUrl(configuration.PrivacyPolicyUrl);

            // Stars given by the user are sent at once or after comments.
            _ratingBarApp = view.FindViewById<RatingBar>(Resource.Id.ratingBarApp);
            _ratingBarApp.RatingBarChange += (sender, args) =>
            {
                if (args.FromUser && args.Rating > 0)
                {
                    new AppRatingDialogFragment(AddComments, () => RateApp(null)).Show(ParentFragmentManager, "App Rating");
                }
            };

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            return view;
        }

        private void OpenUrl(string url)
        {
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        private void AcceptTermsAndConditions()
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.AcceptTermsAndConditions((success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.terms_and_conditions), success ? Resources.GetString(Resource.String.terms_accepted) : message)
                    .Show(ParentFragmentManager, "Terms Accepted");
            }));
        }

        private void AddComments()
        {
            new LORRIRIADialogWithTextInput(Resources.GetString(Resource.String.app_rating), null, Resources.GetString(Resource.String.comments),
                    Resources.GetString(Resource.String.ok), Resources.GetString(Resource.String.cancel), RateApp, null)
                .Show(ParentFragmentManager, "App Rating Comments");
        }

        private void RateApp(string comments)
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.RateApp((int)_ratingBarApp.Rating, comments, (success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.app_rating), message).Show(ParentFragmentManager, "App Rated");
            }));
        }
    }
}
