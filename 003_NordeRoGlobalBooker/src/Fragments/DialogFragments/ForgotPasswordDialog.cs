/*
 * Asks the user to confirm a forgotten-password request in a non-cancelable dialog that shows a
 * caller-supplied description. Confirm runs the given action and then dismisses; No only
 * dismisses.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class ForgotPasswordDialog : DialogFragment
    {
        readonly Action _confirmAction;
        readonly string _description;

        public ForgotPasswordDialog(Action confirmAction, string email, string description)
        {
            _confirmAction = confirmAction;
            _description = description;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The title is a fixed string here, not a string resource.
            Dialog.SetTitle("Forgotten Password");

            View rootView = inflater.Inflate(Resource.Layout.ForgotPasswordDialog, container, false);

            var tvConfirm = rootView.FindViewById<TextView>(Resource.Id.btnConfirm);
            var tvNo = rootView.FindViewById<TextView>(Resource.Id.btnNo);
            var tvDescription = rootView.FindViewById<TextView>(Resource.Id.lblDescription);

            tvConfirm.Click += (sender, args) =>
            {
                _confirmAction?.Invoke();
                Dismiss();
            };

            tvNo.Click += (sender, args) =>
            {
                Dismiss();
            };

            tvDescription.Text = _description;


            return rootView;
        }

        /// <summary>
        /// Back presses and taps outside are turned off, so the user has to choose Confirm or No.
        /// </summary>
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
