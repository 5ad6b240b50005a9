/*
 * Collects a four-digit PIN in a borderless dialog that the user cannot cancel away, and passes it
 * to a callback as an int. OnCreateView makes the window background transparent, drops its title,
 * focuses the input and forces the soft keyboard open. OK is enabled when the trimmed text is
 * exactly four characters that parse as an integer, and disabled for any other length. The
 * keyboard's Go action runs the OK handler, and both OK and Cancel hide the keyboard before
 * running their callback and dismissing.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using NordeRo.GlobalBooker.Extensions;
using Exception = System.Exception;
using Dialog = Android.App.Dialog;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class PinInfoDialog : DialogFragment
    {
        private readonly Action<int> _callbackAction;
        private readonly Action _cancelCallbackAction;
        private readonly string _value;

        /// <summary>
        /// With no callbacks given, OK and Cancel only hide the keyboard and dismiss.
        /// </summary>
        public PinInfoDialog()
        {
        }

        public PinInfoDialog(Action<int> callbackAction, Action cancelCallbackAction)
        {
            _callbackAction = callbackAction;
            _cancelCallbackAction = cancelCallbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            var view = inflater.Inflate(Resource.Layout.PinInfoDialog, container, false);

            // The window is changed only when one exists; the transparent background replaces the
            // default dialog backdrop.
            if (Dialog?.Window != null)
            {
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }

            var lblTitle = view.FindViewById<TextView>(Resource.Id.lblTitle);
            var txtValue = view.FindViewById<EditText>(Resource.Id.txtValue);
            txtValue.RequestFocus();

            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);

            var btnCancel = view.FindViewById<TextView>(Resource.Id.btnCancel);
            var btnOk = view.FindViewById<TextView>(Resource.Id.btnOk);
            // OK starts enabled only when _value holds non-whitespace text.
            btnOk.Enabled = !string.IsNullOrWhiteSpace(_value);

            txtValue.EditorAction += (sender, args) =>
            {
                if (args.ActionId == ImeAction.Go)
                {
                    // CallOnClick runs the same handler as tapping OK.
                    btnOk.CallOnClick();
                }
            };

            txtValue.TextChanged += (sender, args) =>
            {
                // For example, "1234" and " 1234 " enable OK, while "123" or "12345" disable it.
                if (string.IsNullOrWhiteSpace(args.Text?.ToString()?.Trim()) || args.Text?.ToString()?.Trim()?.Length !=4)
                {
                    btnOk.Enabled = false;
                }
                else if (int.TryParse(args.Text?.ToString()?.Trim(), out int pin))
                {
                    btnOk.Enabled = true;
                }
            };

            btnOk.Click += (sender, args) =>
            {
                imm.HideSoftInputFromWindow(txtValue.WindowToken, HideSoftInputFlags.None);
                // If the text does not parse, the callback is skipped but the dialog still closes.
                // A PIN such as "0042" arrives as 42.
                if (int.TryParse(txtValue.Text?.Trim(), out int pin))
                {
                    _callbackAction?.Invoke(pin);
                }
                Dismiss();
            };

            btnCancel.Click += (sender, args) =>
            {
                imm.HideSoftInputFromWindow(txtValue.WindowToken, HideSoftInputFlags.None);
                _cancelCallbackAction?.Invoke();
                Dismiss();
            };

            return view;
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
