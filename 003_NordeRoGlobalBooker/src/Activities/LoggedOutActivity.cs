/*
 * Drives the logged-out flow by switching among three panels (login, sign-up, verification) with
 * ShowPanel and calling GlobalBookerModel, whose callbacks return through RunOnUiThread. Email
 * login, Facebook login and sign-up each end in one of three places: the home screen on success,
 * the verification panel when the account is still in registration, or an alert. The state shared
 * across these steps lives in _email, _password and _openAuthDetails. ShowVerification and
 * ShowSignUp set these fields, and Verify and LogInAgain read them, so verifying logs in with the
 * identity the account was created with. Facebook's result reaches FacebookCallback only because
 * OnActivityResult forwards it to the callback manager.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

namespace NordeRo.GlobalBooker.Activities
{
    /// <summary>
    /// The screen of a customer who is not logged in: the login form, Facebook login, the sign-up
    /// form, and the verification of a new account. A successful login opens the home screen.
    /// </summary>
    [Activity(Label = "", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoggedOutActivity : AppCompatActivity
    {
        /// <summary>
        /// Exactly one of these panels is visible at a time, because ShowPanel sets all three.
        /// </summary>
        private LinearLayout _llLogin, _llSignUp, _llVerification;
        private EditText _txtLoginEmail, _txtLoginPassword;
        private EditText _txtFirstName, _txtLastName, _txtSignUpEmail, _txtContactNumber, _txtSignUpPassword, _txtPasswordConfirm, _txtPromoCode;
        private EditText _txtVerificationCode;
        private TextView _lblVerification;
        private ProgressBar _progressBar;
        /// <summary>
        /// Created once in OnCreate and registered with LoginManager; it has to receive every
        /// OnActivityResult.
        /// </summary>
        private ICallbackManager _callbackManager;

        /// <summary>
        /// The credentials of the account being verified, used to log in once it is verified.
        /// </summary>
        private string _email, _password;

        /// <summary>
        /// The Facebook identity being signed up or verified, which logs in instead of a password.
        /// </summary>
        private CustomerDetailsMain _openAuthDetails;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LoggedOutActivity);

            _llLogin = FindViewById<LinearLayout>(Resource.Id.llLogin);
            _llSignUp = FindViewById<LinearLayout>(Resource.Id.llSignUp);
            _llVerification = FindViewById<LinearLayout>(Resource.Id.llVerification);
            _progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);

            _txtLoginEmail = FindViewById<EditText>(Resource.Id.txtLoginEmail);
            // Pre-fills the email of the customer the model holds; the field is left empty when
            // there is none.
            _txtLoginEmail.Text = GlobalBookerModel.Instance.Customer?.Email;
            _txtLoginPassword = FindViewById<EditText>(Resource.Id.txtLoginPassword);
            // The email is trimmed, but the password is passed as typed, so spaces in it count.
            FindViewById<Button>(Resource.Id.btnLogin).Click += (sender, args) => Login(_txtLoginEmail.Text.Trim(), _txtLoginPassword.Text);
            FindViewById<TextView>(Resource.Id.btnForgotPassword).Click += (sender, args) => ForgotPassword();
            // ShowSignUp(null) opens a plain password sign-up and clears any Facebook identity
            // left from an earlier attempt.
            FindViewById<TextView>(Resource.Id.btnShowSignUp).Click += (sender, args) => ShowSignUp(null);

            // The Facebook button shows only where the configuration turns Facebook login on.
            var btnFacebookLogin = FindViewById<Button>(Resource.Id.btnFacebookLogin);
            btnFacebookLogin.Visibility = GlobalBookerModel.Instance.AppConfiguration?.FacebookLoginEnabled == true ? ViewStates.Visible : ViewStates.Gone;
            _callbackManager = CallbackManagerFactory.Create();
            // The callback is registered before the button can start a login, so Facebook's answer
            // goes to FacebookLogin or to the unable_to_login alert.
            LoginManager.Instance.RegisterCallback(_callbackManager, new FacebookCallback(FacebookLogin, message => ShowAlert(Resource.String.unable_to_login, message)));
            // Only the public profile is requested; FacebookCallback builds its details from
            // Profile.CurrentProfile.
            btnFacebookLogin.Click += (sender, args) => LoginManager.Instance.LogInWithReadPermissions(this, new[] { "public_profile" });

            _txtFirstName = FindViewById<EditText>(Resource.Id.txtFirstName);
            _txtLastName = FindViewById<EditText>(Resource.Id.txtLastName);
            _txtSignUpEmail = FindViewById<EditText>(Resource.Id.txtSignUpEmail);
            _txtContactNumber = FindViewById<EditText>(Resource.Id.txtContactNumber);
            _txtSignUpPassword = FindViewById<EditText>(Resource.Id.txtSignUpPassword);
            _txtPasswordConfirm = FindViewById<EditText>(Resource.Id.txtPasswordConfirm);
            _txtPromoCode = FindViewById<EditText>(Resource.Id.txtPromoCode);
            FindViewById<Button>(Resource.Id.btnSignUp).Click += (sender, args) => SignUp();
            // Going back to login leaves _openAuthDetails as it is; the next ShowSignUp or
            // ShowVerification sets it again.
            FindViewById<TextView>(Resource.Id.btnShowLogin).Click += (sender, args) => ShowPanel(_llLogin);

            _lblVerification = FindViewById<TextView>(Resource.Id.lblVerification);
            _txtVerificationCode = FindViewById<EditText>(Resource.Id.txtVerificationCode);
            FindViewById<Button>(Resource.Id.btnVerify).Click += (sender, args) => Verify();
            // The bottom sheet gets the resend and cancel actions, and both act on the _email
            // saved by ShowVerification.
            FindViewById<TextView>(Resource.Id.btnVerificationOptions).Click += (sender, args) =>
                new RegistrationVerificationBottomSheetDialogFragment(ResendVerification, CancelRegistration).Show(SupportFragmentManager, "Verification Options");
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // This forwarding is what delivers Facebook's login result to FacebookCallback.
            _callbackManager.OnActivityResult(requestCode, (int)resultCode, data);
        }

        private void ShowPanel(LinearLayout panel)
        {
            _llLogin.Visibility = panel == _llLogin ? ViewStates.Visible : ViewStates.Gone;
            _llSignUp.Visibility = panel == _llSignUp ? ViewStates.Visible : ViewStates.Gone;
            _llVerification.Visibility = panel == _llVerification ? ViewStates.Visible : ViewStates.Gone;
        }

        private void ShowAlert(int titleId, string message)
        {
            // Every alert on this screen uses the same fragment tag.
            new LORRIRIAAlertDialogFragment(GetString(titleId), message).Show(SupportFragmentManager, "Logged Out Alert");
        }

        private void Login(string email, string password)
        {
            // Entries that are only whitespace count as empty, and no request is sent.
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(password))
            {
                ShowAlert(Resource.String.unable_to_login, GetString(Resource.String.enter_email_and_password));
                return;
            }
            _progressBar.Visibility = ViewStates.Visible;
            // The spinner stays visible until the model answers with a login state and a message.
            GlobalBookerModel.Instance.EmailLogin(email, password, false, false, (loginState, message) => RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                switch (loginState)
                {
                    case LoginState.LoggedIn:
                        OpenHome();
                        break;
                    case LoginState.InRegistration:
                        // An account that is not verified yet goes on to its verification.
                        ShowVerification(email, password, null, null);
                        break;
                    // Any other state, failures included, shows the model's message.
                    default:
                        ShowAlert(Resource.String.unable_to_login, message);
                        break;
                }
            }));
        }

        private void OpenHome()
        {
            StartActivity(new Intent(this, typeof(HomeActivity)));
            // Finishing takes the login screen off the back stack, so back from home does not
            // return here.
            Finish();
        }

        /// <summary>
        /// Logs in with a Facebook identity; one the server does not know yet goes on to the sign-up
        /// form, filled in from the profile.
        /// </summary>
        private void FacebookLogin(CustomerDetailsMain details)
        {
            _progressBar.Visibility = ViewStates.Visible;
            // Only loginState decides what happens next; the callback's success flag is not read.
            GlobalBookerModel.Instance.OpenAuthLogin(details, null, true, false, (success, loginState, message) => RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                switch (loginState)
                {
                    case LoginState.LoggedIn:
                        OpenHome();
                        break;
                    // This state sends the identity to the sign-up form with the same details,
                    // which ShowSignUp keeps in _openAuthDetails.
                    case LoginState.CheckForSignUpFailed:
                        ShowSignUp(details);
                        break;
                    case LoginState.InRegistration:
                        // The email comes from the model's current Customer, since a Facebook
                        // login has no typed email. No password is kept, because the later login
                        // goes through Facebook again.
                        ShowVerification(GlobalBookerModel.Instance.Customer?.Email, null, details, null);
                        break;
                    default:
                        ShowAlert(Resource.String.unable_to_login, message);
                        break;
                }
            }));
        }

        /// <summary>
        /// The sign-up form, filled in from a Facebook profile when one is given: that account needs
        /// no password, as it logs in through Facebook.
        /// </summary>
        private void ShowSignUp(CustomerDetailsMain openAuthDetails)
        {
            // Stored so that SignUp and a later verification know whether the account is
            // Facebook-based; null switches back to a password sign-up.
            _openAuthDetails = openAuthDetails;
            if (openAuthDetails != null)
            {
                _txtFirstName.Text = openAuthDetails.FirstName;
                _txtLastName.Text = openAuthDetails.LastName;
            }
            // Both password fields hide for a Facebook sign-up and show for an email one; SignUp
            // skips their checks under the same condition.
            _txtSignUpPassword.Visibility = _txtPasswordConfirm.Visibility = openAuthDetails == null ? ViewStates.Visible : ViewStates.Gone;
            ShowPanel(_llSignUp);
        }

        private void ForgotPassword()
        {
            // Takes the email from the login form's field; there is no separate field for this.
            var email = _txtLoginEmail.Text.Trim();
            if (string.IsNullOrWhiteSpace(email))
            {
                ShowAlert(Resource.String.forgotten_password, GetString(Resource.String.enter_email));
                return;
            }
            // The dialog asks for confirmation first. Only its callback sends the email, with the
            // spinner shown until the model answers.
            new ForgotPasswordDialog(() =>
            {
                _progressBar.Visibility = ViewStates.Visible;
                GlobalBookerModel.Instance.SendForgottenPasswordEmail(email, (success, message) => RunOnUiThread(() =>
                {
                    _progressBar.Visibility = ViewStates.Gone;
                    // Success shows the app's fixed text; failure shows the model's message.
                    ShowAlert(Resource.String.forgotten_password, success ? GetString(Resource.String.password_email_sent) : message);
                }));
            }, email, string.Format(GetString(Resource.String.forgotten_password_description), email)).Show(SupportFragmentManager, "Forgot Password");
        }

        private void SignUp()
        {
            var validation = ValidationManager.Instance;
            var firstName = _txtFirstName.Text.Trim();
            var lastName = _txtLastName.Text.Trim();
            var email = _txtSignUpEmail.Text.Trim();
            var contactNumber = _txtContactNumber.Text.Trim();
            // The password is not trimmed, matching Login.
            var password = _txtSignUpPassword.Text;

            // The first failed check is shown, in the order of the form, with the profile screen's
            // limits.
            int? error = null;
            // For example, a 31-character first name fails at the first check with
            // long_first_name, and no later check runs. The email is only checked for being
            // present, while the contact number is capped at 20 characters and then checked as a
            // mobile number.
            if (validation.IsValueTooLong(firstName, 30)) error = Resource.String.long_first_name;
            else if (!validation.IsNameValid(firstName)) error = Resource.String.invalid_first_name;
            else if (validation.IsValueTooLong(lastName, 30)) error = Resource.String.long_last_name;
            else if (!validation.IsNameValid(lastName)) error = Resource.String.invalid_last_name;
            else if (string.IsNullOrWhiteSpace(email)) error = Resource.String.enter_email;
            else if (validation.IsValueTooLong(contactNumber, 20)) error = Resource.String.long_contact_number;
            else if (!validation.IsMobileNumberValid(contactNumber)) error = Resource.String.invalid_contact_number;
            else if (_openAuthDetails == null && !validation.IsPasswordValid(password)) error = Resource.String.short_password;
            else if (_openAuthDetails == null && !validation.IsPasswordMatch(password, _txtPasswordConfirm.Text)) error = Resource.String.password_do_not_match;
            if (error != null)
            {
                // Every validation failure shows under the invalid_profile_details title.
                ShowAlert(Resource.String.invalid_profile_details, GetString(error.Value));
                return;
            }

            // A Facebook sign-up keeps the identity from the profile and sends no password.
            var openAuthDetails = _openAuthDetails;
            // The local copy made above lets the callback use the identity as it was when sign-up
            // started. If there are no Facebook details, or Clone's result is not a
            // CustomerDetailsMain, a new empty object is filled instead.
            var customerDetails = openAuthDetails?.Clone() as CustomerDetailsMain ?? new CustomerDetailsMain();
            customerDetails.Email = email;
            customerDetails.FirstName = firstName;
            customerDetails.LastName = lastName;
            customerDetails.ContactNumber = contactNumber;
            _progressBar.Visibility = ViewStates.Visible;
            // The password is null for a Facebook account. Of the callback's arguments, only
            // success, message and doVerify are used here.
            GlobalBookerModel.Instance.RegisterCustomer(customerDetails, openAuthDetails == null ? password : null, _txtPromoCode.Text.Trim(),
                (success, message, customer, doVerify, verificationText, gatewaySettings, paymentTypes, updatePaymentMethod) => RunOnUiThread(() =>
                {
                    _progressBar.Visibility = ViewStates.Gone;
                    if (!success)
                    {
                        ShowAlert(Resource.String.sign_up, message);
                    }
                    else if (doVerify)
                    {
                        // A non-blank message from the model replaces the default "verification
                        // sent" text.
                        ShowVerification(email, password, openAuthDetails, message);
                    }
                    else
                    {
                        // No verification is needed, so the new account logs straight in.
                        LogInAgain(email, password, openAuthDetails);
                    }
                }));
        }

        private void ShowVerification(string email, string password, CustomerDetailsMain openAuthDetails, string message)
        {
            _email = email;
            _password = password;
            _openAuthDetails = openAuthDetails;
            // A blank message falls back to verification_sent, formatted with the email.
            _lblVerification.Text = string.IsNullOrWhiteSpace(message) ? string.Format(GetString(Resource.String.verification_sent), email) : message;
            // Clears any code typed for an earlier account.
            _txtVerificationCode.Text = null;
            ShowPanel(_llVerification);
        }

        private void Verify()
        {
            _progressBar.Visibility = ViewStates.Visible;
            // Only email verification is used here, with the trimmed code.
            GlobalBookerModel.Instance.VerifyCustomer(_email, VerificationType.Email, _txtVerificationCode.Text.Trim(), (customer, message) => RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                // Only a returned customer marked as verified counts; a null or unverified
                // customer shows the model's message instead.
                if (customer?.IsVerified == true)
                {
                    // Logs in with the credentials or Facebook identity that ShowVerification
                    // saved.
                    LogInAgain(_email, _password, _openAuthDetails);
                }
                else
                {
                    ShowAlert(Resource.String.verification, message);
                }
            }));
        }

        /// <summary>
        /// Logs a new account in: through Facebook when it was signed up with a Facebook identity.
        /// </summary>
        private void LogInAgain(string email, string password, CustomerDetailsMain openAuthDetails)
        {
            if (openAuthDetails != null)
            {
                FacebookLogin(openAuthDetails);
            }
            else
            {
                Login(email, password);
            }
        }

        private void ResendVerification()
        {
            // On success the alert names _email again.
            GlobalBookerModel.Instance.ResendVerification(_email, VerificationType.Email, (success, message) => RunOnUiThread(() =>
                ShowAlert(Resource.String.verification, success ? string.Format(GetString(Resource.String.verification_sent), _email) : message)));
        }

        private void CancelRegistration()
        {
            // The customer ID comes from the model and may be null; a successful cancel returns to
            // the login panel.
            GlobalBookerModel.Instance.CancelRegistration(_email, GlobalBookerModel.Instance.Customer?.CustomerID, success => RunOnUiThread(() =>
            {
                if (success)
                {
                    ShowPanel(_llLogin);
                }
                else
                {
                    ShowAlert(Resource.String.cancel_registration, GetString(Resource.String.please_retry_again));
                }
            }));
        }

        public override void OnBackPressed()
        {
            // Back leaves the sign-up and verification forms for the login form, and closes the
            // app from there.
            if (_llLogin.Visibility != ViewStates.Visible)
            {
                ShowPanel(_llLogin);
                return;
            }
            base.OnBackPressed();
        }

        /// <summary>
        /// Facebook's answer to the sign-in: the signed-in profile as the details an open-auth login
        /// sends; a cancelled sign-in leaves the screen as it is.
        /// </summary>
        class FacebookCallback : Java.Lang.Object, IFacebookCallback
        {
            private readonly Action<CustomerDetailsMain> _onSignedIn;
            private readonly Action<string> _onError;

            public FacebookCallback(Action<CustomerDetailsMain> onSignedIn, Action<string> onError)
            {
                _onSignedIn = onSignedIn;
                _onError = onError;
            }

            public void OnSuccess(Java.Lang.Object result)
            {
                // The details are read from the SDK's current profile; the result object is not
                // read.
                var profile = Profile.CurrentProfile;
                // The provider type "Facebook" and the profile ID make up the open-auth identity;
                // the picture URI is requested at 200 by 200.
                _onSignedIn(new CustomerDetailsMain
                {
                    OAuthProviderUserID = profile.Id,
                    OAuthProviderType = "Facebook",
                    FirstName = profile.FirstName,
                    MiddleName = profile.MiddleName,
                    LastName = profile.LastName,
                    ProfileImage = profile.GetProfilePictureUri(200, 200).ToString()
                });
            }

            /// <summary>
            /// A cancel does nothing: no alert appears, and the spinner was never shown.
            /// </summary>
            public void OnCancel()
            {
            }

            public void OnError(FacebookException error)
            {
                // The exception's message goes to the alert titled unable_to_login.
                _onError(error.Message);
            }
        }
    }
}
