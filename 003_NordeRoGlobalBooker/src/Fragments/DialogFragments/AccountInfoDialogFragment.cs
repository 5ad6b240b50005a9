/*
 * Shows a non-cancelable dialog that asks for one text, number or masked PIN value, pre-filled
 * with a given value and titled by a caller string that is also used as the field hint.
 * OnCreateView builds the view, picks the keyboard type and keeps the OK button enabled only while
 * the field holds non-blank text, unless empty text is allowed. OK, or the keyboard's Go key,
 * hides the soft keyboard, passes the trimmed text to the callback and dismisses. Cancel dismisses
 * without calling back, and OnCreateDialog turns off back-button and outside-touch dismissal so
 * only these two buttons close the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class AccountInfoDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        readonly string _title;
        readonly Action<string> _callbackAction;
        readonly bool _isNumberOnly;
        readonly bool _isPIN;
        readonly bool _allowEmptyText;
        readonly string _value;

        public AccountInfoDialogFragment(string title, string value, bool isNumberOnly, bool isPIN, Action<string> callbackAction, bool allowEmptyText = false)
        {
            _title = title;
            _value = value;
            _isNumberOnly = isNumberOnly;
            _isPIN = isPIN;
            _callbackAction = callbackAction;
            _allowEmptyText = allowEmptyText;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The same input manager forces the keyboard open here and hides it again in the OK
            // and Cancel handlers, which capture it.
            var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

            View rootView = inflater.Inflate(Resource.Layout.AccountInfoDialog, container, false);

            // Removes the window title and background so that only the inflated layout is visible.
            if (Dialog?.Window != null)
            {
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }

            var tvTitle = rootView.FindViewById<TextView>(Resource.Id.lblTitle);
            tvTitle.Text = _title;

            var etValue = rootView.FindViewById<EditText>(Resource.Id.txtValue);
            etValue.RequestFocus();
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);

            // PIN wins over number-only when both flags are set, so digits are masked as a numeric
            // password. Suggestions are turned off in every branch.
            if (_isPIN)
            {
                etValue.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberVariationPassword | Android.Text.InputTypes.TextFlagNoSuggestions;
            }
            else if (_isNumberOnly)
            {
                etValue.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.TextFlagNoSuggestions;
            }
            else
            {
                etValue.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
            }

            etValue.Hint = _title;

            // A null or blank starting value leaves the field empty.
            if (!string.IsNullOrWhiteSpace(_value))
            {
                etValue.Append(_value);
            }

            var tvCancel = rootView.FindViewById<TextView>(Resource.Id.btnCancel);
            var btnOk = rootView.FindViewById<TextView>(Resource.Id.btnOk);
            // The initial state follows the same rule as the TextChanged handler below. For
            // example, a blank value with allowEmptyText false starts disabled.
            btnOk.Enabled = _allowEmptyText || !string.IsNullOrWhiteSpace(_value);

            etValue.EditorAction += (sender, args) =>
            {
                if (args.ActionId == ImeAction.Go)
                {
                    // The Go key runs the same path as tapping OK, including its enabled check,
                    // which is tested here because CallOnClick runs even on a disabled view.
                    if (btnOk.Enabled)
                    {
                        btnOk.CallOnClick();
                    }
                }
            };
            etValue.TextChanged += (sender, args) =>
            {
                // This is re-evaluated on every edit. With empty text disallowed, typing "  "
                // keeps OK disabled, while " 7" enables it.
                btnOk.Enabled = _allowEmptyText || !string.IsNullOrWhiteSpace(args.Text?.ToString().Trim());
            };
            btnOk.Click += (sender, args) =>
            {
                imm.HideSoftInputFromWindow(etValue.WindowToken, HideSoftInputFlags.None);
                // The callback gets the trimmed text, so "  1234 " arrives as "1234". With
                // allowEmptyText set, it may receive an empty string.
                _callbackAction?.Invoke(etValue.Text?.Trim());
                Dismiss();
            };
            tvCancel.Click += (sender, args) =>
            {
                imm.HideSoftInputFromWindow(etValue.WindowToken, HideSoftInputFlags.None);
                Dismiss();
            };


            return rootView;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
