/*
 * Shows the signed-in customer's profile from GlobalBookerModel.Instance and lets the user edit
 * name and contact number, change password, or delete the account. OnCreateView fills the fields,
 * wires TextChanged handlers that enable or disable the two action buttons, and wires click
 * handlers. The save and password handlers validate through ValidationManager, show the progress
 * bar and call the model; the model's callbacks are moved back onto the UI thread with
 * RunOnUiThread. Both handlers share the _saveClicked flag under _saveLock, so only one of those
 * two requests can be pending at a time.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Google.Android.Material.Snackbar;
using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using System;
using System.Threading.Tasks;
using Android.Graphics;
using BottomNavigationView = Google.Android.Material.BottomNavigation.BottomNavigationView;
using View = Android.Views.View;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Fragment = AndroidX.Fragment.App.Fragment;
using NordeRo.GlobalBooker.CustomControl;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// Keeps no data of its own beyond view references and the pending-request flag; all customer
    /// values are read from and written through the shared model.
    /// </summary>
    public class ProfileFragment : Fragment
    {
        /// <summary>
        /// Only used for its WindowToken when hiding the soft keyboard after a button press.
        /// </summary>
        private RelativeLayout _rootLayout;
        private EditText _txtFirstName;
        private EditText _txtLastName;
        private EditText _txtEmail;
        private EditText _txtContactNumber;
        private EditText _txtCurrentPassword;
        private EditText _txtNewPassword;
        private EditText _txtPasswordConfirm;
        private Button _btnSaveDetails;
        private Button _btnUpdatePassword;
        private Button _btnDeleteAccount;
        private ProgressBar _progressBar;
        /// <summary>
        /// True from the moment a save or password click passes the guard until validation fails or
        /// the model's callback runs; shared by both buttons, so a pending details save also blocks
        /// a password update and the reverse.
        /// </summary>
        private bool _saveClicked;
        /// <summary>
        /// Guards _saveClicked because the model callbacks may arrive on another thread before
        /// being posted to the UI thread.
        /// </summary>
        private readonly object _saveLock = new object();

        /// <summary>
        /// All handlers are attached here and capture the local model, so they see whatever
        /// GlobalBookerModel.Instance was when the view was created.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ProfileFragment, null);
            _rootLayout = view.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            Toolbar toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            }
            ((AppCompatActivity)Activity).SetSupportActionBar((toolbar));
            // Assumes the host is an AppCompatActivity; the cast throws otherwise.
            var ab = ((AppCompatActivity)Activity).SupportActionBar;
            ab.SetDisplayHomeAsUpEnabled(true);

            // The up indicator is replaced by a 75 by 75 bitmap drawn by AppStyle, tinted with the
            // color parsed from the menuIconColor string resource.
            Bitmap bitmap = AppStyle.ImageOfHomeMenuIcon(new RectF(0, 0, 75, 75), (int)Color.ParseColor(Resources.GetString(Resource.String.menuIconColor)));
            ab.SetHomeAsUpIndicator(new Android.Graphics.Drawables.BitmapDrawable(Resources, bitmap));

            GlobalBookerModel model = GlobalBookerModel.Instance;

            _txtFirstName = view.FindViewById<EditText>(Resource.Id.txtFirstName);
            _txtLastName = view.FindViewById<EditText>(Resource.Id.txtLastName);
            _txtEmail = view.FindViewById<EditText>(Resource.Id.txtEmail);
            // The email is shown as a hint rather than as text, so the field stays empty and
            // cannot be typed into.
            _txtEmail.Hint = model?.Customer?.Email;
            _txtEmail.KeyListener = null; // Read-only: no keyboard input
            _txtContactNumber = view.FindViewById<EditText>(Resource.Id.txtContactNumber);
            _btnSaveDetails = view.FindViewById<Button>(Resource.Id.btnSaveDetails);
            _btnUpdatePassword = view.FindViewById<Button>(Resource.Id.btnUpdatePassword);
            _btnDeleteAccount = view.FindViewById<Button>(Resource.Id.btnDelete);

            // Handlers are attached before the fields are filled, so each of the three Text
            // assignments below already re-evaluates the save button.
            _txtFirstName.TextChanged += (sender, args) => EnableDisableSaveDetailsButton();
            _txtLastName.TextChanged += (sender, args) => EnableDisableSaveDetailsButton();
            _txtContactNumber.TextChanged += (sender, args) => EnableDisableSaveDetailsButton();
            // Null customer values leave the field empty, which keeps the save button disabled
            // because all three fields must be non-blank.
            _txtFirstName.Text = model?.Customer?.FirstName;
            _txtLastName.Text = model?.Customer?.LastName;
            _txtContactNumber.Text = model?.Customer?.ContactNumber;

            RelativeLayout rlPasswordCurrent = view.FindViewById<RelativeLayout>(Resource.Id.rlPasswordCurrent);
            _txtCurrentPassword = view.FindViewById<EditText>(Resource.Id.txtCurrentPassword);
            RelativeLayout rlPasswordNew = view.FindViewById<RelativeLayout>(Resource.Id.rlPasswordNew);
            _txtNewPassword = view.FindViewById<EditText>(Resource.Id.txtPasswordNew);
            RelativeLayout rlPasswordConfirm = view.FindViewById<RelativeLayout>(Resource.Id.rlPasswordConfirm);
            _txtPasswordConfirm = view.FindViewById<EditText>(Resource.Id.txtPasswordConfirm);
            // Open-auth customers have no local password, so the three password rows and the
            // update button are hidden and their TextChanged handlers are never attached.
            if (model?.Customer?.IsOpenAuthCustomer == true)
            {
                rlPasswordCurrent.Visibility = ViewStates.Gone;
                rlPasswordNew.Visibility = ViewStates.Gone;
                rlPasswordConfirm.Visibility = ViewStates.Gone;
                _btnUpdatePassword.Visibility = ViewStates.Gone;
            }
            else
            {
                _txtCurrentPassword.TextChanged += (sender, args) => EnableDisableUpdatePasswordButton();
                _txtNewPassword.TextChanged += (sender, args) => EnableDisableUpdatePasswordButton();
                _txtPasswordConfirm.TextChanged += (sender, args) => EnableDisableUpdatePasswordButton();
                // Sets the initial state; with all three password fields empty the button starts
                // disabled.
                EnableDisableUpdatePasswordButton();
            }

            // Account deletion does not use _saveClicked, so it can be started while a details
            // save or password update is pending.
            _btnDeleteAccount.Click += (sender, args) => {
                string title = Resources.GetString(Resource.String.delete_account_title);
                string message = Resources.GetString(Resource.String.delete_account_message);
                string hint = Resources.GetString(Resource.String.password);
                string positiveButtonText = Resources.GetString(Resource.String.delete);
                string negativeButtonText = Resources.GetString(Resource.String.cancel);
                // The callback with the password runs when the positive button is chosen; the
                // cancel callback does nothing.
                new LORRIRIADialogWithTextInput(title, message, hint, positiveButtonText, negativeButtonText,
                    password =>
                    {
                        // The progress bar is shown on the UI thread before DeleteProfile is
                        // called.
                        Activity?.RunOnUiThread(() =>
                        {
                            _progressBar.Visibility = ViewStates.Visible;
                        });
                        // The callback's success flag decides the path; on success returnedMessage
                        // is shown as the confirmation text, on failure it is shown as the error.
                        GlobalBookerModel.Instance.DeleteProfile(password, (success, returnedMessage) =>
                        {
                            Activity?.RunOnUiThread(() =>
                            {
                                if (success)
                                {
                                    String deletionTitle = "Profile Deletion";
                                    String deletionMessage = returnedMessage;
                                    // Logout only starts once the user dismisses this
                                    // confirmation, so the progress bar stays visible until then.
                                    new LORRIRIAAlertDialogFragment(deletionTitle, deletionMessage, () =>
                                    {
                                        // After logout the logged-out screen is started first,
                                        // then the host is finished three seconds later.
                                        GlobalBookerModel.Instance.Logout(() =>
                                        {
                                            //this action must be in mobile foregound to initiate login authentications page.
                                            //while in its background, requires system alert permission to call login authetications page.
                                            _progressBar.Visibility = ViewStates.Gone;
                                            StartActivity(new Intent(Activity, typeof(LoggedOutActivity)));
                                            // The host is captured in a local because the
                                            // fragment's Activity property can be null by the time
                                            // the delayed continuation runs.
                                            AppCompatActivity hostActivity = (AppCompatActivity)Activity;
                                            // Task.Delay completes on a thread-pool thread, so
                                            // clearing the back stack and finishing are posted
                                            // back to the UI thread.
                                            Task.Delay(new TimeSpan(0, 0, 0, 3)).ContinueWith(t =>
                                            {
                                                hostActivity.RunOnUiThread(() =>
                                                {
                                                    FragmentsManager.Instance.ClearBackStack(hostActivity);
                                                    hostActivity.Finish();
                                                });
                                            });
                                        });
                                    }).Show(ParentFragmentManager, "Delete Profile Confirmation Dialog");
                                }
                                else
                                {
                                    // On failure the progress bar is hidden immediately and the
                                    // user stays on this screen.
                                    _progressBar.Visibility = ViewStates.Gone;
                                    new LORRIRIAAlertDialogFragment(null, returnedMessage).Show(ParentFragmentManager, "Error");
                                    return;
                                }
                            });
                        });
                    },
                    () => { }, false).Show(ParentFragmentManager, "Delete Profile");
            };

            // Repeated taps are ignored while a save is pending: the first tap sets _saveClicked,
            // later taps return at the guard until it is cleared.
            _btnSaveDetails.Click += (sender, args) =>
            {
                // Test and set happen inside one lock so two quick taps cannot both pass the
                // guard.
                lock (_saveLock)
                {
                    if (_saveClicked)
                    {
                        return;
                    }
                    _saveClicked = true;
                }
                //Hide keyboard and clear focus if any of the text fields in focused
                if (_txtFirstName.IsFocused)
                {
                    _txtFirstName.ClearFocus();
                }
                if (_txtLastName.IsFocused)
                {
                    _txtLastName.ClearFocus();
                }
                if (_txtContactNumber.IsFocused)
                {
                    _txtContactNumber.ClearFocus();
                }
                if (_txtCurrentPassword.IsFocused)
                {
                    _txtCurrentPassword.ClearFocus();
                }
                if (_txtNewPassword.IsFocused)
                {
                    _txtNewPassword.ClearFocus();
                }
                if (_txtPasswordConfirm.IsFocused)
                {
                    _txtPasswordConfirm.ClearFocus();
                }
                // Focus is cleared and the keyboard hidden before validation, so an alert is not
                // covered by the keyboard; on failure the keyboard is shown again for the
                // offending field.
                InputMethodManager im = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                im.HideSoftInputFromWindow(_rootLayout.WindowToken, HideSoftInputFlags.None);

                //Validate
                if (ValidationManager.Instance.IsValueTooLong(_txtFirstName.Text.Trim(), 30))
                {
                    //alert users that first name is too long.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_profile_details), Resources.GetString(Resource.String.long_first_name), Activity, false, null);
                    // Each failed check shows an alert, moves focus to the bad field, forces the
                    // keyboard open, clears the flag and returns, so only the first failing field
                    // is reported.
                    _txtFirstName.RequestFocus();
                    im.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                } 
                // The length check runs before the format check for each field, so a 40-character
                // name gets the too-long message rather than the invalid-name one.
                if (!ValidationManager.Instance.IsNameValid(_txtFirstName.Text.Trim()))
                {
                    //alert users that first name is invalid.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_profile_details), Resources.GetString(Resource.String.invalid_first_name), Activity, false, null);
                    _txtFirstName.RequestFocus();
                    im.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                }
                if (ValidationManager.Instance.IsValueTooLong(_txtLastName.Text.Trim(), 30))
                {
                    //alert users that last name is too long.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_profile_details), Resources.GetString(Resource.String.long_last_name), Activity, false, null);
                    _txtLastName.RequestFocus();
                    im.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                } 
                if (!ValidationManager.Instance.IsNameValid(_txtLastName.Text.Trim()))
                {
                    //alert users that last name is invalid.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_profile_details), Resources.GetString(Resource.String.invalid_last_name), Activity, false, null);
                    _txtLastName.RequestFocus();
                    im.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                }
                // The contact number limit is 20 characters, against 30 for each name.
                if (ValidationManager.Instance.IsValueTooLong(_txtContactNumber.Text.Trim(), 20))
                {
                    //alert users that mobile number is too long.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_profile_details), Resources.GetString(Resource.String.long_contact_number), Activity, false, null);
                    _txtContactNumber.RequestFocus();
                    im.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                } 
                if (!ValidationManager.Instance.IsMobileNumberValid(_txtContactNumber.Text.Trim()))
                {
                    //alert users that mobile number is invalid.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_profile_details), Resources.GetString(Resource.String.invalid_contact_number), Activity, false, null);
                    _txtContactNumber.RequestFocus();
                    im.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
                    lock(_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                }

                // Shown only after every check has passed; it is hidden again in the ChangeDetails
                // callback.
                _progressBar.Visibility = ViewStates.Visible;

                // The trimmed field values are written onto the object returned by Clone; if the
                // customer has no details main, null is passed to ChangeDetails.
                CustomerDetailsMain customerDetails = model?.Customer?.CustomerDetailsMain?.Clone() as CustomerDetailsMain;
                if (customerDetails != null)
                {
                    customerDetails.FirstName = _txtFirstName.Text.Trim();
                    customerDetails.LastName = _txtLastName.Text.Trim();
                    customerDetails.ContactNumber = _txtContactNumber.Text.Trim();
                }

                // Settings are passed through unchanged; this screen does not edit them.
                CustomerSettings customerSettings = model?.Customer?.Settings?.Clone() as CustomerSettings;

                // If model is null the call is skipped and nothing clears _saveClicked or hides
                // the progress bar.
                model?.ChangeDetails(customerDetails, customerSettings,
                (success, errorMessage) =>
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        _progressBar.Visibility = ViewStates.Gone;
                        lock (_saveLock)
                        {
                            _saveClicked = false;
                        }
                        // A blank error message means success and nothing is shown; the flag has
                        // already been cleared above.
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            return;
                        }
                        // No alert is shown while the host is finishing, since there is no screen
                        // left to show it on.
                        if (Activity?.IsFinishing == true)
                            return;

                        MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.profile_update_failed), errorMessage, Activity, false, null);
                    });
                });
            };
            // Run once after the Click handler is attached so the button state matches the
            // prefilled values.
            EnableDisableSaveDetailsButton();

            // Uses the same guard and flag as the save button, so a pending details save also
            // blocks this.
            _btnUpdatePassword.Click += (sender, args) =>
            {
                lock (_saveLock)
                {
                    if (_saveClicked)
                    {
                        return;
                    }
                    _saveClicked = true;
                }
                //Hide keyboard and clear focus if any of the text fields in focused
                if (_txtFirstName.IsFocused)
                {
                    _txtFirstName.ClearFocus();
                }
                if (_txtLastName.IsFocused)
                {
                    _txtLastName.ClearFocus();
                }
                if (_txtContactNumber.IsFocused)
                {
                    _txtContactNumber.ClearFocus();
                }
                if (_txtCurrentPassword.IsFocused)
                {
                    _txtCurrentPassword.ClearFocus();
                }
                if (_txtNewPassword.IsFocused)
                {
                    _txtNewPassword.ClearFocus();
                }
                if (_txtPasswordConfirm.IsFocused)
                {
                    _txtPasswordConfirm.ClearFocus();
                }
                // Checks run in this order: new password valid, current password equal to the
                // locally stored one, then new equal to confirm; the first failure shows its alert
                // and returns.
                InputMethodManager im = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                im.HideSoftInputFromWindow(_rootLayout.WindowToken, HideSoftInputFlags.None);

                //Validate
                if (!ValidationManager.Instance.IsPasswordValid(_txtNewPassword.Text))
                {
                    //alert users that password is invalid.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_password), Resources.GetString(Resource.String.short_password), Activity, false, null);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                }
                // The current password is compared with model.LocalSettings.Password on the
                // device, not checked by the server, before any request is made.
                if (!ValidationManager.Instance.IsPasswordMatch(_txtCurrentPassword.Text, model?.LocalSettings?.Password))
                {
                    //alert users that password is incorrect.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_password), Resources.GetString(Resource.String.incorrect_password), Activity, false, null);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                }
                // Passwords are compared as typed, without trimming, unlike the profile fields.
                if (!ValidationManager.Instance.IsPasswordMatch(_txtNewPassword.Text, _txtPasswordConfirm.Text))
                {
                    //alert users that password mismatch.
                    MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.invalid_password), Resources.GetString(Resource.String.password_do_not_match), Activity, false, null);
                    lock (_saveLock)
                    {
                        _saveClicked = false;
                    }
                    return;
                }
                // The progress bar is hidden in the ChangePassword callback; only an error string
                // comes back, with no success flag.
                _progressBar.Visibility = ViewStates.Visible;
                model?.ChangePassword(_txtCurrentPassword.Text, _txtNewPassword.Text,
                (errorMessage) =>
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        _progressBar.Visibility = ViewStates.Gone;
                        // Every branch below clears _saveClicked; they differ only in whether the
                        // failure alert is shown.
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            lock (_saveLock)
                            {
                                _saveClicked = false;
                            }
                            return;
                        }
                        if (Activity?.IsFinishing == true)
                        {
                            lock (_saveLock)
                            {
                                _saveClicked = false;
                            }
                            return;
                        }
                        lock (_saveLock)
                        {
                            _saveClicked = false;
                        }
                        MessageDisplayManager.Instance.DisplayAlertBox(Resources.GetString(Resource.String.password_update_failed), errorMessage, Activity, false, null);
                    });
                });
            };

            // Looked up last, but every use is inside a handler, so it is set before any click or
            // callback can read it.
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            return view;
        }

        /// <summary>
        /// Hides any keyboard opened as the fragment appears, using the fragment view's window
        /// token.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            InputMethodManager im = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            im.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Enables the button only when first name, last name and contact number are all non-blank
        /// after trimming and at least one differs from the stored customer value.
        /// </summary>
        public void EnableDisableSaveDetailsButton()
        {
            GlobalBookerModel model = GlobalBookerModel.Instance;
            // A null stored value makes the null-conditional CompareTo yield null, which is not
            // equal to 0 and so counts as changed; with stored "Ann" and field text "Ann " the
            // trimmed compare returns 0 and counts as unchanged.
            bool enable = !string.IsNullOrWhiteSpace(_txtFirstName.Text.Trim()) &&
                !string.IsNullOrWhiteSpace(_txtLastName.Text.Trim()) &&
                !string.IsNullOrWhiteSpace(_txtContactNumber.Text.Trim()) &&
                (model?.Customer?.FirstName?.CompareTo(_txtFirstName.Text.Trim()) != 0 ||
                model?.Customer?.LastName?.CompareTo(_txtLastName.Text.Trim()) != 0 ||
                model?.Customer?.ContactNumber?.CompareTo(_txtContactNumber.Text.Trim()) != 0)
                ;
            _btnSaveDetails.Enabled = enable;
        }

        /// <summary>
        /// Needs only all three password fields to be non-blank; whether they match or are valid is
        /// checked on click.
        /// </summary>
        public void EnableDisableUpdatePasswordButton()
        {
            bool enable = !string.IsNullOrWhiteSpace(_txtCurrentPassword.Text) &&
                !string.IsNullOrWhiteSpace(_txtNewPassword.Text) &&
                !string.IsNullOrWhiteSpace(_txtPasswordConfirm.Text);
            _btnUpdatePassword.Enabled = enable;
        }
    }
}
