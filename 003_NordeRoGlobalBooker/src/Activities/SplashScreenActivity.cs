using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.LocalBroadcastManager.Content;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Activities
{
    /// <summary>
    /// The launcher: the first screen Android starts, and the one a tapped notification opens. It
    /// loads the host details and the app configuration, shows a disclaimer the user has not seen,
    /// logs a stored customer in again and opens the home screen, or the logged-out screen when
    /// nobody can be logged in. It also opens the links to split-fare invitations.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "https", DataHost = "booking.example", DataPathPrefix = "/GA/split")]
    public class SplashScreenActivity : AppCompatActivity
    {
        /// <summary>
        /// Registered once with the application's context, so the pushes the messaging service
        /// broadcasts are still heard after this screen has closed.
        /// </summary>
        private static PushDataReceiver _pushDataReceiver;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (_pushDataReceiver == null)
            {
                _pushDataReceiver = new PushDataReceiver();
                LocalBroadcastManager.GetInstance(ApplicationContext).RegisterReceiver(_pushDataReceiver, new IntentFilter("WLAPushData"));
            }

            var model = GlobalBookerModel.Instance;
            // An invitation link (.../split?token=...) is looked at over the screen on show, or
            // once the customer is logged in.
            var splitPaymentToken = Intent?.Data?.GetQueryParameter("token");
            if (!string.IsNullOrWhiteSpace(splitPaymentToken))
            {
                if (model.LoginState == LoginState.LoggedIn && FragmentsManager.Instance.ActivityCount > 0)
                {
                    model.SetSplitPaymentBooking(splitPaymentToken);
                    Finish();
                    return;
                }
                model.SplitPaymentToken = splitPaymentToken;
            }
            if (Intent?.GetBooleanExtra("NOTIFICATION_TAPPED", false) == true)
            {
                model.ResumeFromNotification = true;
                // A running session goes back to the screen on show, or to the home screen.
                if (model.LoginState == LoginState.LoggedIn)
                {
                    if (FragmentsManager.Instance.ActivityCount > 0)
                    {
                        Finish();
                    }
                    else
                    {
                        OpenNextScreen(true);
                    }
                    return;
                }
            }

            LoadConfiguration();
        }

        /// <summary>
        /// Loads the host details and the app configuration, then shows the disclaimer or goes on
        /// to log in. The application fills in the model's start-up settings only once AppCenter's
        /// install id has arrived (its OnCreate awaits it), so until then this waits.
        /// </summary>
        private void LoadConfiguration()
        {
            var model = GlobalBookerModel.Instance;
            if (model.AppConfig == null)
            {
                new Handler(Looper.MainLooper).PostDelayed(LoadConfiguration, 100);
                return;
            }

            model.RetrieveAppConfigurations(configuration => RunOnUiThread(() =>
            {
                if (string.IsNullOrWhiteSpace(model.DisclaimerData))
                {
                    Login();
                }
                else
                {
                    // The start goes on once the disclaimer closes.
                    new StartupDisclaimerDialogFragment(Login).Show(SupportFragmentManager, "Disclaimer");
                }
            }));
        }

        /// <summary>
        /// Logs the stored customer in again as the model's own re-login does: with the stored
        /// password, or through open-auth when Facebook login is on.
        /// </summary>
        private void Login()
        {
            var model = GlobalBookerModel.Instance;
            var settings = model.LocalSettings;
            var email = model.Customer?.Email;
            var canLogIn = settings?.EnableAutoLogin == true && !string.IsNullOrWhiteSpace(email);

            if (canLogIn && settings.OpenAuthLogin && model.AppConfiguration?.FacebookLoginEnabled == true)
            {
                model.OpenAuthLogin(model.Customer.CustomerDetailsMain, null, false, false,
                    (success, loginState, message) => RunOnUiThread(() => OpenNextScreen(loginState == LoginState.LoggedIn)));
            }
            else if (canLogIn && !settings.OpenAuthLogin && !string.IsNullOrWhiteSpace(settings.Password))
            {
                model.EmailLogin(email, settings.Password, true, false,
                    (loginState, message) => RunOnUiThread(() => OpenNextScreen(loginState == LoginState.LoggedIn)));
            }
            else
            {
                OpenNextScreen(false);
            }
        }

        private void OpenNextScreen(bool loggedIn)
        {
            StartActivity(new Intent(this, loggedIn ? typeof(HomeActivity) : typeof(LoggedOutActivity)));
            Finish();
        }

        /// <summary>
        /// The disclaimer, telling the splash screen when it has been closed.
        /// </summary>
        class StartupDisclaimerDialogFragment : DisclaimerDialogFragment
        {
            private readonly Action _onDismissed;

            public StartupDisclaimerDialogFragment(Action onDismissed)
            {
                _onDismissed = onDismissed;
            }

            public override void OnDismiss(IDialogInterface dialog)
            {
                base.OnDismiss(dialog);
                _onDismissed?.Invoke();
            }
        }

        /// <summary>
        /// Hands the booking details of a data push ("WLAPushData", sent by the messaging service)
        /// to the push manager, which updates the booking it names.
        /// </summary>
        class PushDataReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                var push = new PushMessage
                {
                    Details = JsonConvert.DeserializeObject<PushMessageDetails>(intent.GetStringExtra("MessageDetails")),
                    Message = intent.GetStringExtra("PushMessage")
                };
                PushNotificationsManager.Instance.ProcessRemoteNotification(push,
                    intent.GetBooleanExtra("IsRoamingPush", false), intent.GetBooleanExtra("IsVehicleUpdate", false));
            }
        }
    }
}
